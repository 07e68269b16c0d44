using System;
using UnityEngine;

namespace Magenta
{
    /// <summary>
    /// Pairs an enemy type with its prefab for PrefabInitializer.
    /// </summary>
    [Serializable]
    public class EnemyPrefabContainer
    {
        public EnemyType Type;
        public GameObject Prefab;
    }
}
