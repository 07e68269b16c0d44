/*
 * Drives the main menu from a fresh start and checks its screen switches, the state its helpers
 * open in, the hangar's tabs, and the exit and link buttons. Each test first calls StartToMenu,
 * then taps controls through Host and runs frames before asserting on MainScene's objects. A
 * screen switch goes through a black panel: the old screen stays up until that panel is gone.
 * Setting LevelManager.LoadMap before the scene loads makes the menu open on the map, and the flag
 * is cleared.
 */
using Magenta;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu screens and their small helpers.
/// </summary>
public class MenuScreenTests : MenuTests
{
    [Fact]
    public void SwitchToScreenFadesThroughBlackAndStartOpensTheMapWhenAsked()
    {
        StartToMenu();
        GameObject gear = GameObject.Find("Gear");
        Assert.True(MainScene.MainScreen.activeSelf);
        // A fresh start shows only the main screen.
        Assert.False(MainScene.MapScreen.activeSelf || MainScene.HangarScreen.activeSelf || MainScene.Description.gameObject.activeSelf);

        Host.Tap(MainScene.HangarButton.gameObject);
        // One frame after the tap the black panel exists while the main screen still shows, so the
        // switch waits for the fade.
        Host.Frames(1);
        Assert.NotNull(GameObject.Find("BlackPanel"));
        Assert.True(MainScene.MainScreen.activeSelf);
        Wait(MenuReady);
        Assert.True(MainScene.HangarScreen.activeSelf);
        // The gear is hidden along with the main screen.
        Assert.False(MainScene.MainScreen.activeSelf || gear.activeSelf);

        LevelManager.LoadMap = true;
        Host.LoadScene(MainScene.Name);
        Host.Frames(1);
        Assert.True(MainScene.MapScreen.activeSelf);
        Assert.False(MainScene.MainScreen.activeSelf || LevelManager.LoadMap);
    }

    [Fact]
    public void MenuHelpersFollowTheirControls()
    {
        StartToMenu();
        Transform gear = GameObject.Find("Gear").transform;
        Image firstDot = MainScene.Pages.Toggles[0].GetComponent<UIMapToogleController>().BgImage;
        Image secondDot = MainScene.Pages.Toggles[1].GetComponent<UIMapToogleController>().BgImage;
        GridLayoutGroup grid = MainScene.Pages.Panels[0].GetComponent<GridLayoutGroup>();
        Assert.Null(GameObject.Find("BlackMask"));
        // The gear's z angle must be away from 0/360, so it has turned by the time the menu is
        // ready.
        Assert.InRange(gear.eulerAngles.z, 1, 359);
        Assert.Equal(2730, MainScene.Pages.Panels[0].GetComponent<LayoutElement>().preferredWidth);
        // The spacing's x must equal 75 to two decimals.
        Assert.Equal(75, grid.spacing.x, 2);
        Assert.Equal(Color.white, firstDot.color);
        // Only the first page's dot is white, which marks the page shown.
        Assert.NotEqual(Color.white, secondDot.color);

        // The hangar opens on the first turret's tab, its tree scrolled to the top; the arrow
        // follows the turret toggled on.
        ScrollRect tree = MainScene.HangarScreen.GetComponent<ScrollRect>();
        // Scrolling away from the top first makes the reset to 1 on opening visible.
        tree.verticalNormalizedPosition = 0.2f;
        TapAndFade(MainScene.HangarButton);
        Assert.Equal(1, tree.verticalNormalizedPosition);
        Assert.True(MainScene.TreeTabs[0].activeSelf);
        Assert.False(MainScene.TreeTabs[1].activeSelf);
        Transform arrow = GameObject.Find("Arrow").transform;
        Host.Tap(MainScene.TurretTabs[1].gameObject);
        // Sixty frames give the arrow time to reach the tab. Its x must match the tab's x when
        // rounded to whole units.
        Host.Frames(60);
        Assert.False(MainScene.TurretTabs[0].isOn || MainScene.TreeTabs[0].activeSelf);
        Assert.True(MainScene.TreeTabs[1].activeSelf);
        Assert.Equal(MainScene.TurretTabs[1].transform.position.x, arrow.position.x, 0);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void ExitQuitsAndUrlButtonOpensTheNewAddress()
    {
        StartToMenu();
        Host.Tap(MainScene.UrlButton.gameObject);
        // Host records the address a tap opens instead of launching it.
        Assert.Equal("https://example.com/new", Host.LastUrl);
        Host.Tap(MainScene.ExitButton.gameObject);
        Assert.True(Host.QuitRequested);
    }
}
