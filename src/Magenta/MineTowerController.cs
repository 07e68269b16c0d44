/*
 * Implements a one-shot mine. Awake scales range and damage by every sold upgrade and sizes the
 * trigger collider to match. Update counts time until Timer is reached, then Bang plays a sound,
 * spawns a pooled explosion carrying damage and range, and despawns the mine. Respawn restarts the
 * countdown. Its price and level overrides return zero or null, so the mine has no levels, cost or
 * refund.
 */
using System;
using UnityEngine;
using SmartLocalization;
using PathologicalGames;
using Magenta;

namespace Magenta
{
    [Serializable]
    public class MineDronLevelInfo
    {
        public string Name;
        public int BuyPrice;
        public int SellPrice;
        public float Damage;
        public float Range;
    }
}

public class MineTowerController : TowerBaseController
{
    public GameObject Explosion;

    public float range;
    public float damage;
    public float Timer;
    public string UpgradeName;
    public MineTowerUpgrade[] Upgrades;
    private float _currentTime;
    private CircleCollider2D _collider;
    public AudioClip ExplosionClip;

    void Awake()
    {
        _collider = GetComponent<CircleCollider2D>();

        foreach (MineTowerUpgrade upgrade in Upgrades)
        {
            if (ProgressManager.GetUpgrade(upgrade.UpgradeName) == UpgradeStates.Sold)
            {
                // Each bonus is a fraction of the current value, so bonuses compound. For example,
                // range 2 with two Range 0.25 upgrades becomes 2.5 and then 3.125.
                range += (range * upgrade.Range);
                damage += (damage * upgrade.Damage);
            }
        }
        _collider.radius = Range;
    }

    void Update()
    {
        // Tested before the increment, so the mine fires on the first frame at or after Timer
        // seconds.
        if (_currentTime >= Timer)
        {
            Bang();
        }

        _currentTime += Time.deltaTime;
    }

    /// <summary>
    /// Keeps the collider radius in the editor matching the range field.
    /// </summary>
    void OnValidate()
    {
        _collider = GetComponent<CircleCollider2D>();
        _collider.radius = Range;
    }

    [HideInInspector]
    public override int? NextLevelPrice
    {
        get { return null; }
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
        get { return null; }
    }

    public override string DronName
    {
        get { return this.Name; }
    }

    [HideInInspector]
    public override int InstallPrice
    {
        get { return 0; }
    }

    public override TowerLevelController CurrentBody 
    {
        get { return null; }
    }

    public override float Range
    {
        get { return this.range; }
    }

    private void Bang()
    {
        if (ExplosionClip != null)
        {
            AudioManager.GlobalAudioSource.PlayOneShot(ExplosionClip);
        }
        var explosion = PoolManager.Pools["Explosions"].Spawn(
                                Explosion.transform,
                                gameObject.transform.position,
                                gameObject.transform.rotation);

        BombExplosionController explosionController = explosion.GetComponent<BombExplosionController>();
        // Passes the upgraded damage and range to the spawned explosion.
        explosionController.SetSettings(damage, range);

        DespawmTower();
    }

    public override void LevelUp()
    {
    }

    public override void Sell()
    {
    }

    public override void Respawn()
    {
        _currentTime = 0;
    }
}

[Serializable]
public class MineTowerUpgrade
{
    /// <summary>
    /// Damage and Range are fractional bonuses that Awake applies when this upgrade is Sold.
    /// </summary>
    public string UpgradeName;
    public float Damage;
    public float Range;
}
