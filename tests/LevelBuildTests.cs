/*
 * Drives Level_01 through taps and frames to check building: a tapped tile opens its cloud, a
 * cloud button spends money and places a drone, and the upgrade cloud raises or sells it. Each
 * test sets hangar purchases and allowed upgrades before loading, since the clouds read both to
 * show prices and enable buttons. Money is checked through the shown text, so each figure follows
 * from the one before.
 */
using Magenta;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>
/// Building drones from the tiles' clouds, upgrading and selling them.
/// </summary>
public class LevelBuildTests : LevelTest
{
    [Fact]
    public void TappedTilesOpenTheirCloudsAndPlaceDrones()
    {
        LoadLevel("MgLevel1");
        UISimpleTowerCloudController cloud = LevelScene.SimpleCloud;
        TapTile(LevelScene.SimpleTile);
        Assert.True(cloud.gameObject.activeSelf);
        // The level starts with 100: the machine gun costs 60, leaving the 40 checked after the
        // build.
        Assert.Equal("60", cloud.MachinegunPriceText.text);
        Assert.True(cloud.MachineGunButton.interactable);
        // The cannon is not allowed here, so its price is blank and its button disabled.
        Assert.Equal("", cloud.CannonPriceText.text);
        Assert.False(cloud.CannonButton.interactable);

        Tap(cloud.MachineGunButton);
        Assert.Equal("MachineGun", LevelScene.SimpleTile.Tower.DronName);
        Assert.Equal(LevelScene.SimpleTile.transform.position, LevelScene.SimpleTile.Tower.transform.position);
        Assert.Equal("40", LevelScene.MoneyText.text);
        Assert.False(cloud.gameObject.activeSelf);

        UIRoadTowerCloudController road = LevelScene.RoadCloud;
        TapTile(LevelScene.RoadTile);
        Assert.True(road.gameObject.activeSelf);
        Tap(road.MineButton);
        // The mine is found under the Towers pool and must sit at the road tile's position.
        Assert.Equal(LevelScene.RoadTile.transform.position, PoolManager.Pools["Towers"].GetComponentInChildren<MineTowerController>().transform.position);
        TapTile(LevelScene.RoadTile);
        // On the second tap the road tile holds the mine, and its cloud shows the mine disabled
        // and the teleport enabled.
        Assert.False(road.MineButton.interactable);
        Assert.True(road.TeleportButton.interactable);
        Host.Tap(cloud.DisablePanel);
        Host.Frames(2);
        Assert.False(road.gameObject.activeSelf);

        Host.Tap(LevelScene.LockedTile.gameObject);
        Assert.True(GameUIController.LockedTileSelector.gameObject.activeSelf);
        Assert.Equal(LevelScene.LockedTile.transform.position, GameUIController.LockedTileSelector.transform.position);
        // The whole run must have raised no errors in the host.
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void LockedOrUnaffordableDronesCannotBeBuilt()
    {
        // The sniper is bought but not allowed here, the freeze drone allowed but not bought.
        ProgressManager.SetUpgrade("SniperLevel1", UpgradeStates.Sold);
        GameProcessManager.AllowedUpgrades.Add("FreezeLevel1");
        LoadLevel("MgLevel1", "CannonLevel1");
        UISimpleTowerCloudController cloud = LevelScene.SimpleCloud;
        // The cannon costs 80 of the starting 100, leaving 20, less than the machine gun's 60.
        Build<GunsTowerController>(LevelScene.SimpleTile, cloud.CannonButton);
        TileController tile = Tile(4, 2);
        TapTile(tile);

        // A tap on the disabled button builds nothing: the tile stays empty and money stays at 20.
        Tap(cloud.MachineGunButton);
        Assert.Null(tile.Tower);
        Assert.Equal("20", LevelScene.MoneyText.text);
        Assert.False(cloud.MachineGunButton.interactable);
        Assert.Equal("", cloud.SniperPriceText.text);
        Assert.Equal("", cloud.FreezePriceText.text);

        // At 520 the machine gun enables at once, without reopening the cloud, while the sniper
        // and freeze drone stay off, each lacking either the purchase or the permission.
        GameProcessManager.AddMoney(500);
        Assert.True(cloud.MachineGunButton.interactable);
        Assert.False(cloud.SniperButton.interactable);
        Assert.False(cloud.FreezeButton.interactable);
    }

    [Fact]
    public void DroneIsUpgradedToItsTopLevelAndSold()
    {
        LoadLevel("MgLevel1", "MgLevel2", "MgLevel3");
        UIUpgradeCloudController cloud = LevelScene.UpgradeCloud;
        GunsTowerController drone = Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton);
        TapTile(LevelScene.SimpleTile);
        // After the build 40 is left, under the 80 upgrade price.
        Assert.Equal("80", cloud.UpgradeButtonText.text);
        Assert.False(cloud.UpgradeButton.interactable);
        Assert.Equal("30", cloud.SellButtonText.text);
        // The circle's scale is 0.390625 per unit of range: 2.5 at level 1, 3 at level 3.
        Assert.Equal(0.390625f * 2.5f, cloud.TurretSelector.RadiusGameObject.transform.localScale.x, 4);

        GameProcessManager.AddMoney(160);
        Assert.True(cloud.UpgradeButton.interactable);
        Tap(cloud.UpgradeButton);
        TapTile(LevelScene.SimpleTile);
        // Money goes 40 + 160 = 200, then 120 after the 80 upgrade; the second upgrade costs 100,
        // leaving 20.
        Tap(cloud.UpgradeButton);
        Assert.Equal("MachineGun 3", drone.LevelName);
        Assert.Equal("20", LevelScene.MoneyText.text);

        TapTile(LevelScene.SimpleTile);
        Assert.Equal("MAX", cloud.UpgradeButtonText.text);
        Assert.False(cloud.UpgradeButton.interactable);
        Assert.Equal("50", cloud.SellButtonText.text);
        Assert.Equal(0.390625f * 3f, cloud.TurretSelector.RadiusGameObject.transform.localScale.x, 4);
        Tap(cloud.SellButton);
        // Selling adds the offered 50 to 20, and the emptied tile opens the build cloud again.
        Assert.Equal("70", LevelScene.MoneyText.text);
        Assert.Null(LevelScene.SimpleTile.Tower);
        TapTile(LevelScene.SimpleTile);
        Assert.True(LevelScene.SimpleCloud.gameObject.activeSelf);
    }

