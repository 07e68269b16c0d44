/*
 * Stats for one tower level, set in the inspector. ApplyUpgrades marks the level available only
 * when its own upgrade is sold and also listed in GameProcessManager.AllowedUpgrades. It then
 * folds in each sold upgrade: damage, fire rate and range grow by a fraction of their current
 * value, while penetration and splash are added as is.
 */
using UnityEngine;

namespace Magenta
{
    [System.Serializable]
    public class GunsTurretLevelInfo
    {
        [HideInInspector]
        public bool IsAvailable;

        public string UpgradeName;
        public string Name;
        public int BuyPrice;
        public int SellPrice;

        public float Firerate;
        public float Damage;
        public float Range;
        public float SplashDamage;

        public GunsTurretUpgrade[] Upgrades;
        public GunTowerLevelContoller Body;

        public int PenetrationCount = 1;

        public void ApplyUpgrades()
        {

            if ((ProgressManager.GetUpgrade(UpgradeName) == UpgradeStates.Sold) && (GameProcessManager.AllowedUpgrades.Contains(UpgradeName)))
            {
                IsAvailable = true;
            }

            foreach (var upgrade in Upgrades)
            {
                if (ProgressManager.GetUpgrade(upgrade.UpgradeName) == UpgradeStates.Sold)
                {
                    // Gains compound: a 0.2 damage upgrade turns 10 into 12, and a second 0.2
                    // turns that into 14.4. Calling ApplyUpgrades again applies every sold upgrade
                    // once more.
                    Damage += upgrade.Damage * Damage;
                    Firerate += upgrade.Firerate * Firerate;
                    Range += upgrade.Range * Range;
                    PenetrationCount += upgrade.Penetration;
                    SplashDamage += upgrade.Splash;
                }
            }
        }
    }
}
