/*
 * Effects of one upgrade. Damage, Firerate and Range are fractions of the current stat, while
 * Penetration and Splash are added directly.
 */
using UnityEngine;

namespace Magenta
{
    [System.Serializable]
    public class GunsTurretUpgrade
    {
        public string UpgradeName;
        public float Damage;
        public float Firerate;
        public float Range;
        public int Penetration;
        public float Splash;
    }
}
