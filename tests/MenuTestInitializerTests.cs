using Magenta;
using UnityEngine;
using Xunit;

/// <summary>
/// The test initializer's reset of saved data, funds and level 1.
/// </summary>
public class MenuTestInitializerTests : MenuTests
{
    [Fact]
    public void TestInitializerDeletesSavedDataSetsFundsAndCompletesLevel1()
    {
        Host.LoadScene(MainScene.Name);
        ProgressManager.SetUpgrade("CannonLevel1", UpgradeStates.Sold);
        // The menu's initializer, shipped with its flags off, set as a tester would and loaded again.
        UITestInitializer initializer = MainScene.TestInitializer;
        initializer.delete = true;
        initializer.complete1stLevel = true;
        Object.Instantiate(initializer);
        Assert.Equal(UpgradeStates.Locked, ProgressManager.GetUpgrade("CannonLevel1"));
        Assert.Equal(LevelStates.Completed, ProgressManager.GetLevelState(LevelScene.Name));

        initializer.delete = initializer.complete1stLevel = false;
        initializer.resetFunds = true;
        initializer.InitFunds = 1000;
        Object.Instantiate(initializer);
        Assert.Equal(1000, ProgressManager.GetFunds());
    }
}
