/*
 * Both handlers write the given value straight to the global AudioListener volume, which scales
 * all audio output.
 */
using UnityEngine;

public class AudioSettings : MonoBehaviour
{

    public void ChangeSFX(float value)
    {
        AudioListener.volume = value;
    }

    public void ChangeMusic(float value)
    {
        AudioListener.volume = value;
    }
}
