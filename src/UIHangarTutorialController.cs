/*
 * Shows the hangar tutorial overlay only when Level_01 is completed, Level_02 is not, and the
 * MenuTutorialCompleted flag isn't 1. CompleteTutorial stores that flag and hides the overlay.
 */
using Magenta;
using UnityEngine;

public class UIHangarTutorialController : MonoBehaviour {

    void Start () {
	    if(ProgressManager.GetLevelState("Level_01") == LevelStates.Completed && ProgressManager.GetLevelState("Level_02") != LevelStates.Completed && PlayerPrefs.GetInt("MenuTutorialCompleted", 0) != 1) {
            this.gameObject.SetActive(true);
        } else {
            this.gameObject.SetActive(false);
        }
	}

    public void CompleteTutorial() {
        // The activeSelf check keeps the flag from being written when the overlay was never shown.
        if (this.gameObject.activeSelf) {
            PlayerPrefs.SetInt("MenuTutorialCompleted", 1);
            this.gameObject.SetActive(false);
        }
    }

}
