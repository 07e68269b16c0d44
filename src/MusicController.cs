/*
 * Keeps this object's music volume in step with the saved MusicVolume setting while the object
 * exists.
 */
using Magenta;
using UnityEngine;

public class MusicController : MonoBehaviour
{
	AudioSource _audioSource;
	
	// Use this for initialization
	void Start ()
	{
		SoundManager.MusicVolumeChanged += ChangeVolume;
		_audioSource = GetComponent<AudioSource>();
		// Applies the saved volume at once, since the event fires only on later changes.
		ChangeVolume();
	}

	void ChangeVolume()
	{
		_audioSource.volume = PlayerPrefs.GetFloat("MusicVolume", 1f);
	}

	void OnDestroy()
	{
		// Unsubscribes so that the static event no longer calls into a destroyed object.
		SoundManager.MusicVolumeChanged -= ChangeVolume;
	}
}
