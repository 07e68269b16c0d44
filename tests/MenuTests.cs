using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Base of the menu tests: the start from the first scene and the menu's taps.
/// </summary>
public abstract class MenuTests : GameTest
{
    /// <summary>
    /// Plays the first scene until the main menu shows.
    /// </summary>
    protected static void StartToMenu()
    {
        Host.LoadScene(FirstScene.Name);
        Wait(() => MainScene.MainScreen != null && MenuReady());
    }

    protected static bool MenuReady()
    {
        return MainScene.Menu != null && (FirstScene.LoaderCanvas == null || !FirstScene.LoaderCanvas.activeSelf)
            && GameObject.Find("BlackPanel") == null;
    }

    protected static void Wait(Func<bool> condition, int maxFrames = 600)
    {
        Assert.True(Host.RunUntil(condition, maxFrames));
    }

    /// <summary>
    /// Taps a menu button and waits until the black panel's fade is over.
    /// </summary>
    protected static void TapAndFade(Component button)
    {
        Host.Tap(button.gameObject);
        Host.Frames(1);
        Wait(MenuReady);
    }
}
