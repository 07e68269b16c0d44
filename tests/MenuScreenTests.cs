using Magenta;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 3: the menu screens and their small helpers.
/// </summary>
public class MenuScreenTests : MenuTests
{
    [Fact]
    public void SwitchToScreenFadesThroughBlackAndStartOpensTheMapWhenAsked()
    {
        Host.LoadScene(MainScene.Name);
        Host.Frames(1);
        GameObject gear = GameObject.Find("Gear");
        Assert.True(MainScene.MainScreen.activeSelf);
        Assert.False(MainScene.MapScreen.activeSelf || MainScene.HangarScreen.activeSelf || MainScene.Description.gameObject.activeSelf);

        Host.Tap(MainScene.HangarButton.gameObject);
        Host.Frames(1);
        Assert.NotNull(GameObject.Find("BlackPanel"));
        Assert.True(MainScene.MainScreen.activeSelf);
        Wait(MenuReady);
        Assert.True(MainScene.HangarScreen.activeSelf);
        Assert.False(MainScene.MainScreen.activeSelf || gear.activeSelf);

        LevelManager.LoadMap = true;
        Host.LoadScene(MainScene.Name);
        Host.Frames(1);
        Assert.True(MainScene.MapScreen.activeSelf);
        Assert.False(MainScene.MainScreen.activeSelf || LevelManager.LoadMap);
    }

    [Fact]
    public void ScreenHelpersFollowTheirControls()
    {
        LevelManager.LoadMap = true;
        GameObject mapOnly = null, notOnMap = null, tree = null, tab = null, blackMask = null;
        Toggle first = null, second = null;
        Image toggleBg = null;
        UIArrowController arrow = null;
        ScrollRect resetScroll = null, autoScroll = null;
        Slider gearSlider = null;
        RectTransform gear = null, spinner = null;
        LayoutElement levelsPanel = null;
        GridLayoutGroup grid = null;
        Host.Build(() =>
        {
            Transform canvas = SceneKit.Ui("Canvas", null).transform;
            mapOnly = SceneKit.Ui("MapOnly", canvas);
            UIScreenOnStartDisabler onMap = mapOnly.AddComponent<UIScreenOnStartDisabler>();
            onMap.CheckMapCondition = onMap.EnableOnMapChecked = true;
            notOnMap = SceneKit.Ui("NotOnMap", canvas);
            notOnMap.AddComponent<UIScreenOnStartDisabler>().CheckMapCondition = true;
            tree = SceneKit.Ui("Tree", canvas);
            tree.AddComponent<UITreePanelOnStartDisabler>();
            tab = SceneKit.Ui("Tab", canvas, false);
            blackMask = SceneKit.Ui("BlackMask", canvas);
            SceneKit.Animate(blackMask, "Hide", "Disable");
            blackMask.AddComponent<UIBlackMaskController>();

            first = SceneKit.Make("First", canvas, new Vector3(0, 100, 0)).AddComponent<Toggle>();
            second = SceneKit.Make("Second", canvas, new Vector3(50, -100, 0)).AddComponent<Toggle>();
            toggleBg = SceneKit.Image("Bg", second.transform);
            UIMapToogleController colours = second.gameObject.AddComponent<UIMapToogleController>();
            colours.BgImage = toggleBg;
            colours.Toggle = second;
            colours.NormalColor = Color.white;
            colours.ActiveColor = Color.red;
            arrow = SceneKit.Ui("Arrow", canvas).AddComponent<UIArrowController>();
            arrow.ToggleList = new System.Collections.Generic.List<Toggle> { first, second };
            second.onValueChanged.AddListener(tab.AddComponent<UITreeTabPanelController>().ChangeState);
            second.onValueChanged.AddListener(colours.ChangeState);
            second.onValueChanged.AddListener(value => arrow.UpdateToggles());

            resetScroll = SceneKit.Ui("List", canvas, false).AddComponent<ScrollRect>();
            resetScroll.gameObject.AddComponent<ScrollViewResetScript>().scrollView = resetScroll;
            autoScroll = SceneKit.Ui("Credits", canvas).AddComponent<ScrollRect>();
            UIAutoScroll auto = autoScroll.gameObject.AddComponent<UIAutoScroll>();
            auto.Scroll = autoScroll;
            auto.Speed = 0.5f;
            gear = (RectTransform)SceneKit.Ui("Gear", canvas).transform;
            gearSlider = SceneKit.Ui("Volume", canvas).AddComponent<Slider>();
            gearSlider.onValueChanged.AddListener(gear.gameObject.AddComponent<UIGearController>().OnSliderChanged);
            spinner = (RectTransform)SceneKit.Ui("Spinner", canvas).transform;
            spinner.gameObject.AddComponent<UIRotationTween>().Speed = 90;
            levelsPanel = SceneKit.Ui("Levels", canvas).AddComponent<LayoutElement>();
            levelsPanel.gameObject.AddComponent<UILevelsPanelController>();
            grid = SceneKit.Ui("Grid", canvas).AddComponent<GridLayoutGroup>();
            ((RectTransform)grid.transform).sizeDelta = new Vector2(900, 300);
            grid.cellSize = new Vector2(200, 200);
            grid.gameObject.AddComponent<UIGridLayoutSpacingController>();
        });
        resetScroll.verticalNormalizedPosition = 0.2f;
        Host.Frames(2);
        Assert.True(mapOnly.activeSelf);
        Assert.False(notOnMap.activeSelf || tree.activeSelf || blackMask.activeSelf);
        Assert.True(first.isOn && !second.isOn && !tab.activeSelf);
        Assert.Equal(Color.white, toggleBg.color);
        Assert.Equal(100, arrow.transform.position.y, 2);
        Assert.Equal(2730, levelsPanel.preferredWidth);
        Assert.Equal(75, grid.spacing.x, 2);

        Host.Tap(second.gameObject);
        resetScroll.gameObject.SetActive(true);
        gearSlider.value = 0.25f;
        Host.Frames(59);
        Assert.True(tab.activeSelf);
        Assert.Equal(Color.red, toggleBg.color);
        Assert.Equal(-100, arrow.transform.position.y, 0);
        Assert.Equal(1, resetScroll.verticalNormalizedPosition);
        Assert.False(autoScroll.enabled);
        Assert.Equal(0.5f, autoScroll.verticalNormalizedPosition, 1);
        Assert.InRange(gear.eulerAngles.z, 80, 90);
        Assert.InRange(spinner.eulerAngles.z, 85, 95);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void ExitQuitsAndUrlButtonOpensTheNewAddress()
    {
        Button exit = null, url = null;
        Host.Build(() =>
        {
            exit = Button(null, SceneKit.Make("Quit").AddComponent<UIExitButtonController>().ExitGame);
            UrlButton link = SceneKit.Make("Link").AddComponent<UrlButton>();
            SceneKit.Set(link, "_urlOld", "http://old.example");
            SceneKit.Set(link, "_urlNew", "http://new.example");
            url = Button(null, link.GotoUrl);
        });
        Host.Tap(url.gameObject);
        Assert.Equal("http://new.example", Host.LastUrl);
        Host.Tap(exit.gameObject);
        Assert.True(Host.QuitRequested);
    }
}
