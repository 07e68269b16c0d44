/*
 * Plays the shared button click through one static AudioSource and keeps its volume in step with
 * the saved EffectsVolume.
 */
using Magenta;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundsController : MonoBehaviour
{
	public AudioClip ButtonsClickSound;
	public static AudioClip ButtonsClickSoundStatic;
	/// <summary>
	/// Static so that ClickEffect can be called without an instance, which requires this
	/// component's Start to have run first.
	/// </summary>
	private static AudioSource _audioSource; 
	
	void Start()
	{
		SoundManager.EffectsVolumeChanged += ChangeVolume;
		_audioSource = GetComponent<AudioSource>();
		ButtonsClickSoundStatic = ButtonsClickSound;
		ChangeVolume();
	}

	void ChangeVolume()
	{
		_audioSource.volume = PlayerPrefs.GetFloat("EffectsVolume", 1f);
	}

	public static void ClickEffect()
	{
		// A click is ignored while the previous one is still playing, so clicks never overlap.
		if (_audioSource.isPlaying == false)
		{
			_audioSource.PlayOneShot(ButtonsClickSoundStatic);
		}
	}

	void OnDestroy()
	{
		SoundManager.EffectsVolumeChanged -= ChangeVolume;
	}
}
