/*
 * Hangar tests. Each one sets the saved funds or level state through ProgressManager before
 * StartToMenu, opens the hangar and taps upgrade buttons. Afterwards it reads the info panel's
 * price, lock, buy and purchased parts, together with the saved upgrade state and funds. The third
 * upgrade stays locked until the cannon upgrade is sold.
 */
using Magenta;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The hangar's upgrade tree, the upgrade and turret info panels and the hangar tutorial.
/// </summary>
public class MenuHangarTests : MenuTests
{
    [Fact]
    public void BuyingAnUpgradeSpendsTheFundsAndSavesIt()
    {
        ProgressManager.SetFunds(200);
        StartToMenu();
        TapAndFade(MainScene.HangarButton);
        UIUpgradeButtonController cannon = MainScene.SecondUpgrade;
        UIUpgradeInfoController info = MainScene.UpgradeInfo;
        // On a new save the first upgrade already shows Sold, while the cannon costs $150.
        Assert.Equal("Sold", MainScene.FirstUpgrade.PriceLabel.text);
        Assert.Equal("$150", cannon.PriceLabel.text);
        // The tree holds ten children under Lines, and the first is 500 wide.
        Assert.Equal(10, GameObject.Find("Lines").transform.childCount);
        Assert.Equal(500, ((RectTransform)GameObject.Find("Lines").transform.GetChild(0)).sizeDelta.x, 1);

        Host.Tap(cannon.gameObject);
        Assert.Equal("Price: $150", info.Price.text);
        Host.Tap(info.BuyButton.gameObject);
        Host.Frames(1);
        Assert.Equal(UpgradeStates.Sold, ProgressManager.GetUpgrade("CannonLevel1"));
        Assert.Equal("Sold", cannon.PriceLabel.text);
        Assert.True(info.Purchased.gameObject.activeSelf);
        Assert.False(info.BuyButton.gameObject.activeSelf);
        // 200 - 150 leaves 50, shown both in ProgressManager and in the menu's funds text.
        Assert.Equal(50, ProgressManager.GetFunds());
        Assert.Equal("$50", MainScene.Funds.text);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void UpgradeCannotBeBoughtWithoutItsParentSoldOrWithoutTheFunds()
    {
        ProgressManager.SetFunds(100);
        StartToMenu();
        TapAndFade(MainScene.HangarButton);
        UIUpgradeInfoController info = MainScene.UpgradeInfo;
        UIUpgradeButtonController third = MainScene.ThirdUpgrade;
        Host.Tap(third.gameObject);
        Assert.True(info.Locked.gameObject.activeSelf);
        Assert.False(info.BuyButton.gameObject.activeSelf);

        Host.Tap(MainScene.SecondUpgrade.gameObject);
        Host.Tap(info.BuyButton.gameObject);
        // At 100 funds the $150 upgrade's buy button is disabled, so the tap changes nothing.
        Assert.False(info.BuyButton.interactable);
        Assert.NotEqual(UpgradeStates.Sold, ProgressManager.GetUpgrade("CannonLevel1"));
        Assert.Equal(100, ProgressManager.GetFunds());

        ProgressManager.AddFunds(50);
        // Adding 50 makes 150, exactly the price, and the purchase spends the funds down to 0.
        Host.Tap(info.BuyButton.gameObject);
        Assert.Equal(0, ProgressManager.GetFunds());
        Host.Tap(third.gameObject);
        // The sold cannon opens the third upgrade, but with 0 funds its buy button shows disabled.
        Assert.Equal(UpgradeStates.Available, third.State);
        Assert.True(info.BuyButton.gameObject.activeSelf);
        Assert.False(info.BuyButton.interactable);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void TurretTogglesShowTheirTextAndTheTutorialShowsOnceAfterLevel1()
    {
        // The hangar tutorial is expected to appear once the first level is completed.
        ProgressManager.SetLevelState(LevelScene.Name, LevelStates.Completed);
        StartToMenu();
        TapAndFade(MainScene.HangarButton);
        UITurretInfoController info = MainScene.TurretInfo;
        UIHangarTutorialController tutorial = MainScene.HangarTutorial;
        Host.Tap(MainScene.FirstUpgrade.gameObject);
        Host.Tap(MainScene.TurretTabs[1].gameObject);
        // Opening the second turret tab replaces the upgrade info with the turret text. Tapping an
        // upgrade again hides the turret panel.
        Assert.Equal("Cannon drones", info.Title.text);
        Assert.Equal("Splash damage against groups of enemies.", info.Description.text);
        Assert.False(MainScene.UpgradeInfo.gameObject.activeSelf);
        Host.Tap(MainScene.FirstUpgrade.gameObject);
        Assert.False(info.gameObject.activeSelf);

        Assert.True(tutorial.gameObject.activeSelf);
        // Done hides the tutorial and saves MenuTutorialCompleted as 1.
        Host.Tap(GameObject.Find("Done"));
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("MenuTutorialCompleted", 0));
        Assert.Equal(0, Host.ErrorCount);
    }
}
