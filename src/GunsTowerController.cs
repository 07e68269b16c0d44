/*
 * Drives a gun turret that turns its active level body toward a target and fires on a fixed
 * period. Targets come from two sources. One is a tile passed to the static KillTile, which every
 * tower in ActiveTowers receives and keeps only if the tile is within its range. The other is the
 * set of enemies inside the range trigger, from which the alive one with the smallest
 * DistanceToBaseReal is chosen. ApplySettings copies the current level's stats into cached fields,
 * and Awake, Respawn and LevelUp call it after any change to CurrentLevel. Enemy events are
 * subscribed on entry and removed on exit, death, teleport or sale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SmartLocalization;
using PathologicalGames;
using Magenta;

public class GunsTowerController : TowerBaseController
{
    /// <summary>
    /// Shared by all towers. KillTile sets it, and TryLocateCurrentTile reads it so that a tower
    /// respawned or upgraded later picks up the current selection. ResetStaticFields clears it.
    /// </summary>
    public static TileController LastTileToKill;

    private GameObject _towerBody;
    private GunTowerLevelContoller _towerLevelContoller;
    public TileController CurrentTileToKill;
    public EnemyBaseController CurrentEnemy;

    public GunsTurretLevelInfo[] Levels;

    private CircleCollider2D _rangeCollider;
    private float _timeSinceLastShot;
    private Animator _animator;
    private float _shotPeriod;
    private float _damage;
    private float _range;
    private bool _isAiming;
    /// <summary>
    /// Enemies inside the range trigger, each with OnDie and OnTeleport wired to OnEnemyDie.
    /// ProcessCollision's Contains check stops OnTriggerStay2D from adding the same enemy twice.
    /// </summary>
    private List<EnemyBaseController> _enemies = new List<EnemyBaseController>();
    private float _lastShotPeriod;
    private int _penetrationCount;
    private float _splashDamage;

    /// <summary>
    /// Respawn adds the tower and Sell removes it. KillTile and AbortKilling broadcast to every
    /// member.
    /// </summary>
    public static HashSet<GunsTowerController> ActiveTowers = new HashSet<GunsTowerController>();

    [HideInInspector]
    public float Firerate
    {
        get { return Levels[CurrentLevel].Firerate; }
    }

    [HideInInspector]
    public float Damage
    {
        get { return Levels[CurrentLevel].Damage; }
    }

    [HideInInspector]
    public override float Range
    {
        get { return Levels[CurrentLevel].Range; }
    }

    [HideInInspector]
    public override int? NextLevelPrice
    {
        get
        {
            // Returns null at the last level, -1 when a next level exists but is not available,
            // and otherwise the next level's BuyPrice. For example, with 3 levels and CurrentLevel
            // 2, the test 3 > 3 fails and the result is null.
            if (Levels.Length > CurrentLevel + 1)
            {
                if (!Levels[CurrentLevel + 1].IsAvailable)
                {
                    return -1;
                }
                return Levels[CurrentLevel + 1].BuyPrice;
            }
            return null;
        }
    }

    [HideInInspector]
    public override int CurrentLevelPrice
    {
        get { return Levels[CurrentLevel].BuyPrice; }
    }

    [HideInInspector]
    public override int SellPrice
    {
        get { return Levels[CurrentLevel].SellPrice; }
    }

    [HideInInspector]
    public override string LevelName
    {
        get { return Levels[CurrentLevel].Name; }
    }

    public override string DronName
    {
        get { return this.Name; }
    }

    [HideInInspector]
    public override int InstallPrice
    {
        get
        {
            // The tower can be installed only when level 0's upgrade is Sold and also listed in
            // AllowedUpgrades. Otherwise -1 is returned.
            if (ProgressManager.GetUpgrade(Levels[0].UpgradeName) == UpgradeStates.Sold && GameProcessManager.AllowedUpgrades.Contains(Levels[0].UpgradeName))
            {
                return Levels[0].BuyPrice;
            }
            else
            {
                return -1;
            }
        }
    }

    [HideInInspector]
    public override TowerLevelController CurrentBody
    {
        get { return Levels[CurrentLevel].Body; }
    }

    [HideInInspector]
    public int PenetrationCount
    {
        get { return Levels[CurrentLevel].PenetrationCount; }
    }

    [HideInInspector]
    public float SplashDamage
    {
        get { return Levels[CurrentLevel].SplashDamage; }
    }

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _rangeCollider = GetComponent<CircleCollider2D>();
        _timeSinceLastShot = 0;
        // ApplyUpgrades runs on every level before ApplySettings reads the level values into the
        // cached fields.
        foreach (GunsTurretLevelInfo level in Levels)
        {
            level.ApplyUpgrades();
        }
        ApplySettings();
    }

    public static void ResetStaticFields()
    {
        LastTileToKill = null;
        ActiveTowers.Clear();
    }

    public override void Respawn()
    {
        ActiveTowers.Add(this);
        CurrentTileToKill = null;
        // CurrentLevel is reset before TryLocateCurrentTile, so the range check there uses level
        // 0's Range.
        CurrentLevel = 0;
        TryLocateCurrentTile();
        foreach (GunsTurretLevelInfo level in Levels)
        {
            // Only the level 0 body is left active.
            level.Body.gameObject.SetActive(level == Levels[0]);
        }
        _enemies.Clear();
        _isAiming = false;
        _timeSinceLastShot = 0f;
        _lastShotPeriod = 0f;
        CurrentEnemy = null;
        // Rebinds _towerBody and the cached stats to level 0.
        ApplySettings();
    }

    void FixedUpdate()
    {
        if (GameProcessManager.State != GameStates.PLAY)
            return;

        // Dropping a destroyed tile lets enemy targeting take over on the same step.
        if (CurrentTileToKill != null && !CurrentTileToKill.IsAlive)
        {
            CurrentTileToKill = null;
        }

        // A selected tile takes priority over any enemy.
        if (CurrentTileToKill != null || (CurrentEnemy != null && CurrentEnemy.IsAlive))
        {
            Vector2 direction;
            if (CurrentTileToKill != null)
            {
                direction = (CurrentTileToKill.transform.position - transform.position);
            }
            else
            {
                direction = (CurrentEnemy.transform.position - transform.position);
            }
            Quaternion targetRotation = Quaternion.FromToRotation(Vector2.up, direction);
            // Turns at most 360 degrees per second. Inside FixedUpdate, Unity's Time.deltaTime is
            // the fixed step.
            float newAngle = Mathf.MoveTowardsAngle(_towerBody.transform.rotation.eulerAngles.z, targetRotation.eulerAngles.z, Time.deltaTime * 360.0f);
            Quaternion newQuaternion = Quaternion.Euler(0, 0, newAngle);
            // Shots are held while more than 2 degrees of turning remain.
            _isAiming = Math.Abs(Mathf.DeltaAngle(newQuaternion.eulerAngles.z, targetRotation.eulerAngles.z)) > 2f;
            // Caps the accumulated time at one period while a target is tracked. Without this,
            // time built up with no target would carry past the next shot.
            if (_timeSinceLastShot >= _shotPeriod)
            {
                _timeSinceLastShot = _shotPeriod;
            }
            _towerBody.transform.rotation = newQuaternion;

            if (_timeSinceLastShot >= _shotPeriod && !_isAiming)
            {
                // Removes whole periods. Because of the cap, the time equals the period here, so
                // the remainder is 0; for example, period 0.5 and time 0.5 gives 0.5 - 1*0.5 = 0.
                _timeSinceLastShot = _timeSinceLastShot - (int)(_timeSinceLastShot / _shotPeriod) * _shotPeriod;

                if (CurrentTileToKill != null)
                {
                    _towerLevelContoller.Shot(_damage, _splashDamage, _penetrationCount, CurrentTileToKill, _towerBody.transform.rotation);
                }
                else
                {
                    _towerLevelContoller.Shot(_damage, _splashDamage, _penetrationCount, CurrentEnemy, _towerBody.transform.rotation);
                }
            }
        }

        // Counts up even with no target, so a newly acquired target is fired on as soon as aim is
        // within 2 degrees.
        _timeSinceLastShot += Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        ProcessCollision(other);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        ProcessCollision(other);
    }

    private void ProcessCollision(Collider2D other)
    {
        EnemyBaseController enemy = other.gameObject.GetComponent<EnemyBaseController>();
        // Only alive enemies not already tracked are added.
        if (enemy != null && enemy.IsAlive && !_enemies.Contains(enemy))
        {
            _enemies.Add(enemy);
            // A new enemy replaces the target only when there is none, so an entering enemy does
            // not steal an existing lock.
            if (CurrentEnemy == null)
            {
                CurrentEnemy = GetAliveEnemy();
            }
            // Teleporting is handled exactly like death: the enemy is dropped from tracking.
            enemy.OnDie += OnEnemyDie;
            enemy.OnTeleport += OnEnemyDie;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        EnemyBaseController enemy = other.gameObject.GetComponent<EnemyBaseController>();
        if (enemy != null)
        {
            _enemies.Remove(enemy);

            enemy.OnDie -= OnEnemyDie;
            enemy.OnTeleport -= OnEnemyDie;
            // Re-picks on every exit, so the target may switch to a closer-to-base enemy even if
            // the one leaving was not current.
            CurrentEnemy = GetAliveEnemy();
        }
    }

    /// <summary>
    /// Linear scan over _enemies for the alive enemy with the smallest DistanceToBaseReal. The
    /// strict &gt; keeps the earlier-added enemy on ties. Returns null when the list is empty or no
    /// enemy is alive.
    /// </summary>
    EnemyBaseController GetAliveEnemy()
    {
        EnemyBaseController destination = null;
        foreach (EnemyBaseController enemy in _enemies)
        {
            if (enemy.IsAlive)
            {
                if (destination == null)
                {
                    destination = enemy;
                }
                else
                {
                    if (destination.DistanceToBaseReal > enemy.DistanceToBaseReal)
                    {
                        destination = enemy;
                    }
                }
            }
        }
        return destination;
    }

    void OnEnemyDie(EnemyBaseController enemy)
    {
        _enemies.Remove(enemy);
        enemy.OnDie -= OnEnemyDie;
        enemy.OnTeleport -= OnEnemyDie;
        if (enemy == CurrentEnemy)
        {
            CurrentEnemy = GetAliveEnemy();
        }
    }

    public override void LevelUp()
    {
        // Does nothing at the last level.
        if (CurrentLevel + 1 < Levels.Length)
        {
            CurrentLevel++;

            foreach (GunsTurretLevelInfo level in Levels)
            {
                level.Body.gameObject.SetActive(false);
            }

            // Hides every body and then shows only the new level's body.
            CurrentBody.gameObject.SetActive(true);

            ApplySettings();
            // Re-checks the selected tile against the new level's range.
            TryLocateCurrentTile();
            // Charged after the increment, so the price is the new level's BuyPrice, which
            // NextLevelPrice showed beforehand.
            GameProcessManager.SpendMoney(CurrentLevelPrice);
        }
    }

    /// <summary>
    /// With keepRotation, the old body's angle is copied onto the new body, so an upgrade does not
    /// snap the turret back to 0 degrees.
    /// </summary>
    public void ApplySettings(bool keepRotation = true)
    {
        Quaternion rotation = Quaternion.Euler(0, 0, 0);
        if (keepRotation && _towerBody != null)
        {
            rotation = _towerBody.transform.rotation;
        }

        _towerLevelContoller = Levels[CurrentLevel].Body as GunTowerLevelContoller;
        if (_towerLevelContoller != null)
        {
            _towerBody = _towerLevelContoller.Tower;
            _towerBody.transform.rotation = rotation;
        }
        // Firerate is shots per minute; for example, 120 gives a period of 0.5 seconds. A Firerate
        // of 0 gives an infinite float period, so the tower never fires.
        _shotPeriod = 60 / Firerate;
        _damage = Damage;
        _range = Range;
        _rangeCollider.radius = _range;
        _penetrationCount = PenetrationCount;
        // SplashDamage is a fraction of damage; for example, damage 10 with SplashDamage 0.3 gives
        // 3.
        _splashDamage = _damage * SplashDamage;
        _rangeCollider.radius = _range;
    }

    public override void Sell()
    {
        GameProcessManager.AddMoney(SellPrice);
        _animator.SetTrigger("Sell");
        // Leaving ActiveTowers stops later tile broadcasts from reaching this tower.
        ActiveTowers.Remove(this);
        DespawmTower();

        foreach (EnemyBaseController enemy in _enemies)
        {
            enemy.OnDie -= OnEnemyDie;
            enemy.OnTeleport -= OnEnemyDie;
        }
        _enemies.Clear();
    }

    public static void KillTile(TileController tileController)
    {
        // Deselects the previous tile only when a different tile is chosen.
        if (LastTileToKill != null && LastTileToKill != tileController)
        {
            LastTileToKill.IsSelected = false;
        }

        LastTileToKill = tileController;

        GameUIController.ShowKillTileSelector(LastTileToKill);

        foreach (GunsTowerController tower in ActiveTowers)
        {
            // Each tower decides for itself whether the tile is in range.
            tower.SetAimTile(tileController);
        }
    }

    public static void AbortKilling()
    {
        // LastTileToKill is left set. TryLocateCurrentTile relies on the tile's IsSelected and
        // IsAlive to decide whether it still applies.
        GameUIController.HideKillTileSelector();

        foreach (GunsTowerController tower in ActiveTowers)
        {
            tower.AbortKillingTile();
        }
    }

    void AbortKillingTile()
    {
        CurrentTileToKill = null;
    }

    private void SetAimTile(TileController tileController)
    {
        // Subtracts the 0.64 tile radius so a tile counts as in range once its edge is. For
        // example, distance 3.5 with Range 3 gives 2.86, which is within range.
        float distance = Vector2.Distance(tileController.transform.position, transform.position) - 0.64f;//tile radius
        if (distance <= Range)
        {
            CurrentTileToKill = tileController;
        }
        else
        {
            // An out-of-range tile also clears any tile target the tower already had.
            CurrentTileToKill = null;
        }
    }

    void TryLocateCurrentTile()
    {
        // Aims only at a tile that is still selected and alive.
        if (LastTileToKill != null && LastTileToKill.IsSelected && LastTileToKill.IsAlive)
        {
            SetAimTile(LastTileToKill);
        }
    }
}
