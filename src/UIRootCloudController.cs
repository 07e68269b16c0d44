/*
 * Shows and hides the three build and upgrade popups. Each show method sets IsActive and forwards
 * to one popup. Hide clears IsActive, sets the static JustHidden flag and hides all three popups.
 * HideWithClick does the same only when the tutorial allows the "HideClouds" event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRootCloudController : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance; this class only ever sets it to true.
    /// </summary>
    [HideInInspector]
    public static bool JustHidden = false;

    public bool IsActive;

    public UISimpleTowerCloudController SimpleTowerCloudController;
    public UIRoadTowerCloudController RoadTowerCloudController;
    public UIUpgradeCloudController UpgradeCloudController;

    public void ShowSimpleTowerCloud(TileController tileController)
    {
        IsActive = true;
        SimpleTowerCloudController.Show(tileController);
    }

    public void ShowRoadTowerCloud(TileController tileController)
    {
        IsActive = true;
        RoadTowerCloudController.Show(tileController);
    }

    public void ShowUpgradeTowerCloud(TowerBaseController turretController)
    {
        IsActive = true;
        UpgradeCloudController.Show(turretController);
    }

    public void Hide()
    {
        IsActive = false;
        JustHidden = true;
        // All three are hidden regardless of which one is showing, because each popup's Hide does
        // nothing while that popup is inactive.
        RoadTowerCloudController.Hide();
        SimpleTowerCloudController.Hide();
        UpgradeCloudController.Hide();
    }

    public void HideWithClick()
    {
        if (!TutorialController.TryToInvokeEvent("HideClouds")) return; //проверят можно ли делать это сейчас
        this.Hide();
    }
}
