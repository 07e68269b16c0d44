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
    /// <summary>
    /// A player who has been through the level's tutorial, as the game saves it.
    /// </summary>
    protected LevelTest()
    {
        PlayerPrefs.SetInt("TutorialCompleted", 1);
    }

    /// <summary>
    /// Level_01 with its first wave held back, so only the test's own enemies walk.
    /// </summary>
    protected static void LoadQuietLevel(params string[] allowedUpgrades)
    {
        LoadLevel(allowedUpgrades);
        LevelScene.Scenario.Waves[0].DeltaTimeSinceLastWave = 1000;
    }

    protected static void TapTile(TileController tile)
    {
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

    /// <summary>
    /// One finger lands, moves and is lifted, and the view glides to its stop.
    /// </summary>
    protected static void Drag(Vector2 from, Vector2 to)
    {
        Host.SetTouches(new Touch { position = from, phase = TouchPhase.Began });
        Host.Frames(1);
        Host.SetTouches(new Touch { position = to, deltaPosition = to - from, phase = TouchPhase.Moved });
        Host.Frames(1);
        Host.SetTouches();
        Host.Frames(60);
    }

    protected static TileController Tile(int column, int row)
    {
        return GameObject.Find("Tile_" + column + "_" + row).GetComponent<TileController>();
    }

    /// <summary>
    /// A trooper spawned as a wave spawns it, as far along the path as startTime seconds take it.
    /// </summary>
    protected static EnemyBaseController Spawn(float startTime)
    {
        return PrefabManager.CreateEnemy(EnemyType.Trooper, LevelScene.Path, startTime);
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
