using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 18 and 19: the in-level tutorial's chain of steps and the slide tutorial.
/// </summary>
public class LevelTutorialTests : LevelTest
{
    [Fact]
    public void TutorialStepsRunInTurnAndAreSkippedOnceCompleted()
    {
        LoadLevel("MgLevel1");
        TutorialStepController[] steps = BuildTutorial();
        Assert.True(Host.RunUntil(() => steps[0].gameObject.activeSelf, 200));
        Assert.Equal(0f, Time.timeScale);

        // The first step's action hides it; the second shows half a second later.
        Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton);
        Assert.False(steps[0].gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Host.RunUntil(() => steps[1].gameObject.activeSelf, 60));
        Assert.Equal(0f, Time.timeScale);

        TapTile(LevelScene.SimpleTile);
        Tap(LevelScene.UpgradeCloud.SellButton);
        Assert.Equal("70", LevelScene.MoneyText.text);
        Assert.False(steps[1].gameObject.activeSelf);
        Assert.False(TutorialController.IsActive);
        Assert.Equal(1f, Time.timeScale);

        LoadLevel();
        steps = BuildTutorial();
        Host.Frames(300);
        Assert.False(TutorialController.IsActive);
        Assert.False(steps[0].gameObject.activeInHierarchy);
    }

    [Fact]
    public void ShownTutorialStepLetsNoOtherActionThrough()
    {
        Host.SetScreen(1024, 768, 160);
        LoadLevel("MgLevel1", "CannonLevel1");
        TutorialStepController[] steps = BuildTutorial();
        Assert.True(Host.RunUntil(() => steps[0].gameObject.activeSelf, 200));
        // With the step shown a swipe, another drone, closing the cloud and pausing do nothing.
        Vector3 view = Camera.main.transform.position;
        Drag(new Vector2(900, 500), new Vector2(300, 500));
        Assert.Equal(view, Camera.main.transform.position);

        TapTile(LevelScene.SimpleTile);
        Tap(LevelScene.SimpleCloud.CannonButton);
        Host.Tap(LevelScene.SimpleCloud.DisablePanel);
        Host.Tap(LevelScene.GameState.PauseButton.gameObject);
        Host.Frames(2);
        Assert.Null(LevelScene.SimpleTile.Tower);
        Assert.True(LevelScene.SimpleCloud.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(steps[0].gameObject.activeSelf);

        Tap(LevelScene.SimpleCloud.MachineGunButton);
        Assert.Equal("MachineGun", LevelScene.SimpleTile.Tower.DronName);
        Assert.False(steps[0].gameObject.activeSelf);
    }

    [Fact]
    public void SlideTutorialPagesWithItsButtons()
    {
        UITutorialController tutorial = null;
        Button help = null;
        Animator[] groups = new Animator[3];
        Host.Build(() =>
        {
            Transform canvas = SceneKit.Ui("Canvas", null).transform;
            GameObject panel = SceneKit.Ui("SlideTutorial", canvas);
            tutorial = panel.AddComponent<UITutorialController>();
            tutorial.TutorialAnimator = SceneKit.Animate(panel, "Show", "StartAnimations", "Hide", "Disable");
            tutorial.TutorialScrollRect = SceneKit.Ui("Pages", panel.transform).AddComponent<ScrollRect>();
            tutorial.PrevButton = SceneKit.Button("Prev", panel.transform, tutorial.PrevStep);
            tutorial.NextButton = SceneKit.Button("Next", panel.transform, tutorial.NextStep);
            tutorial.FinishButton = SceneKit.Button("Finish", panel.transform, tutorial.Hide);
            tutorial.TutorialGroupControllers = new UITutorialGroupController[groups.Length];
            for (int i = 0; i < groups.Length; i++)
            {
                GameObject page = SceneKit.Ui("Page" + i, tutorial.TutorialScrollRect.transform);
                tutorial.TutorialGroupControllers[i] = page.AddComponent<UITutorialGroupController>();
                tutorial.TutorialGroupControllers[i].GroupAnimator = groups[i] = SceneKit.Animate(page);
            }
            help = SceneKit.Button("Help", canvas, tutorial.Show);
        });
        Host.Frames(1);
        Assert.False(tutorial.gameObject.activeSelf);

        Host.Tap(help.gameObject);
        Assert.True(tutorial.gameObject.activeSelf);
        Assert.Equal(0f, groups[0].speed);
        Host.Frames(1);
        Assert.Equal(1f, groups[0].speed);
        Assert.False(tutorial.PrevButton.gameObject.activeSelf);

        Host.Tap(tutorial.NextButton.gameObject);
        Host.Tap(tutorial.NextButton.gameObject);
        Assert.False(tutorial.NextButton.gameObject.activeSelf);
        Assert.True(Host.RunUntil(() => tutorial.TutorialScrollRect.horizontalNormalizedPosition == 1f, 120));
        Host.Tap(tutorial.PrevButton.gameObject);
        Assert.True(tutorial.NextButton.gameObject.activeSelf);
        Assert.True(Host.RunUntil(() => tutorial.TutorialScrollRect.horizontalNormalizedPosition == 0.5f, 120));

        Host.Tap(tutorial.FinishButton.gameObject);
        Host.Frames(1);
        Assert.False(tutorial.gameObject.activeSelf);
    }

    /// <summary>
    /// A tutorial of two steps in the level's canvas: place a machine gun, then, half a second
    /// later, sell it.
    /// </summary>
    static TutorialStepController[] BuildTutorial()
    {
        TutorialStepController[] steps = new TutorialStepController[2];
        Host.Build(() =>
        {
            GameObject tutorial = SceneKit.Ui("Tutorial", LevelScene.MoneyText.transform.parent);
            TutorialController controller = tutorial.AddComponent<TutorialController>();
            SceneKit.Set(controller, "_tutorialProgressText", SceneKit.Text("Progress", tutorial.transform));
            string[] hideEvents = { "PlaceMG", "SellTower" };
            for (int i = 0; i < steps.Length; i++)
            {
                steps[i] = SceneKit.Ui("Step" + i, tutorial.transform, false).AddComponent<TutorialStepController>();
                steps[i].HideEventID = hideEvents[i];
                controller.eventsChain.Add(steps[i]);
            }
            steps[0].IsTiggeringNextStep = true;
            steps[0].NextStep = steps[1];
            steps[0].NextStepDelta = 0.5f;
        });
        return steps;
    }
}
