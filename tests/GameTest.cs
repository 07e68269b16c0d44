using System;
using Magenta;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a clean engine, no saved data and the game's statics as on a first start.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Soomla.Store.SoomlaStore.TestPaid = false;
        GameStartController.IsInitialized = false;
        AdsInitializer.IsNetworksInitialized = false;
        GameProcessManager.Reset();
        GameProcessManager.AllowedUpgrades.Clear();
        LevelManager.LoadMap = false;
        LevelManager.CurrentLevel = null;
        UIRootCloudController.JustHidden = false;
        TutorialController.IsStepShowing = false;
        Time.timeScale = 1;
        FirstScene.Register();
        LoaderScene.Register();
        MainScene.Register();
        LevelScene.Register();
    }

    public void Dispose()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Loads Level_01 as the map would launch it: the machine-gun drone bought in the hangar and
    /// allowed by the level.
    /// </summary>
    protected static void LoadLevel(params string[] allowedUpgrades)
    {
        foreach (string upgrade in allowedUpgrades)
        {
            ProgressManager.SetUpgrade(upgrade, UpgradeStates.Sold);
            GameProcessManager.AllowedUpgrades.Add(upgrade);
        }
        LevelManager.CurrentLevel = LevelScene.Name;
        Host.LoadScene(LevelScene.Name);
        Host.Frames(2);
    }
}
