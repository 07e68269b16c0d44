/*
 * In Awake, clears PrefabManager's enemy table and registers each listed prefab by type, so it is
 * filled before any Start spawns enemies. A repeated type keeps the last prefab.
 */
using UnityEngine;
using System.Collections.Generic;

using Magenta;

public class PrefabInitializer : MonoBehaviour
{
    public List<EnemyPrefabContainer> Prefabs = new List<EnemyPrefabContainer>();

    private void Awake()
    {
        PrefabManager.ClearEnemies();

        foreach (var container in Prefabs)
        {
            PrefabManager.AddEnemy(container.Type, container.Prefab);
        }
    }
}
