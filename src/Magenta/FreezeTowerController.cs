/*
 * A slowing tower whose per-level stats come from FreezeDronLevelInfo entries, adjusted once in
 * Awake by purchased upgrades. Its circle trigger is resized every frame to the current level's
 * range. Each live enemy that enters or stays is added to a set, slowed by the current frost
 * factor, and watched for death. Leaving, selling and levelling up call SpeedUp with the factor
 * that was applied, while death just drops the enemy from the set.
 */
using System.Collections.Generic;
using System.Linq;
using Magenta;
using UnityEngine;

namespace Magenta {

	[System.Serializable]
	public class FreezeDronLevelInfo {

		[HideInInspector]
		public bool IsAvailable;

		public string UpgradeName;
		public string Name;
		public int BuyPrice;
		public int SellPrice;
		public float FrostFactor;
		public float Range;
		public FreezeTowerUpgrade[] Upgrades;
		public TowerLevelController Body;

		/// <summary>
		/// A level becomes available only when its own upgrade is sold and allowed in this game.
		/// Each sold upgrade then scales the values: FrostFactor 0.5 with a 0.2 upgrade becomes 0.5
		/// - 0.1 = 0.4, and Range 3 with 0.1 becomes 3.3. Every call compounds again, and Awake
		/// calls it once per level.
		/// </summary>
		public void ApplyUpgrades() {
			if (ProgressManager.GetUpgrade (UpgradeName) == UpgradeStates.Sold &&
				GameProcessManager.AllowedUpgrades.Contains (UpgradeName)) {
				IsAvailable = true;
			}
			foreach (var upgrade in Upgrades) {
				if (ProgressManager.GetUpgrade (upgrade.UpgradeName) == UpgradeStates.Sold) {
					FrostFactor -= upgrade.FrostFactor * FrostFactor;

					Range += upgrade.Range * Range;
				}
			}
		}
	}

	[System.Serializable]
	public class FreezeTowerUpgrade {

		public string UpgradeName;
		public float FrostFactor;
		public float Range;

	}
}

public class FreezeTowerController : TowerBaseController {

	public FreezeDronLevelInfo[] Levels;

    [HideInInspector]
    public float CurrentRange {
        get { return Levels [CurrentLevel].Range; }
    }

    [HideInInspector]
    public float CurrentFrostFactor {
		get { return Levels[CurrentLevel].FrostFactor; }
    }

	[HideInInspector]
	public override int? NextLevelPrice {
		// Null at the last level, -1 when the next level exists but is unavailable, otherwise that
		// level's buy price.
		get {
			if (Levels.Length > CurrentLevel + 1) {
				if (Levels [CurrentLevel + 1].IsAvailable == false) {
					return -1;
				}
				return Levels[CurrentLevel + 1].BuyPrice;
			}
			return null;
		}
	}

	[HideInInspector]
	public override int CurrentLevelPrice {
		get { return Levels[CurrentLevel].BuyPrice; }
	}

	[HideInInspector]
	public override TowerLevelController CurrentBody {
		get{ return Levels [CurrentLevel].Body; }
	}

	public override float Range {
		get { return Levels [CurrentLevel].Range; }
	}

	[HideInInspector]
	public override int SellPrice {
		get { return Levels [CurrentLevel].SellPrice; }
	}

	[HideInInspector]
	public override string LevelName {
		get { return Levels [CurrentLevel].Name; }
	}

	public override string DronName {
        get { return Name; }
    }

	[HideInInspector]
	public override int InstallPrice {
		// -1 means the first level's upgrade is unsold or not allowed in this game; this reads
		// ProgressManager directly rather than IsAvailable.
		get {
			if (ProgressManager.GetUpgrade (Levels[0].UpgradeName) != UpgradeStates.Sold ||
				GameProcessManager.AllowedUpgrades.Contains (Levels [0].UpgradeName) == false) {
				return -1;
			}
			return Levels [0].BuyPrice;
		}
	}

    private HashSet<EnemyBaseController> enemies = new HashSet<EnemyBaseController> ();
    private CircleCollider2D _collider;
	private Animator _animator;

	/// <summary>
	/// Puts the tower back to level 0 with no tracked enemies and shows the level 0 body.
	/// </summary>
	public override void Respawn() {
		CurrentLevel = 0;
		enemies.Clear ();
		ActivateCurrentBody ();
	}

    public override void LevelUp()
    {
        // Tracked enemies are sped up by the old factor before the level changes and slowed by the
        // new one after, so the slowdown follows the level instead of stacking; at the last level
        // nothing happens and nothing is charged.
        if (CurrentLevel + 1 < Levels.Length)
        {
            foreach (var enemy in enemies)
            {
                enemy.SpeedUp(CurrentFrostFactor);
            }
            CurrentLevel++;
            foreach (var enemy in enemies)
            {
                enemy.SlowDown(CurrentFrostFactor);
            }
            ActivateCurrentBody();
            // CurrentLevel has already advanced, so this charges the new level's BuyPrice.
            GameProcessManager.SpendMoney(CurrentLevelPrice);
        }
    }

	public void ActivateCurrentBody() {
		// Every body is hidden first, so only the current level's one stays active.
		foreach (var info in Levels) {
			info.Body.gameObject.SetActive (false);
		}
		CurrentBody.gameObject.SetActive (true);
	}

    public override void Sell()
    {
        // Each tracked enemy loses this tower's slowdown and its death handler before the set is
        // cleared.
        GameProcessManager.AddMoney(SellPrice);
        foreach (var enemy in enemies)
        {
            enemy.SpeedUp(CurrentFrostFactor);
            enemy.OnDie -= OnEnemyDie;
        }
        enemies.Clear();
	    DespawmTower();
    }

    private void Awake()
    {
        _collider = GetComponent<CircleCollider2D>();
		// Upgrades must be applied before the radius is read, since they change Range.
		foreach (var info in Levels) {
			info.ApplyUpgrades ();
		}
        _collider.radius = CurrentRange;
    }

	private void Update() {
		// Keeps the trigger in step after LevelUp changes CurrentLevel.
		_collider.radius = CurrentRange;
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        OnTriggerReaction(other);
    }

    /// <summary>
    /// Stay events repeat the check, so an enemy inside the trigger is picked up once it is alive
    /// or after the set was cleared, and the set keeps it from being slowed twice.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        OnTriggerReaction(other);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Undoes this tower's slowdown and stops listening for the enemy's death.
        var controller = other.gameObject.GetComponent<EnemyBaseController>();
        if (controller != null)
        {
            controller.SpeedUp(CurrentFrostFactor);
            controller.OnDie -= OnEnemyDie;
            enemies.Remove(controller);
        }
    }

    void OnValidate()
    {
        _collider = GetComponent<CircleCollider2D>();
        _collider.radius = CurrentRange;
    }

    private void OnTriggerReaction(Collider2D other)
    {
        var controller = other.gameObject.GetComponent<EnemyBaseController>();
        if (controller != null && controller.IsAlive && !enemies.Contains(controller))
        {
            enemies.Add(controller);
            controller.SlowDown(CurrentFrostFactor);
            controller.OnDie += OnEnemyDie;
        }
    }

    /// <summary>
    /// A dying enemy is only removed from the set; no SpeedUp is called for it.
    /// </summary>
    private void OnEnemyDie(EnemyBaseController enemy)
    {
        enemy.OnDie -= OnEnemyDie;
        enemies.Remove(enemy);
    }
}
