/*
 * Spawns the drone prefab for a type from the "Towers" pool at a tile, links the drone and tile,
 * respawns the drone and charges its price. Mines and teleports also start their own reload
 * timers, which MineIsReady and TeleportIsReady compare with Time.time. Both timers start at zero,
 * so each of these drones can be placed at once.
 */
using UnityEngine;
using PathologicalGames;
using Magenta;

/// <summary>
/// Places drones from the "Towers" pool on tiles. Mines and teleports stand on the road, hold no
/// tile and need their reload time between placements.
/// </summary>
public class TowerPlacingController : MonoBehaviour
{
    public GameObject MachineGunTower;
    public GameObject CannonTower;
    public GameObject SniperTower;
    public GameObject FreezeTower;
    public GameObject MineTower;
    public GameObject TeleportTower;

    public float MineReloadTime = 10;
    public float TeleportReloadTime = 10;

    private float _mineReadyTime;
    private float _teleportReadyTime;

    public bool MineIsReady
    {
        get { return Time.time >= _mineReadyTime; }
    }

    public bool TeleportIsReady
    {
        get { return Time.time >= _teleportReadyTime; }
    }

    /// <summary>
    /// Does nothing without a tile, e.g. when the cloud was hidden first.
    /// </summary>
    public void PlaceTower(TileController tile, TowerType type, int price)
    {
        if (tile == null)
        {
            return;
        }

        // The pool returns the root of a new or reused instance. The drone's controller is on the
        // child that the root's ObjectContainer names, not on the root.
        Transform root = PoolManager.Pools["Towers"].Spawn(GetPrefab(type).transform, tile.transform.position, Quaternion.identity);
        TowerBaseController tower = root.GetComponent<ObjectContainer>().ChildController.GetComponent<TowerBaseController>();
        tower.CurrentTileController = tile;
        tower.RootGameObject = root.gameObject;
        // Road drones leave tile.Tower null, so a later tap on the tile still opens its own cloud
        // rather than the upgrade cloud.
        if (type != TowerType.Mine && type != TowerType.Teleport)
        {
            tile.SetTower(tower);
        }
        tower.Respawn();
        GameProcessManager.SpendMoney(price);

        if (type == TowerType.Mine)
        {
            // For example, placed at Time.time 42 with MineReloadTime 10, MineIsReady turns true
            // at 52.
            _mineReadyTime = Time.time + MineReloadTime;
        }
        else if (type == TowerType.Teleport)
        {
            _teleportReadyTime = Time.time + TeleportReloadTime;
        }
    }

    private GameObject GetPrefab(TowerType type)
    {
        switch (type)
        {
            case TowerType.MG:
                return MachineGunTower;
            case TowerType.Cannon:
                return CannonTower;
            case TowerType.Sniper:
                return SniperTower;
            case TowerType.Freeze:
                return FreezeTower;
            case TowerType.Mine:
                return MineTower;
            // Teleport and any type not named above both get the teleport prefab.
            default:
                return TeleportTower;
        }
    }
}
