using UnityEngine;

public class SaveButton : MonoBehaviour {
    private Rect buttonArea;
    private int btnWidth = 50;
    private int btnHeight = 30;
    private bool saveMasterExists;

    void Awake() {
        useGUILayout = false;
    }
	
    void Start() {
        Vector3 clickable = Camera.main.WorldToScreenPoint(transform.position);
        // Screen space counts y from the bottom, but GUI counts from the top, so y is flipped.
        clickable.y = Camera.main.GetScreenHeight() - clickable.y;
        // The button is centred on the object's screen position. With 50x30, it spans x-25 to x+25
        // and y-15 to y+15.
        buttonArea = new Rect(clickable.x - (btnWidth / 2),clickable.y - (btnHeight / 2),btnWidth,btnHeight);
        saveMasterExists = null != FindObjectOfType(typeof(SaveGameMaster));
    }
	
    void OnGUI() {
        if(!saveMasterExists)
            return;

        if(GUI.Button(buttonArea, "Save")) {
            SaveGame();
        }
    }

    private void SaveGame() {

        // get the active profile name
        string profile = SaveGameMaster.GetActiveProfile();

        // figure out how many saves are in the profile, pick an empty slot and use that
        int saveNum = SaveGameMaster.GetNextSlotNum(profile);
		
        // This keeps the slot within 1 to 20, the range the menu reads through MAX_SAVE_SLOT.
        saveNum = Mathf.Clamp(saveNum, 1, 20);

        string desc = profile + "'s save #" + saveNum;

        // call save
        SaveGameMaster.instance.Save(profile, saveNum, desc);
    }
}
