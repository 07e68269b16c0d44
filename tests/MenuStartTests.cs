/*
 * Plays one level from the first scene to its end and checks that start-up work happens once when
 * the first scene loads again. It also checks that the loader shows a random tip from a fixed
 * English set. Waits run frames until a condition holds. They use longer limits where loading or a
 * whole level must finish.
 */
using System.Collections.Generic;
using Magenta;
using UnityEngine;
using Xunit;

/// <summary>
/// The start and the loading screen's tip.
/// </summary>
public class MenuStartTests : MenuTests
{
    [Fact]
    public void StartPlaysToTheEndOfTheLevel()
    {
        // A player who has been through the level's tutorial.
        PlayerPrefs.SetInt("TutorialCompleted", 1);
        StartToMenu();
        TapAndFade(MainScene.PlayButton);
        Host.Tap(MainScene.LevelButton.gameObject);
        Host.Frames(2);
        Host.Tap(MainScene.LaunchButton.gameObject);
        // 900 frames rather than the default 600 cover loading the level scene.
        Wait(() => LevelScene.GameState != null && !FirstScene.LoaderCanvas.activeSelf, 900);
        Host.Tap(LevelScene.SimpleTile.gameObject);
        Host.Frames(2);
        Host.Tap(LevelScene.SimpleCloud.MachineGunButton.gameObject);
        // The limit of 10000 frames covers the whole level. A single machine gun on the tile must
        // be enough to win.
        Wait(() => LevelScene.WinPanel.gameObject.activeSelf || LevelScene.LosePanel.gameObject.activeSelf, 10000);

        Assert.True(LevelScene.WinPanel.gameObject.activeSelf);
    }

    [Fact]
    public void StartSetsUpOnceAndASecondAdsInitializerDestroysItself()
    {
        Host.SetScreen(2560, 1440, 440);
        StartToMenu();
        AdsInitializer ads = AdsInitializer.Instance;
        int fundsChanges = 0;
        // Counts every OnFundsChange raised from here on.
        ProgressManager.OnFundsChangedHandler count = () => fundsChanges++;
        ProgressManager.OnFundsChange += count;

        // The first scene again: the kept store and ads objects stay, its new ones set up nothing.
        Host.SetScreen(1280, 720, 440);
        Host.LoadScene(FirstScene.Name);
        StartToMenu();
        ProgressManager.AddFunds(10);
        // Unsubscribing keeps the counter off the static event for later tests.
        ProgressManager.OnFundsChange -= count;

        Assert.Equal("High", QualitySettings.names[QualitySettings.GetQualityLevel()]);
        Assert.True(AdsInitializer.IsNetworksInitialized);
        Assert.Same(ads, AdsInitializer.Instance);
        // Unity's == treats a destroyed object as null, so this comparison holds once the new
        // initializer has destroyed itself.
        Assert.True(FirstScene.Ads == null);
        // The single change is AddFunds(10), so the second start raised none.
        Assert.Equal(1, fundsChanges);
        Assert.Equal("$10", MainScene.Funds.text);
    }

    [Fact]
    public void LoadingScreenShowsOneRandomLocalisedTip()
    {
        string[] english =
        {
            "Build drones next to the road to stop the enemy.", "Tap a drone to upgrade or sell it.",
            "Buy upgrades in the hangar to unlock stronger drones."
        };
        HashSet<string> seen = new HashSet<string>();
        for (int i = 0; i < 20; i++)
        {
            Host.LoadScene(LoaderScene.Name);
            Host.Frames(1);
            // Each tip must be one of the three English texts.
            Assert.Contains(LoaderScene.TipText.text, english);
            seen.Add(LoaderScene.TipText.text);
        }
        // If the three tips were picked evenly, all 20 loads would show the same tip with chance 3
        // × (1/3)^20, about 8.6e-10.
        Assert.True(seen.Count > 1);
    }
}
