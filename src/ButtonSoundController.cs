/*
 * Gives UI buttons a hook that plays the shared click sound through SoundsController.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSoundController : MonoBehaviour {

    public void PlayEffect()
    {
        SoundsController.ClickEffect();
    }
}
