/*
 * Draws a start menu with Unity's immediate-mode GUI and takes the player from New Game or Resume
 * Game, through choosing or creating a profile and choosing a save, to loading the game scene.
 * OnGUI draws whichever page the page field holds. Button handlers change that field and the
 * shared profiles and saves lists, so the next GUI pass shows the new page. Profile and save data
 * come from SaveGameMaster's static calls. Its instance's autoSaveOnExit is switched off at start
 * and switched back on once a new game or a save is chosen.
 */
using System;
using UnityEngine;
using System.Collections;

public class MenuController : MonoBehaviour {
    public enum MENU_PAGE {MAIN, SELECT_PROFILE, NEW_PROFILE, SELECT_SAVE, LOADING}
    protected const int MAX_SAVE_SLOT = 20;

    protected MENU_PAGE page;
    protected bool saveMasterExists;
    protected bool validProfileName;
    /// <summary>
    /// True on the Resume path. It decides whether picking a profile lists that profile's saves or
    /// starts a new game, and it hides New Profile.
    /// </summary>
    protected bool resuming;
    protected Vector2 screenCenter;
    protected Vector2 profileScrollPos;
    protected Vector2 saveScrollPos;
    /// <summary>
    /// Holds profile names as boxed strings, which are cast back to string when drawn or selected.
    /// </summary>
    protected ArrayList profiles = new ArrayList();
    protected ArrayList saves = new ArrayList();
    protected string newProfileName = "Player";

    protected bool showResumeButton = true;
    protected float selectBtnHeight = 30f;

    void Start() {
        bool hasSaves = false;
        // With no SaveGameMaster in the scene, no profile calls are made here and the Resume
        // button stays hidden.
        saveMasterExists = null != FindObjectOfType(typeof(SaveGameMaster));
        if(saveMasterExists) {
            // Stays off while the player is in the menu; ProfileSelected and SaveGameSelected turn
            // it back on.
            SaveGameMaster.instance.autoSaveOnExit = false;
            if(SaveGameMaster.GetProfileCount() != 0) {
                foreach(string p in SaveGameMaster.GetProfiles()) {
                    // One profile with at least one save is enough to show Resume, so the scan
                    // stops there.
                    if(SaveGameMaster.GetSaveGameCount(p,MAX_SAVE_SLOT) != 0) {
                        hasSaves = true;
                        break;
                    }
                }
            }
        }
        showResumeButton = hasSaves;
        // This centre point anchors the layout of every page.
        screenCenter.x = Camera.main.GetScreenWidth() / 2f;
        screenCenter.y = Camera.main.GetScreenHeight() / 2f;
    }

    private void DeleteProfile(string p) {
        SaveGameMaster.DeleteProfile(p,MAX_SAVE_SLOT);
        profiles.Remove(p);
        // This applies only on the Resume path: once no listed profile is left, there is nothing
        // to pick, so the menu returns to the main page and hides Resume.
        if(resuming && profiles.Count < 1) {
            resuming = false;
            showResumeButton = false;
            page = MENU_PAGE.MAIN;
        }
	}
	
    private void DeleteSaveGame(SaveGameInfo sg) {
        SaveGameMaster.ClearSaveGame(SaveGameMaster.GetActiveProfile(), sg.saveNum);
        saves.Remove(sg);
        // Deleting the last listed save ends the Resume path and hides the Resume button.
        if(saves.Count < 1) {
            resuming = false;
            showResumeButton = false;
            page = MENU_PAGE.MAIN;
        }
	}
	
    private void NewGamePressed() {
        resuming = false;
        if(saveMasterExists) {
            // The list is rebuilt from SaveGameMaster each time, so it matches the stored
            // profiles.
            profiles.Clear();
            if(SaveGameMaster.GetProfileCount() != 0) {
                profiles.AddRange(SaveGameMaster.GetProfiles());
            }
            page = MENU_PAGE.SELECT_PROFILE;
		} else {
            // Without a save master the game starts at once, with no profile step.
            page = MENU_PAGE.LOADING;
            // No save master here to save on exit.
            if(SaveGameMaster.instance != null) {
                SaveGameMaster.instance.autoSaveOnExit = true;
            }
        }
	}
	
    private void ResumeGamePressed() {
        resuming = true;
        profiles.AddRange(SaveGameMaster.GetProfilesWithSaves());
        page = MENU_PAGE.SELECT_PROFILE;
	}
	
    private void NewProfilePressed() {
        page = MENU_PAGE.NEW_PROFILE;
	}
	
    private void NewProfileOKPressed() {
        SaveGameMaster.CreateProfile(newProfileName);
        profiles.Add(newProfileName);
        page = MENU_PAGE.SELECT_PROFILE;
	}
	
    private void ProfileSelected(string profile) {
        SaveGameMaster.SetActiveProfile(profile);
        // On the Resume path the profile's saves are listed. Otherwise a new game starts under
        // that profile with auto-save on exit.
        if(resuming) {
            saves.AddRange(SaveGameMaster.GetSaveGames(profile,MAX_SAVE_SLOT));
            page = MENU_PAGE.SELECT_SAVE;
        } else {
            SaveGameMaster.instance.autoSaveOnExit = true;
            page = MENU_PAGE.LOADING;
        }
	}
	
    private void SaveGameSelected(SaveGameInfo sg) {
        SaveGameMaster.instance.autoSaveOnExit = true;
        SaveGameMaster.instance.Load(SaveGameMaster.GetActiveProfile(), sg.saveNum);
	}
	
