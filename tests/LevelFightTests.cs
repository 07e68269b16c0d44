/*
 * Fight tests on Level_01 built from the LevelTest helpers. Each test loads the level, most of
 * them with the first wave held back, and builds a drone by tapping a tile and then a cloud
 * button. It places troopers along the path with Spawn and steps frames until a condition holds.
 * Outcomes are read from the enemies' health bar fill, the Bullets and Towers pools, the money
 * text and the walking speed that Speed measures.
 */
using Magenta;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>
/// Drones fighting enemies and marked tiles.
/// </summary>
public class LevelFightTests : LevelTest
{
    [Fact]
    public void GunDroneKillsEnemiesForTheirReward()
    {
        // LoadLevel is used here rather than LoadQuietLevel, so the level's own waves supply the
        // enemy. The first wait ends once an enemy carrying a health bar sits in the Enemies pool.
        LoadLevel("MgLevel1");
        Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton);

        Assert.True(Host.RunUntil(() => PoolManager.Pools["Enemies"].GetComponentInChildren<HealthBarController>() != null, 600));
        // The money reads 40 after the build, and one kill lifts it to 50, which matches the +$10
        // tag the kill leaves in the MoneyTags pool.
        Assert.True(Host.RunUntil(() => LevelScene.MoneyText.text != "40", 600));
        Assert.Equal("50", LevelScene.MoneyText.text);
        Assert.Equal("+$10", PoolManager.Pools["MoneyTags"].GetComponentInChildren<MoneyTagController>().Text.text);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void DroneAimsAtTheEnemyNearestTheBaseAndFiresOnlyWhenAimed()
    {
        LoadQuietLevel("MgLevel1");
        GunsTowerController drone = Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton);
        Transform gun = drone.Levels[0].Body.Tower.transform;
        Host.Frames(60);
        // The gun is loaded and points up; the enemy comes in a quarter turn to its right.
        EnemyBaseController first = Spawn(5.1f);
        // Six frames after the spawn no bullet flies yet, so the gun is expected to turn towards
        // the enemy before it fires.
        Host.Frames(6);
        Assert.Null(FlyingBullet());
        Assert.True(Host.RunUntil(() => FlyingBullet() != null, 60));
        // The aim is the angle from up to the drone-to-enemy direction, in the same z rotation as
        // the gun. DeltaAngle keeps a wrap at 360 from breaking the 3 degree tolerance: a gun at
        // 359 and an aim of 1 give 2.
        float aim = Quaternion.FromToRotation(Vector2.up, first.transform.position - drone.transform.position).eulerAngles.z;
        Assert.InRange(Mathf.DeltaAngle(gun.eulerAngles.z, aim), -3f, 3f);

