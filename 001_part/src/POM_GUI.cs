/*
 * Shows the POM meter as one of 21 textures, picked each frame from the static POM_script.POWER.
 * When POWER reaches zero or less, it also places the game-over backdrop and the score at their
 * spawn points.
 */
using UnityEngine;

public class POM_GUI : MonoBehaviour
{
    /// <summary>
    /// There is one texture per five-point band, and its number is the top of the band: POM100
    /// covers everything above 95, and POM5 covers above 0 up to 5.
    /// </summary>
    public Texture2D POM100;
    public Texture2D POM95;
    public Texture2D POM90;
    public Texture2D POM85;
    public Texture2D POM80;
    public Texture2D POM75;
    public Texture2D POM70;
    public Texture2D POM65;
    public Texture2D POM60;
    public Texture2D POM55;
    public Texture2D POM50;
    public Texture2D POM45;
    public Texture2D POM40;
    public Texture2D POM35;
    public Texture2D POM30;
    public Texture2D POM25;
    public Texture2D POM20;
    public Texture2D POM15;
    public Texture2D POM10;
    public Texture2D POM5;
    public Texture2D POM0;
    /// <summary>
    /// GOBack and score are the objects that get moved, while GOBack_Spawn and GOScore_Spawn only
    /// supply the target positions.
    /// </summary>
    public Transform GOBack;
    public Transform GOBack_Spawn;
    public Transform GOScore_Spawn;
    public Transform score;

    public void Update()
    {
        // The tests run from high to low and the first true one wins, so each texture shows the
        // band just above the next threshold. For example, a POWER of 72 fails the tests from 95
        // down to 75, passes the test against 70 and shows POM75. A POWER of exactly 70 falls
        // through to POM70.
        if (POM_script.POWER > 95)
            this.guiTexture.texture = POM100;
        else if (POM_script.POWER > 90)
            this.guiTexture.texture = POM95;
        else if (POM_script.POWER > 85)
            this.guiTexture.texture = POM90;
        else if (POM_script.POWER > 80)
            this.guiTexture.texture = POM85;
        else if (POM_script.POWER > 75)
            this.guiTexture.texture = POM80;
        else if (POM_script.POWER > 70)
            this.guiTexture.texture = POM75;
        else if (POM_script.POWER > 65)
            this.guiTexture.texture = POM70;
        else if (POM_script.POWER > 60)
            this.guiTexture.texture = POM65;
        else if (POM_script.POWER > 55)
            this.guiTexture.texture = POM60;
        else if (POM_script.POWER > 50)
            this.guiTexture.texture = POM55;
        else if (POM_script.POWER > 45)
            this.guiTexture.texture = POM50;
        else if (POM_script.POWER > 40)
            this.guiTexture.texture = POM45;
        else if (POM_script.POWER > 35)
            this.guiTexture.texture = POM40;
        else if (POM_script.POWER > 30)
            this.guiTexture.texture = POM35;
        else if (POM_script.POWER > 25)
            this.guiTexture.texture = POM30;
        else if (POM_script.POWER > 20)
            this.guiTexture.texture = POM25;
        else if (POM_script.POWER > 15)
            this.guiTexture.texture = POM20;
        else if (POM_script.POWER > 10)
            this.guiTexture.texture = POM15;
        else if (POM_script.POWER > 5)
            this.guiTexture.texture = POM10;
        else if (POM_script.POWER > 0)
            this.guiTexture.texture = POM5;
        else if (POM_script.POWER <= 0)
        {
            // An empty meter, at or below zero.
            this.guiTexture.texture = POM0;
            // Moves the game-over backdrop and the score display to their spawn markers; this runs
            // again every frame while POWER stays at or below zero.
            this.GOBack.position = this.GOBack_Spawn.position;
            this.score.position = this.GOScore_Spawn.position;
        }
    }
}