    private bool ValidateProfileName() {

        if(newProfileName == string.Empty) {
            return false;
        }
        // A name is accepted only if it is non-empty and FindProfileNum returns -1 for it.
        if(SaveGameMaster.FindProfileNum(newProfileName) != -1) {
            return false;
        }
        return true;
    }

    private void OnGUI() {

        switch(page) {
            case MENU_PAGE.MAIN:
                DrawMainPage();
                break;
            case MENU_PAGE.SELECT_PROFILE:
                DrawProfilePage();
                break;
            case MENU_PAGE.NEW_PROFILE:
                DrawNewProfilePage();
                break;
            case MENU_PAGE.SELECT_SAVE:
                DrawSaveGamePage();
                break;
            case MENU_PAGE.LOADING:
                DrawLoadingPage();
                // LoadLevel is called on each GUI pass while this page is active, right after the
                // Loading label is drawn.
                Application.LoadLevel("pego");
                break;
        }        
    }

    private void DrawMainPage() {

        // Each button is 200 by 50 and starts 100 px left of and above the centre; Resume sits 60
        // px lower.
        Rect btnPos = new Rect(screenCenter.x - 100, screenCenter.y - 100, 200, 50);
        if(GUI.Button(btnPos,"New Game")) {
            NewGamePressed();
        }

        if(showResumeButton) {
            btnPos.y += 60f;
            if(GUI.Button(btnPos,"Resume Game")) {
                ResumeGamePressed();
            }
        }
    }
    
    private void DrawProfilePage() {
        Rect scrollArea = new Rect(screenCenter.x - 150, screenCenter.y - 150, 300, 380);
        // The content height is 35 px per profile (button height plus 5) but never less than the
        // 380 px visible height. For example, 20 profiles give 700 px and scroll, while 5 profiles
        // give 380.
        Rect scrollView = new Rect(0,0,100,Mathf.Max(((selectBtnHeight + 5) * profiles.Count),380));
        Rect btnPos = new Rect(5,5,100,selectBtnHeight);

        profileScrollPos = GUI.BeginScrollView(scrollArea, profileScrollPos, scrollView, false, true);
            for(int i = 0; i < profiles.Count; i++) {
                // Rows sit 30 px apart starting at y 10, one button height each.
                btnPos.y = 10 + (selectBtnHeight * i);
                if(GUI.Button(btnPos,(string)profiles[i])) {
                    ProfileSelected((string)profiles[i]);
                }
                Rect delBtnPos = btnPos;
                delBtnPos.x = delBtnPos.x + 110;
                // Setting xMax after x makes the delete button square, as wide as it is tall: x
                // 115 to 145.
                delBtnPos.xMax = delBtnPos.x + delBtnPos.height;
                if(GUI.Button(delBtnPos,"X")) {
                    DeleteProfile((string)profiles[i]);
                }
            }
        GUI.EndScrollView();

        // New Profile is offered only on the New Game path, since resuming lists only profiles
        // that already have saves.
        if(!resuming && GUI.Button(new Rect(screenCenter.x + 50, scrollArea.yMax + 10, 100, selectBtnHeight),"New Profile")) {
            NewProfilePressed();
        }
    }

    private void DrawNewProfilePage() {
        Rect fieldArea = new Rect(screenCenter.x - 100,screenCenter.y - 15, 200, 30);
        newProfileName = GUI.TextField(fieldArea, newProfileName);

        // OK is drawn only while the typed name passes ValidateProfileName, so this page never
        // creates an empty or taken name.
        if(ValidateProfileName()){
            if(GUI.Button(new Rect(fieldArea.xMax + 10, fieldArea.y, fieldArea.height, fieldArea.height),"OK"))
                NewProfileOKPressed();
        }
    }

    private void DrawSaveGamePage() {
        Rect scrollArea = new Rect(screenCenter.x - 150, screenCenter.y - 220, 300, 380);
        Rect scrollView = new Rect(0,0,100,Mathf.Max(((selectBtnHeight + 5) * saves.Count),380));
        // Save buttons are 240 px wide, so each delete button spans x 250 to 280, 5 px to their
        // right.
        Rect btnPos = new Rect(5,5,240,selectBtnHeight);

        saveScrollPos = GUI.BeginScrollView(scrollArea, saveScrollPos, scrollView, false, true);
            for(int i = 0; i < saves.Count; i++) {
                btnPos.y = 10 + (selectBtnHeight * i);
                // The label shows the save's name and timestamp joined by a dash.
                if(GUI.Button(btnPos,((SaveGameInfo)saves[i]).name + " - " + ((SaveGameInfo)saves[i]).timeStamp)) {
                    SaveGameSelected(((SaveGameInfo)saves[i]));
                }
                Rect delBtnPos = btnPos;
                delBtnPos.x = btnPos.xMax + 5;
                delBtnPos.xMax = delBtnPos.x + delBtnPos.height;
                if(GUI.Button(delBtnPos,"X")) {
                    DeleteSaveGame(((SaveGameInfo)saves[i]));
                }
            }
        GUI.EndScrollView();
    }

    private void DrawLoadingPage() {
        Rect fieldArea = new Rect(screenCenter.x - 100,screenCenter.y - 15, 200, 30);
        GUI.Label(fieldArea,"Loading...");
    }
}
