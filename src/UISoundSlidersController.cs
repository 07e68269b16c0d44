/*
 * Starts a slider at the saved PlayerPrefs value under SliderPrefName, or 0.7 when none is stored.
 * The two setters write fixed keys, save and tell SoundManager to apply the change.
 */
using UnityEngine;
using UnityEngine.UI;
using Magenta;

public class UISoundSlidersController : MonoBehaviour
{
    Slider _slider;

    public string SliderPrefName;
    
    void Awake()
    {
        _slider = GetComponent<Slider>();        
        // SliderPrefName must match the key that this slider's setter writes, "MusicVolume" or
        // "EffectsVolume", or the saved value will not be shown.
        _slider.value = PlayerPrefs.GetFloat(SliderPrefName, 0.7f);
    }
        
    public void SetMusicVolume(float value)
    {
        PlayerPrefs.SetFloat("MusicVolume", value);
        PlayerPrefs.Save();
        SoundManager.ChangeMusicVolume();
    }

    public void SetEffectsVolume(float value)
    {
        PlayerPrefs.SetFloat("EffectsVolume", value);
        PlayerPrefs.Save();
        SoundManager.ChangeEffectsVolume();
    }

   
}
