/*
 * Tests of level time and scene flow. The first drives Time.timeScale through the forward, pause
 * and menu buttons: pause and the menu each stop the clock, and Resume brings back whatever held
 * when the menu opened. The second starts from the first scene and goes through restart, win and
 * exit, each time waiting for LevelScene.GameState to become a new instance with the loader canvas
 * hidden.
 */
using Magenta;
using PathologicalGames;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// Pause, speed and the game menu; resetting and leaving the level.
/// </summary>
public class LevelStateTests : LevelTest
{
    [Fact]
    public void PauseSpeedAndMenuControlTheLevelsTime()
    {
        LoadLevel();
        GameStateController state = LevelScene.GameState;
        Host.Tap(state.ForwardButton.gameObject);
        Assert.Equal(2f, Time.timeScale);
        Host.Tap(state.PauseButton.gameObject);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(state.ActiveButtonsColor, state.PauseButton.image.color);
        // While the game is paused, no enemy enters the Enemies pool in 120 frames.
        Host.Frames(120);
        Assert.Null(PoolManager.Pools["Enemies"].GetComponentInChildren<EnemyBaseController>());

        Host.Tap(state.PauseButton.gameObject);
        // Unpausing brings back the doubled speed, not 1.
        Assert.Equal(2f, Time.timeScale);
        Host.Tap(GameObject.Find("Menu"));
        Assert.True(LevelScene.GameMenu.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Host.Tap(GameObject.Find("Resume"));
        Host.Frames(2);
        Assert.False(LevelScene.GameMenu.gameObject.activeSelf);
        Assert.Equal(2f, Time.timeScale);
        Assert.True(Host.RunUntil(() => PoolManager.Pools["Enemies"].GetComponentInChildren<EnemyBaseController>() != null, 60));

        // Paused behind the menu, the game stays paused once the menu hides.
        Host.Tap(state.PauseButton.gameObject);
        Host.Tap(GameObject.Find("Menu"));
        Host.Tap(GameObject.Find("Resume"));
        Host.Frames(2);
        // Resume restores the paused state, not the speed from before the pause.
        Assert.Equal(0f, Time.timeScale);
        Host.Tap(state.PauseButton.gameObject);
        Assert.Equal(2f, Time.timeScale);
    }

    [Fact]
    public void ResetAndExitGoThroughAnInterstitialWhileAdsAreOn()
    {
        Host.LoadScene(FirstScene.Name);
        Assert.True(Host.RunUntil(() => MainScene.Menu != null && !FirstScene.LoaderCanvas.activeSelf, 600));
        PlayLevel();
        GameStateController played = LevelScene.GameState;
        Host.Tap(GameObject.Find("Menu"));
        Host.Tap(GameObject.Find("Restart"));
        // The first restart shows the loader canvas at once. After Host.Frames(1, 241f), the next
        // restart does not.
        Assert.True(FirstScene.LoaderCanvas.activeSelf);
        WaitForLevel(played);

        played = LevelScene.GameState;
        Host.Tap(GameObject.Find("Menu"));
        Host.Frames(1, 241f);
        Host.Tap(GameObject.Find("Restart"));
        Assert.False(FirstScene.LoaderCanvas.activeSelf);
        WaitForLevel(played);

        // Winning and confirming returns to the map with LevelManager.LoadMap still false. Leaving
        // through Exit after the no_ads purchase sets it to true.
        LevelScene.Scenario.Win();
        Host.Tap(LevelScene.WinPanel.OkButton.gameObject);
        Assert.False(LevelManager.LoadMap);
        Assert.True(Host.RunUntil(() => MainScene.MapScreen != null && MainScene.MapScreen.activeInHierarchy, 900));

        SoomlaStore.TestPaid = true;
        StoreInventory.BuyItem("no_ads", "");
        PlayLevel();
        Host.Tap(GameObject.Find("Menu"));
        Host.Tap(GameObject.Find("Exit"));
        Assert.True(LevelManager.LoadMap);
        Assert.True(Host.RunUntil(() => MainScene.MapScreen != null && MainScene.MapScreen.activeInHierarchy, 900));
        Assert.Equal(0, Host.ErrorCount);
    }

    /// <summary>
    /// Loads Level_01 through the scene loader, as the map's launch does.
    /// </summary>
    static void PlayLevel()
    {
        LevelManager.LoadCurrentPlayableLevel(LevelScene.Name);
        WaitForLevel(null);
    }

    static void WaitForLevel(GameStateController before)
    {
        // Comparing with the earlier GameState makes a restart wait for the reloaded level instead
        // of passing on the old one. PlayLevel passes null, so any loaded level state will do.
        Assert.True(Host.RunUntil(() => LevelScene.GameState != null && LevelScene.GameState != before && !FirstScene.LoaderCanvas.activeSelf, 600));
    }
}