    [Fact]
    public void HangarUpgradesCountOnlyWhereTheLevelAllowsThem()
    {
        // Bought in the hangar: the second level, which this level does not allow, and the machine
        // gun's range upgrade (+20 %).
        ProgressManager.SetUpgrade("MgLevel2", UpgradeStates.Sold);
        ProgressManager.SetUpgrade("MgRange1", UpgradeStates.Sold);
        LoadLevel("MgLevel1");
        GameProcessManager.AddMoney(500);
        Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton);

        UIUpgradeCloudController cloud = LevelScene.UpgradeCloud;
        TapTile(LevelScene.SimpleTile);
        // The range upgrade gives 2.5 × 1.2 = 3, the same circle as a level 3 drone.
        Assert.Equal(0.390625f * 3f, cloud.TurretSelector.RadiusGameObject.transform.localScale.x, 4);
        // MgLevel2 is bought but not allowed here, so the next level shows LOCKED instead of a
        // price.
        Assert.Equal("LOCKED", cloud.UpgradeButtonText.text);
        Assert.False(cloud.UpgradeButton.interactable);
    }

    [Fact]
    public void PooledDroneBuiltAgainStartsFresh()
    {
        LoadQuietLevel("MgLevel1", "MgLevel2");
        GameProcessManager.AddMoney(500);
        // A level 2 drone attacking a tile is sold, then the attack is called off.
        TileController target = LevelScene.DistructiveTile;
        GunsTowerController drone = Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton);
        TapTile(LevelScene.SimpleTile);
        Tap(LevelScene.UpgradeCloud.UpgradeButton);
        TapTile(target);
        // Waits up to 60 frames for a bullet in flight, so the drone has really begun its attack
        // before it is sold.
        Assert.True(Host.RunUntil(() => FlyingBullet() != null, 60));
        TapTile(LevelScene.SimpleTile);
        Tap(LevelScene.UpgradeCloud.SellButton);
        TapTile(target);

        // The pool hands back the very instance sold, so its level bodies must have been reset.
        Assert.Same(drone, Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton));
        Assert.True(drone.Levels[0].Body.gameObject.activeSelf);
        Assert.False(drone.Levels[1].Body.gameObject.activeSelf);
        // 300 frames later the tile must still be Distructive with KillTileSelector hidden, so
        // neither the sold drone nor the called-off attack acts on it.
        Host.Frames(300);
        Assert.Equal(TileType.Distructive, target.Type);
        Assert.False(GameUIController.KillTileSelector.activeSelf);
    }
}
