/*
 * Maps enemy types to prefabs and spawns enemies from the "Enemies" pool. CreateEnemy spawns the
 * prefab's transform at the path's start point and reaches the controller through EnemyContainer.
 * It then sets the path, sets both distance-to-base values to the path length, and calls Respawn
 * before SetStartOrientationAndPosition with the same start time.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

namespace Magenta
{
    public static class PrefabManager
    {
        public static Dictionary<EnemyType, GameObject> Enemies = new Dictionary<EnemyType, GameObject>();

        public static void AddEnemy(EnemyType type, GameObject prefab)
        {
            // Registering a type again replaces its earlier prefab instead of throwing.
            if (!Enemies.ContainsKey(type))
            {
                Enemies.Add(type, prefab);
            }
            else
            {
                Enemies[type] = prefab;
            }
        }

        public static EnemyBaseController CreateEnemy(EnemyType type, PathController path, float startTime)
        {
            // An unregistered type throws from the dictionary indexer before anything is spawned.
            var enemy = PoolManager.Pools["Enemies"].Spawn(Enemies[type].transform, path.GetStartPoint().Point, Quaternion.identity);

            var controller = enemy.GetComponent<EnemyContainer>().EnemyBaseController;
            controller.SetPath(path.Positions);
            controller.DistanceToBaseNominal = path.Length;
            controller.DistanceToBaseReal = path.Length;
            controller.Respawn(startTime);
            controller.SetStartOrientationAndPosition(startTime);

            return controller;
        }

        public static void ClearEnemies()
        {
            Enemies.Clear();
        }
    }
}
