/*
 * Adds this slot's value to the scoreText number when a Chip-tagged collider enters, then emits
 * particles there and destroys the chip.
 */
using UnityEngine;

public class ScoreSlot : MonoBehaviour {
    public TextMesh scoreText;
    public ParticleEmitter particles;

    private int value;
    private int score;

    void Start() {
        // The slot's value comes from the object's name, which must parse as an integer.
        value = int.Parse(name);
    }

    void OnTriggerEnter(Collider c) {
        if(c.gameObject.tag == "Chip") {
            // The running total is read back from the displayed text each time.
            score = int.Parse(scoreText.text);
            score += value;
            scoreText.text = score.ToString();
            particles.transform.position = c.gameObject.transform.position;
            particles.Emit();
            Destroy(c.gameObject);
        }
    }
}
