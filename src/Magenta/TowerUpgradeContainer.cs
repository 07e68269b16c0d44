/*
 * Serializable pair of an upgrade number and an upgrade name.
 */
using UnityEngine;

namespace Magenta
{
    [System.Serializable]
    public class TowerUpgradeContainer
    {
        public int UpgradeNumber;
        public string UpgradeName;
    }
}
