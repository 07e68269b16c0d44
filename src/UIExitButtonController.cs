/*
 * Quits the application directly, or when an ad callback reports the state "hide", whatever its
 * tag.
 */
using UnityEngine;

public class UIExitButtonController : MonoBehaviour {

    public void ExitGame() {
        Application.Quit();
    }

    public void ProcessAd(string adState, string adTag) {
        if (adState.Equals("hide")) {
            Application.Quit();
        }
    }

}
