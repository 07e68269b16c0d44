using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 8: the sound sliders, the music and effects volumes, the click sound and the listener volume.
/// </summary>
public class MenuSoundTests : MenuTests
{
    [Fact]
    public void SlidersSaveTheVolumesAndTheSoundsFollow()
    {
        PlayerPrefs.SetFloat("EffectsVolume", 0.4f);
        StartToMenu();
        Assert.Equal(0.4f, AudioManager.GlobalAudioSource.volume);
        Slider music = null, effects = null, master = null;
        AudioSource musicSource = null;
        Button click = null;
        Host.Build(() =>
        {
            Transform canvas = MainScene.MainScreen.transform;
            musicSource = SceneKit.Make("Music").AddComponent<AudioSource>();
            musicSource.gameObject.AddComponent<MusicController>();
            music = Slider(canvas, "MusicVolume");
            music.onValueChanged.AddListener(music.GetComponent<UISoundSlidersController>().SetMusicVolume);
            effects = Slider(canvas, "EffectsVolume");
            effects.onValueChanged.AddListener(effects.GetComponent<UISoundSlidersController>().SetEffectsVolume);
            master = SceneKit.Ui("Master", canvas).AddComponent<Slider>();
            master.onValueChanged.AddListener(master.gameObject.AddComponent<AudioSettings>().ChangeMusic);
            click = Button(canvas, SceneKit.Make("Click").AddComponent<ButtonSoundController>().PlayEffect);
        });
        Host.Frames(1);
        Assert.Equal(0.7f, music.value);
        Assert.Equal(0.4f, effects.value);
        Assert.Equal(0.7f, musicSource.volume);

        music.value = 0.3f;
        effects.value = 0.5f;
        master.value = 0.6f;
        Host.Tap(click.gameObject);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVolume", 0));
        Assert.Equal(0.3f, musicSource.volume);
        Assert.Equal(0.5f, AudioManager.GlobalAudioSource.volume);
        Assert.Equal(0.6f, AudioListener.volume);
        Assert.Equal(1, AudioManager.GlobalAudioSource.OneShotCount);
        Assert.Equal(0, Host.ErrorCount);
    }

    private static Slider Slider(Transform parent, string pref)
    {
        Slider slider = SceneKit.Ui(pref, parent).AddComponent<Slider>();
        slider.gameObject.AddComponent<UISoundSlidersController>().SliderPrefName = pref;
        return slider;
    }
}
