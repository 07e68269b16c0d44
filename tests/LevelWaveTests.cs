/*
 * Wave tests on Level_01 with its waves running. They read the money, life and wave texts and
 * follow the first trooper along the path. They also check the win and lose panels and what
 * ProgressManager saves for funds, level state and stars.
 */
using Magenta;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>
/// The level's waves, enemies walking to the base, and the level's end.
/// </summary>
public class LevelWaveTests : LevelTest
{
    [Fact]
    public void WavesSendEnemiesAlongThePathToTheBase()
    {
        LoadLevel();
        Assert.Equal("100", LevelScene.MoneyText.text);
        Assert.Equal("10", LevelScene.LifeText.text);
        Assert.Equal("Wave 1/2", LevelScene.WavesText.text);

        SpawnPool enemies = PoolManager.Pools["Enemies"];
        Assert.True(Host.RunUntil(() => enemies.GetComponentInChildren<TrooperController>() != null
            && enemies.GetComponentInChildren<TrooperController>().transform.position.x > 0.2f, 600));
        // In the turn the enemy keeps to the quarter circle around the turn's centre.
        Assert.InRange(enemies.GetComponentInChildren<TrooperController>().transform.position.magnitude, 0.62f, 0.66f);

        // One trooper reaching the base costs one life, taking the count from 10 to 9.
        Assert.True(Host.RunUntil(() => LevelScene.LifeText.text == "9", 600));
        Assert.True(Host.RunUntil(() => LevelScene.WavesText.text == "Wave 2/2", 600));
        Assert.Equal("Wave 2", LevelScene.Scenario.WaveTextController.text.text);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void LevelIsWonWhenItsWavesAreOver()
    {
        LoadLevel("MgLevel1");
        Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton);

        // With the drone defending, no life is lost, and the win pays the full +$140 with three
        // stars.
        Assert.True(Host.RunUntil(() => LevelScene.WinPanel.gameObject.activeSelf, 3000));
        Assert.Equal("10", LevelScene.LifeText.text);
        Assert.Equal("+$140", LevelScene.WinPanel.TotalText.text);
        Assert.Equal(140, ProgressManager.GetFunds());
        Assert.Equal(LevelStates.Completed, ProgressManager.GetLevelState(LevelScene.Name));
        Assert.Equal(3, ProgressManager.GetLevelScore(LevelScene.Name));
        Assert.False(LevelScene.LosePanel.gameObject.activeSelf);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void StarsAndRewardFollowTheLivesLeft()
    {
        // Each pass reloads the level, sets the lives and wins at once. Ten lives give +$140 and 3
        // stars, 5 give +$120 and 2, and 4 give +$100 and 1.
        int[] lives = { 10, 5, 4 };
        string[] totals = { "+$140", "+$120", "+$100" };
        for (int i = 0; i < lives.Length; i++)
        {
            LoadLevel();
            GameProcessManager.Lifes = lives[i];
            LevelScene.Scenario.Win();
            Assert.Equal(totals[i], LevelScene.WinPanel.TotalText.text);
            Assert.Equal(3 - i, ProgressManager.GetLevelScore(LevelScene.Name));
        }
        // Funds add up over the three passes: 140 + 120 + 100 = 360.
        Assert.Equal(360, ProgressManager.GetFunds());
    }

    [Fact]
    public void LevelIsLostWhenLivesRunOut()
    {
        LoadLevel();
        // With only 2 lives, the first troopers to reach the base end the level. A loss saves no
        // funds and leaves the level not completed.
        GameProcessManager.Lifes = 2;

        Assert.True(Host.RunUntil(() => LevelScene.LosePanel.gameObject.activeSelf, 1200));
        Assert.Equal("0", LevelScene.LifeText.text);
        Assert.False(LevelScene.WinPanel.gameObject.activeSelf);
        Assert.NotEqual(LevelStates.Completed, ProgressManager.GetLevelState(LevelScene.Name));
        Assert.Equal(0, ProgressManager.GetFunds());
    }
}