        // Once its target is gone the drone turns to the one of the others nearer the base.
        EnemyBaseController farther = Spawn(3.5f);
        // Spawn places an enemy as far along the path as its start time takes it. The trooper at
        // 5.6 is therefore further along, and nearer the base, than the one at 3.5.
        EnemyBaseController nearer = Spawn(5.6f);
        Host.Frames(1);
        first.TakeDamage(100, Vector3.zero);
        // Only the nearer enemy may lose health, and the farther one's bar must still be full at
        // 1.
        Assert.True(Host.RunUntil(() => Health(nearer) < 1, 120));
        Assert.Equal(1, Health(farther));
    }

    [Fact]
    public void FreezeSlowIsReleasedOnExitLevelUpAndSale()
    {
        LoadQuietLevel("FreezeLevel1", "FreezeLevel2");
        GameProcessManager.AddMoney(500);
        Build<FreezeTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.FreezeButton);
        EnemyBaseController enemy = Spawn(5.3f);
        Host.Frames(2);
        // The unslowed trooper walks 1.2 units a second, as the reading after the sale shows, so
        // 0.72 is a 40 percent cut.
        Assert.Equal(0.72f, Speed(enemy), 2);
        TapTile(LevelScene.SimpleTile);
        Tap(LevelScene.UpgradeCloud.UpgradeButton);
        // After the upgrade the speed is 0.6, half of 1.2. The new slow replaces the old one
        // instead of compounding with it, which would give 0.72 times a half, or 0.36.
        Assert.Equal(0.6f, Speed(enemy), 2);
        TapTile(LevelScene.SimpleTile);
        Tap(LevelScene.UpgradeCloud.SellButton);
        // Selling the drone gives back the full 1.2 at once.
        Assert.Equal(1.2f, Speed(enemy), 2);

        Build<FreezeTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.FreezeButton);
        Assert.Equal(0.72f, Speed(enemy), 2);
        // Walking out of the drone's reach, below y -2.6 here, must lift the slow as well.
        Assert.True(Host.RunUntil(() => enemy.transform.position.y < -2.6f, 300));
        Assert.Equal(1.2f, Speed(enemy), 2);
    }

    [Fact]
    public void CannonSplashHitsNeighboursAgainWithEveryShot()
    {
        LoadQuietLevel("CannonLevel1");
        Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.CannonButton);
        Host.Frames(60);
        // The three troopers stand 0.3 seconds of walking apart in a row, and the first is the
        // furthest along.
        EnemyBaseController first = Spawn(4.3f);
        EnemyBaseController second = Spawn(4f);
        EnemyBaseController third = Spawn(3.7f);

        // Each of the cannon's shots kills its target and splashes the enemies behind it.
        Assert.True(Host.RunUntil(() => Health(first) == 0, 120));
        // Five frames give the splash time to land. Each splash takes 0.3 off a full bar, leaving
        // 0.7, and the second shot's splash takes the third trooper from 0.7 to 0.4.
        Host.Frames(5);
        Assert.Equal(0.7f, Health(second), 3);
        Assert.Equal(0.7f, Health(third), 3);
        Assert.True(Host.RunUntil(() => Health(second) == 0, 120));
        Host.Frames(5);
        Assert.Equal(0.4f, Health(third), 3);
    }

    [Fact]
    public void SniperBulletPassesThroughTheEnemyBehindItsTarget()
    {
        LoadQuietLevel("SniperLevel1");
        Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.SniperButton);
        Host.Frames(120);
        EnemyBaseController target = Spawn(5.1f);
        // The second trooper is 0.1 seconds behind the target along the path.
        EnemyBaseController behind = Spawn(5f);

        Assert.True(Host.RunUntil(() => Health(target) == 0, 60));
        // The enemy behind is checked in the same frame the target dies, so it must already be
        // dead by then.
        Assert.Equal(0, Health(behind));
        Assert.Equal("20", LevelScene.MoneyText.text);
    }

    [Fact]
    public void MineExplodesAfterItsTimerAndTeleportSendsEnemiesBack()
    {
        // No upgrades are named, yet the road cloud offers both the mine and the teleport.
        LoadQuietLevel();
        // The enemy walks onto the road tile as the mine's two seconds run out.
        EnemyBaseController enemy = Spawn(4.2f);
        TapTile(LevelScene.RoadTile);
        Tap(LevelScene.RoadCloud.MineButton);
        // Ninety frames in, the mine has not gone off and the enemy is untouched. Within the next
        // 60 it explodes, and the mine is gone from the Towers pool.
        Host.Frames(90);
        Assert.Equal(1, Health(enemy));
        Assert.True(Host.RunUntil(() => Health(enemy) == 0, 60));
        Assert.Null(PoolManager.Pools["Towers"].GetComponentInChildren<MineTowerController>());

        enemy = Spawn(5.9f);
        TapTile(LevelScene.RoadTile);
        Tap(LevelScene.RoadCloud.TeleportButton);
        // The trooper placed at 5.9 is sent back along the path to an x below -4.
        Assert.True(Host.RunUntil(() => enemy.transform.position.x < -4, 120));
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void MarkedTileIsShotUntilDestroyedAndUnmarkedOneIsLeft()
    {
        LoadQuietLevel("MgLevel1");
        Build<GunsTowerController>(LevelScene.SimpleTile, LevelScene.SimpleCloud.MachineGunButton);
        TileController tile = LevelScene.DistructiveTile;
        // The first tap marks the destructible tile, shows the kill selector and draws the drone's
        // fire. The second tap removes the mark.
        TapTile(tile);
        Assert.True(GameUIController.KillTileSelector.activeSelf);
        Assert.True(Host.RunUntil(() => FlyingBullet() != null, 60));
        TapTile(tile);
        Assert.False(GameUIController.KillTileSelector.activeSelf);
        // With the mark off, 240 frames leave the tile as it was.
        Host.Frames(240);
        Assert.Equal(TileType.Distructive, tile.Type);

        TapTile(tile);
        // Marked again, the tile is shot until it becomes a simple tile. The mark then clears
        // itself, and a tap on the tile opens the simple cloud for building.
        Assert.True(Host.RunUntil(() => tile.Type == TileType.Simple, 600));
        Assert.Equal("55", LevelScene.MoneyText.text);
        Assert.False(GameUIController.KillTileSelector.activeSelf);
        TapTile(tile);
        Assert.True(LevelScene.SimpleCloud.gameObject.activeSelf);
    }

    /// <summary>
    /// The enemy's speed along a straight stretch, over a tenth of a second.
    /// </summary>
    static float Speed(EnemyBaseController enemy)
    {
        // The reading is only valid on a straight stretch, because on a curve the chord is shorter
        // than the distance walked. Six frames count as 0.1 seconds, so the result is in units per
        // second.
        Vector3 before = enemy.transform.position;
        Host.Frames(6);
        return (enemy.transform.position - before).magnitude / 0.1f;
    }
}
