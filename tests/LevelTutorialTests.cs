/*
 * Tutorial tests on a fresh save. The constructor clears the completion flag that the LevelTest
 * constructor sets, which works because the base constructor runs first. The step tests wait for
 * the first tutorial step to show with time stopped, then check that only the step's own action
 * moves the chain on and that a finished tutorial stays off on the next load. The slide test pages
 * the help panel with its buttons and reads the scroll position.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The in-level tutorial's chain of steps and the slide tutorial.
/// </summary>
public class LevelTutorialTests : LevelTest
{
    /// <summary>
    /// A first start: the level's tutorial has not been through yet.
    /// </summary>
    public LevelTutorialTests()
    {
        PlayerPrefs.SetInt("TutorialCompleted", 0);
    }

    [Fact]
    public void TutorialStepsRunInTurnAndAreSkippedOnceCompleted()
    {
        LoadLevel("MgLevel1");
        TutorialStepController[] steps = LevelScene.TutorialSteps;
        // The first step shows within a bounded wait and stops time while it is up.
        Assert.True(Host.RunUntil(() => steps[0].gameObject.activeSelf, 200));
        Assert.Equal(0f, Time.timeScale);

        // The first step's action hides it; the second shows half a second later.
        Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton);
        // Building the machine gun drone is the first step's action. It hides the step, and time
        // runs at 1 until the second step shows and stops it again.
        Assert.False(steps[0].gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Host.RunUntil(() => steps[1].gameObject.activeSelf, 60));
        Assert.Equal(0f, Time.timeScale);

        TapTile(LevelScene.SimpleTile);
        Tap(LevelScene.UpgradeCloud.SellButton);
        Assert.Equal("70", LevelScene.MoneyText.text);
        // Selling the drone is the second step's action, and once it is done the tutorial is no
        // longer active.
        Assert.False(steps[1].gameObject.activeSelf);
        Assert.False(TutorialController.IsActive);
        Assert.Equal(1f, Time.timeScale);

        // On a second load in the same test, the completed tutorial keeps the first step from
        // showing at all.
        LoadLevel();
        Host.Frames(300);
        Assert.False(TutorialController.IsActive);
        Assert.False(LevelScene.TutorialSteps[0].gameObject.activeInHierarchy);
    }

    [Fact]
    public void ShownTutorialStepLetsNoOtherActionThrough()
    {
        Host.SetScreen(1024, 768, 160);
        LoadLevel("MgLevel1", "CannonLevel1");
        TutorialStepController[] steps = LevelScene.TutorialSteps;
        Assert.True(Host.RunUntil(() => steps[0].gameObject.activeSelf, 200));
        // With the step shown a swipe, another drone, closing the cloud and pausing do nothing.
        Vector3 view = Camera.main.transform.position;
        // The swipe is 600 pixels long, yet the camera must not move at all.
        Drag(new Vector2(900, 500), new Vector2(300, 500));
        Assert.Equal(view, Camera.main.transform.position);

        TapTile(LevelScene.SimpleTile);
        Tap(LevelScene.SimpleCloud.CannonButton);
        Host.Tap(LevelScene.SimpleCloud.DisablePanel);
        Host.Tap(LevelScene.GameState.PauseButton.gameObject);
        Host.Frames(2);
        // The cannon button, the cloud's disable panel and the pause button all do nothing: no
        // tower is built, the cloud stays open and time stays at 0.
        Assert.Null(LevelScene.SimpleTile.Tower);
        Assert.True(LevelScene.SimpleCloud.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(steps[0].gameObject.activeSelf);

        // The machine gun button, the step's own action, is the one tap let through.
        Tap(LevelScene.SimpleCloud.MachineGunButton);
        Assert.Equal("MachineGun", LevelScene.SimpleTile.Tower.DronName);
        Assert.False(steps[0].gameObject.activeSelf);
    }

    [Fact]
    public void SlideTutorialPagesWithItsButtons()
    {
        LoadLevel();
        UITutorialController slides = LevelScene.Slides;
        Animator firstPage = slides.TutorialGroupControllers[0].GroupAnimator;
        Assert.False(slides.gameObject.activeSelf);

        Host.Tap(LevelScene.HelpButton.gameObject);
        Assert.True(slides.gameObject.activeSelf);
        // The first page's animator starts at speed 0 and runs from the next frame.
        Assert.Equal(0f, firstPage.speed);
        Host.Frames(1);
        Assert.Equal(1f, firstPage.speed);
        Assert.False(slides.PrevButton.gameObject.activeSelf);

        Host.Tap(slides.NextButton.gameObject);
        Host.Tap(slides.NextButton.gameObject);
        // Two Next taps reach the last page, where Next hides. The scroll settles at 1, and at 0.5
        // after Prev, so the three pages sit at 0, 0.5 and 1.
        Assert.False(slides.NextButton.gameObject.activeSelf);
        Assert.True(Host.RunUntil(() => slides.TutorialScrollRect.horizontalNormalizedPosition == 1f, 120));
        Host.Tap(slides.PrevButton.gameObject);
        Assert.True(slides.NextButton.gameObject.activeSelf);
        Assert.True(Host.RunUntil(() => slides.TutorialScrollRect.horizontalNormalizedPosition == 0.5f, 120));

        Host.Tap(slides.FinishButton.gameObject);
        Host.Frames(1);
        Assert.False(slides.gameObject.activeSelf);
    }
}
