/*
 * Implements a temporary drone that teleports enemies touching its trigger for a limited work
 * time. Awake applies each level's upgrades and starts the timer. Update adds frame time and
 * despawns the drone once the current level's WorkTime is reached, and Respawn restarts the timer.
 * Any enemy entering or staying in the trigger that is not already teleporting is sent away. Range
 * is read straight from the collider radius, and all price properties return 0.
 */
using System;
using UnityEngine;
using SmartLocalization;
using PathologicalGames;
using Magenta;

namespace Magenta
{
    [Serializable]
    public class TeleportDronLevelInfo
    {
        public string Name;
        public float Damage;
        public float WorkTime;
        public TeleportTowerUpgrade[] Upgrades;
        public TowerLevelController Body;
        public string UpgradeName;
        public bool IsAvailable;

        /// <summary>
        /// Sets IsAvailable to true when the level's own upgrade is Sold. It never sets it back to
        /// false.
        /// </summary>
        public void ApplyUpgrades()
        {
            if (ProgressManager.GetUpgrade(UpgradeName) == UpgradeStates.Sold)
            {
                IsAvailable = true;
            }

            // Bonuses add directly; for example, WorkTime 5 with a sold Time 2 upgrade becomes 7.
            // Every call adds them again, so it must run only once per level object.
            foreach (TeleportTowerUpgrade upgrade in Upgrades)
            {
                if (ProgressManager.GetUpgrade(upgrade.UpgradeName) == UpgradeStates.Sold)
                {
                    Damage += upgrade.Damage;
                    WorkTime += upgrade.Time;
                }
            }
        }
    }
}

public class TeleportTowerController : TowerBaseController
{
    public TeleportDronLevelInfo[] Levels;

    private CircleCollider2D _collider;
    private float _workTime;

    public float CurrentWorkTime
    {
        get { return Levels[CurrentLevel].WorkTime; }
    }

    public override TowerLevelController CurrentBody
    {
        get { return Levels[CurrentLevel].Body; }
    }

    public float CurrentDamage
    {
        get { return Levels[CurrentLevel].Damage; }
    }

    public override float Range
    {
        get { return _collider.radius; }
    }

    [HideInInspector]
    public override int? NextLevelPrice
    {
        get { return 0; }
    }

    [HideInInspector]
    public override int CurrentLevelPrice
    {
        get { return 0; }
    }

    [HideInInspector]
    public override int SellPrice
    {
        get { return 0; }
    }

    [HideInInspector]
    public override string LevelName
    {
        get { return Levels[CurrentLevel].Name; }
    }

    public override string DronName
    {
        get { return Name; }
    }

    [HideInInspector]
    public override int InstallPrice
    {
        get
        {
            return 0; 
        }
    }

    /// <summary>
    /// Applies upgrades before TurnOn, so the first countdown already uses the upgraded WorkTime.
    /// </summary>
    void Awake()
    {
        _collider = GetComponent<CircleCollider2D>();
        foreach (TeleportDronLevelInfo level in Levels)
        {
            level.ApplyUpgrades();
        }
        TurnOn();
    }

    void Update()
    {
        _workTime += Time.deltaTime;
        // Compares against the current level's WorkTime each frame, so a level change applies to
        // the countdown already running.
        if (_workTime >= CurrentWorkTime)
        {
            TurnOff();
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        TriggerReaction(other);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        TriggerReaction(other);
    }

    void OnValidate()
    {
        _collider = GetComponent<CircleCollider2D>();
    }


    public override void LevelUp()
    {
    }

    public override void Sell()
    {
        // SellPrice is 0, so selling gives back nothing.
        GameProcessManager.AddMoney(SellPrice);
        DespawmTower();
    }

    private void TriggerReaction(Collider2D other)
    {
        EnemyBaseController enemy = other.gameObject.GetComponent<EnemyBaseController>();
        // The IsTeleporting check stops OnTriggerStay2D from calling Teleport again on each frame
        // while the enemy is still present.
        if (enemy != null && !enemy.IsTeleporting)
        {
            enemy.Teleport();
        }
    }

    public void TurnOn()
    {
        _workTime = 0;
    }

    public void TurnOff()
    {
        DespawmTower();
    }

    public override void Respawn()
    {
        TurnOn();
    }
}

namespace Magenta
{
    [Serializable]
    public class TeleportTowerUpgrade
    {
        public string UpgradeName;
        public float Time;
        public float Damage;
    }
}
