using System.Collections.Generic;
using Magenta;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 1 (the start) and job 2 (the loading screen's tip).
/// </summary>
public class MenuStartTests : MenuTests, IAdsListener
{
    private int _adsCompleted;

    void IAdsListener.AdsComplete(string tag)
    {
        _adsCompleted++;
    }

    [Fact]
    public void StartPlaysToTheEndOfTheLevel()
    {
        StartToMenu();
        TapAndFade(MainScene.PlayButton);
        Host.Tap(MainScene.LevelButton.gameObject);
        Host.Frames(2);
        Host.Tap(MainScene.LaunchButton.gameObject);
        Wait(() => LevelScene.GameState != null && !FirstScene.LoaderCanvas.activeSelf, 900);
        Host.Tap(LevelScene.SimpleTile.gameObject);
        Host.Frames(2);
        Host.Tap(LevelScene.SimpleCloud.MachineGunButton.gameObject);
        Wait(() => LevelScene.WinPanel.gameObject.activeSelf || LevelScene.LosePanel.gameObject.activeSelf, 10000);

        Assert.True(LevelScene.WinPanel.gameObject.activeSelf);
        Assert.Equal(3, ProgressManager.GetLevelScore(LevelScene.Name));
        Assert.Equal(140, ProgressManager.GetFunds());
        Assert.Equal(LevelStates.Completed, ProgressManager.GetLevelState(LevelScene.Name));
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void StartSetsUpOnceAndASecondAdsInitializerDestroysItself()
    {
        Host.SetScreen(2560, 1440, 440);
        StartToMenu();
        AdsInitializer ads = AdsInitializer.Instance;
        int fundsChanges = 0;
        ProgressManager.OnFundsChangedHandler count = () => fundsChanges++;
        ProgressManager.OnFundsChange += count;

        Host.SetScreen(1280, 720, 440);
        GameObject second = null;
        Host.Build(() =>
        {
            SceneKit.Make("Again").AddComponent<GameStartController>().gameObject.AddComponent<StoreInitializer>();
            second = SceneKit.Make("Ads2").AddComponent<AdsInitializer>().gameObject;
        });
        Host.Frames(2);
        ProgressManager.AddFunds(10);
        ProgressManager.OnFundsChange -= count;

        Assert.Equal("High", QualitySettings.names[QualitySettings.GetQualityLevel()]);
        Assert.True(AdsInitializer.IsNetworksInitialized);
        Assert.Same(ads, AdsInitializer.Instance);
        Assert.True(second == null);
        Assert.Equal(1, fundsChanges);
        Assert.Equal("$10", MainScene.Funds.text);
    }

    [Fact]
    public void InterstitialWithin240SecondsOfTheLastIsSkipped()
    {
        StartToMenu();
        AdsInitializer.Instance.ShowIntesrtitialWithTimer(this, "Reset");
        Assert.Equal(1, _adsCompleted);

        Host.Frames(241, 1f);
        AdsInitializer.Instance.ShowIntesrtitialWithTimer(this, "Reset");
        Assert.Equal(1, _adsCompleted);
        Host.Frames(2);
        Assert.Equal(2, _adsCompleted);

        AdsInitializer.Instance.ShowIntesrtitialWithTimer(this, "Reset");
        Assert.Equal(3, _adsCompleted);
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
            Assert.Contains(LoaderScene.TipText.text, english);
            seen.Add(LoaderScene.TipText.text);
        }
        Assert.True(seen.Count > 1);
    }
}
