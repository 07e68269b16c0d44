using Magenta;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 9: the test initializer's reset of saved data, funds and level 1.
/// </summary>
public class MenuTestInitializerTests : MenuTests
{
    [Fact]
    public void TestInitializerDeletesSavedDataSetsFundsAndCompletesLevel1()
    {
        ProgressManager.SetUpgrade("CannonLevel1", UpgradeStates.Sold);
        ProgressManager.SetFunds(700);
        Host.Build(() =>
        {
            UITestInitializer wipe = SceneKit.Make("Wipe").AddComponent<UITestInitializer>();
            wipe.delete = true;
            wipe.complete1stLevel = true;
        });
        Assert.Equal(UpgradeStates.Locked, ProgressManager.GetUpgrade("CannonLevel1"));
        Assert.Equal(0, ProgressManager.GetFunds());
        Assert.Equal(LevelStates.Completed, ProgressManager.GetLevelState(LevelScene.Name));

        Host.Build(() =>
        {
            UITestInitializer funds = SceneKit.Make("Funds").AddComponent<UITestInitializer>();
            funds.resetFunds = true;
            funds.InitFunds = 1000;
        });
        Assert.Equal(1000, ProgressManager.GetFunds());
    }
}
