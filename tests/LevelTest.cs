using Magenta;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the level tests: Level_01 as the map launches it, and the player's taps on its tiles
/// and clouds.
/// </summary>
public abstract class LevelTest : GameTest
{
    protected LevelTest()
    {
        UIRootCloudController.JustHidden = false;
        TutorialController.IsStepShowing = false;
        LevelManager.CurrentLevel = LevelScene.Name;
    }

    /// <summary>
    /// Level_01 with its first wave held back, so only the test's own enemies walk.
    /// </summary>
    protected static void LoadQuietLevel(params string[] allowedUpgrades)
    {
        LoadLevel(allowedUpgrades);
        LevelScene.Scenario.Waves[0].DeltaTimeSinceLastWave = 1000;
    }

    /// <summary>
    /// A tap on a tile after a press on the screen, which lets tiles take taps again once a cloud
    /// has closed.
    /// </summary>
    protected static void TapTile(TileController tile)
    {
        Camera.main.GetComponent<CameraController>().OnPressed();
        Host.Tap(tile.gameObject);
        Host.Frames(2);
    }

    protected static void Tap(Button button)
    {
        Host.Tap(button.gameObject);
        Host.Frames(2);
    }

    protected static T Build<T>(TileController tile, Button button) where T : TowerBaseController
    {
        TapTile(tile);
        Tap(button);
        return (T)tile.Tower;
    }

    protected static TileController Tile(int column, int row)
    {
        return GameObject.Find("Tile_" + column + "_" + row).GetComponent<TileController>();
    }

    /// <summary>
    /// An enemy spawned as a wave spawns it, as far along the path as startTime seconds take it.
    /// </summary>
    protected static EnemyBaseController Spawn(float startTime, EnemyType type = EnemyType.Trooper)
    {
        return PrefabManager.CreateEnemy(type, LevelScene.Path, startTime);
    }

    /// <summary>
    /// The fill of the enemy's health bar, 0 once it is gone.
    /// </summary>
    protected static float Health(EnemyBaseController enemy)
    {
        return enemy.isActiveAndEnabled ? enemy.HealthBar.HealthbarInner.transform.localScale.x : 0;
    }

    protected static BulletController FlyingBullet()
    {
        return PoolManager.Pools["Bullets"].GetComponentInChildren<BulletController>();
    }
}
