/*
 * Map tests. The saved score and state decide the stars and which level buttons can be tapped. The
 * briefing panel shows the level's text and each upgrade line's cap as toggles. Launching copies
 * those caps into GameProcessManager before the level loads behind the first scene's loader.
 */
using System.Collections.Generic;
using Magenta;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The level map, its briefing panel and the launch of a level.
/// </summary>
public class MenuMapTests : MenuTests
{
    [Fact]
    public void MapShowsSavedStarsAndLaunchSetsTheAllowedUpgradesByTheCaps()
    {
        // A saved score of 2 lights two of the three stars, tinted with the two-star colour.
        ProgressManager.SetLevelScore(LevelScene.Name, 2);
        ProgressManager.SetLevelState(LevelScene.Name, LevelStates.Completed);
        // FreezeLevel3 is added before the launch and is gone afterwards, so the launch drops
        // entries above the caps.
        GameProcessManager.AllowedUpgrades.Add("FreezeLevel3");
        StartToMenu();
        TapAndFade(MainScene.PlayButton);
        UILevelButtonController level = MainScene.LevelButton;
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(level.Stars, star => star.gameObject.activeSelf));
        Assert.Equal(level.TwoStarsColor, level.Stars[0].color);
        Assert.True(level.GetComponent<Button>().interactable);

        Host.Tap(level.gameObject);
        Host.Frames(2);
        Assert.True(MainScene.Description.gameObject.activeSelf);
        Assert.Equal("Level 1: First contact", MainScene.Description.LevelTitle.text);
        Assert.StartsWith("Troopers and jeeps", MainScene.Description.Description.text);
        // Two Mg toggles and one Freeze toggle on match the MgMaxLevel of 2 and the FreezeMaxLevel
        // of 1 set at launch. The allowed list holds each Mg and Freeze level up to those caps,
        // plus CannonLevel1 and SniperLevel1.
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(MainScene.Description.MgLevelsLine.Toggles, t => t.isOn));
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(MainScene.Description.FreezeLevelsLine.Toggles, t => t.isOn));

        Host.Tap(MainScene.LaunchButton.gameObject);
        Assert.Equal(new List<string> { "MgLevel1", "MgLevel2", "CannonLevel1", "SniperLevel1", "FreezeLevel1" }, GameProcessManager.AllowedUpgrades);
        Assert.Equal(2, GameProcessManager.MgMaxLevel);
        Assert.Equal(1, GameProcessManager.FreezeMaxLevel);
        Wait(() => LevelScene.GameState != null && !FirstScene.LoaderCanvas.activeSelf, 900);
        Assert.Equal(LevelScene.Name, LevelManager.CurrentLevel);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void ClosedLevelOpensOnlyWhenItsParentIsCompleted()
    {
        StartToMenu();
        UILevelButtonController second = MainScene.SecondLevelButton;
        // On a new save the second level is Closed and its button is disabled.
        Assert.Equal(LevelStates.Closed, ProgressManager.GetLevelState(LevelScene.SecondName));
        Assert.False(second.GetComponent<Button>().interactable);

        ProgressManager.SetLevelState(LevelScene.Name, LevelStates.Completed);
        // Opening the map after the first level is completed turns the second level to Opened.
        TapAndFade(MainScene.PlayButton);
        Assert.Equal(LevelStates.Opened, ProgressManager.GetLevelState(LevelScene.SecondName));
        Assert.True(second.GetComponent<Button>().interactable);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void ScrollPagesTheMapAndLevelStarterLaunchesItsLevel()
    {
        StartToMenu();
        TapAndFade(MainScene.PlayButton);
        UILevelScrollController pages = MainScene.Pages;
        Host.Tap(GameObject.Find("Right"));
        Host.Tap(GameObject.Find("Right"));
        // A scroll position of 1 is the end, so the second Right tap cannot go past the last page.
        // The 120 frames let the scroll settle.
        Host.Frames(120);
        Assert.True(pages.Toggles[1].isOn);
        Assert.False(pages.Toggles[0].isOn);
        // The selected page's toggle background turns white.
        Assert.Equal(Color.white, pages.Toggles[1].GetComponent<UIMapToogleController>().BgImage.color);
        Assert.Equal(1, pages.GetComponent<ScrollRect>().horizontalNormalizedPosition, 2);
        Host.Tap(GameObject.Find("Left"));
        Host.Frames(120);
        Assert.True(pages.Toggles[0].isOn);
        Assert.False(pages.Toggles[1].isOn);
        Assert.Equal(0, pages.GetComponent<ScrollRect>().horizontalNormalizedPosition, 2);

        // The starter button launches the level straight from the map, without the briefing panel.
        Host.Tap(MainScene.StarterButton.gameObject);
        Wait(() => LevelScene.GameState != null && !FirstScene.LoaderCanvas.activeSelf, 900);
        Assert.Equal(0, Host.ErrorCount);
    }
}
