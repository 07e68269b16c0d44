/*
 * Publishes the scene's effects AudioSource as a static field and sets its volume from the saved
 * EffectsVolume, which defaults to 1.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource globalAudioSource;
    public AudioSource[] sources;
    public static AudioSource GlobalAudioSource;
    private void Start()
    {
        GlobalAudioSource = globalAudioSource;
        GlobalAudioSource.volume = PlayerPrefs.GetFloat("EffectsVolume", 1f);
    }
}
