using System.Collections.Generic;
using Magenta;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 4: the level map, its briefing panel and the launch of a level.
/// </summary>
public class MenuMapTests : MenuTests
{
    [Fact]
    public void MapShowsSavedStarsAndLaunchSetsTheAllowedUpgradesByTheCaps()
    {
        ProgressManager.SetLevelScore(LevelScene.Name, 2);
        ProgressManager.SetLevelState(LevelScene.Name, LevelStates.Completed);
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
    public void ClosedLevelOpensOnlyWhenItsParentIsCompletedOrOnStart()
    {
        Host.LoadScene(MainScene.Name);
        UILevelButtonController second = null, third = null;
        Host.Build(() =>
        {
            second = Level("Level_02", MainScene.LevelButton, false);
            third = Level("Level_03", second, true);
        });
        Host.Frames(1);
        Assert.Equal(LevelStates.Closed, ProgressManager.GetLevelState("Level_02"));
        Assert.False(second.GetComponent<Button>().interactable);
        Assert.Equal(LevelStates.Opened, ProgressManager.GetLevelState("Level_03"));

        ProgressManager.SetLevelState(LevelScene.Name, LevelStates.Completed);
        TapAndFade(MainScene.PlayButton);
        Assert.Equal(LevelStates.Opened, ProgressManager.GetLevelState("Level_02"));
        Assert.True(second.GetComponent<Button>().interactable);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void ScrollPagesTheMapAndLevelStarterLaunchesItsLevel()
    {
        StartToMenu();
        UILevelScrollController pages = null;
        Button launch = null;
        Host.Build(() =>
        {
            pages = SceneKit.Ui("Pages", MainScene.MapScreen.transform.parent).AddComponent<UILevelScrollController>();
            pages.gameObject.AddComponent<ScrollRect>();
            pages.Panels = new UILevelsPanelController[3];
            pages.Toggles = new Toggle[3];
            for (int i = 0; i < 3; i++)
            {
                pages.Panels[i] = SceneKit.Ui("Panel" + i, pages.transform).AddComponent<UILevelsPanelController>();
                pages.Panels[i].gameObject.AddComponent<LayoutElement>();
                pages.Toggles[i] = SceneKit.Ui("Page" + i, pages.transform).AddComponent<Toggle>();
            }
            LevelStarterController starter = SceneKit.Make("Starter").AddComponent<LevelStarterController>();
            starter.LevelName = LevelScene.Name;
            launch = Button(pages.transform, starter.LaunchLevel);
        });
        Button right = Button(pages.transform, pages.ScrollRight);
        Host.Tap(right.gameObject);
        Host.Tap(right.gameObject);
        Host.Tap(right.gameObject);
        Host.Frames(120);
        Assert.True(pages.Toggles[2].isOn);
        Assert.Equal(1, pages.GetComponent<ScrollRect>().horizontalNormalizedPosition, 2);
        pages.ScrollLeft();
        Host.Frames(120);
        Assert.True(pages.Toggles[1].isOn);
        Assert.Equal(0.5f, pages.GetComponent<ScrollRect>().horizontalNormalizedPosition, 2);

        Host.Tap(launch.gameObject);
        Wait(() => LevelScene.GameState != null && !FirstScene.LoaderCanvas.activeSelf, 900);
        Assert.Equal(0, Host.ErrorCount);
    }

    /// <summary>
    /// Another map node, a copy of the example's Level_01 node as the editor duplicates it.
    /// </summary>
    private static UILevelButtonController Level(string name, UILevelButtonController parent, bool openedOnStart)
    {
        UILevelButtonController level = Object.Instantiate(MainScene.LevelButton, MainScene.MapScreen.transform);
        level.LevelName = name;
        level.ParentLevel = parent;
        level.OpenedOnStart = openedOnStart;
        return level;
    }
}
