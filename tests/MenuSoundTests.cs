using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The sound sliders, the music and effects volumes, the click sound and the listener
/// volume; the settings screen's gears and credits.
/// </summary>
public class MenuSoundTests : MenuTests
{
    [Fact]
    public void SlidersSaveTheVolumesAndTheSoundsFollow()
    {
        PlayerPrefs.SetFloat("EffectsVolume", 0.4f);
        StartToMenu();
        Assert.Equal(0.4f, AudioManager.GlobalAudioSource.volume);
        Assert.Equal(0.7f, MainScene.MusicSlider.value);
        Assert.Equal(0.4f, MainScene.EffectsSlider.value);
        Assert.Equal(0.7f, MainScene.Music.volume);
        TapAndFade(MainScene.SettingsButton);
        Assert.Equal(1, AudioManager.GlobalAudioSource.OneShotCount);

        MainScene.MusicSlider.value = 0.3f;
        Assert.Equal(0.3f, AudioListener.volume);
        MainScene.EffectsSlider.value = 0.5f;
        Host.Frames(120);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVolume", 0));
        Assert.Equal(0.3f, MainScene.Music.volume);
        Assert.Equal(0.5f, AudioManager.GlobalAudioSource.volume);
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.InRange(GameObject.Find("VolumeGear").transform.eulerAngles.z, 104, 109);
        ScrollRect credits = GameObject.Find("Credits").GetComponent<ScrollRect>();
        Assert.InRange(credits.verticalNormalizedPosition, 0.8f, 0.95f);

        // Long frames step past the bottom; the credits start again from the top.
        Host.Frames(30, 0.7f);
        Assert.InRange(credits.verticalNormalizedPosition, 0f, 1f);
        Assert.Equal(0, Host.ErrorCount);
    }
}
