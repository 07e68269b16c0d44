// Replacement of the PathologicalGames PoolManager library (not the real thing): a working pool.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// A pool placed in the scene: spawns instances of prefabs under itself and reuses despawned ones.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName;

        private readonly Dictionary<Transform, Transform> _prefabOf = new Dictionary<Transform, Transform>();

        private readonly List<Transform> _instances = new List<Transform>();

        public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
        {
            Transform instance = null;
            for (int i = 0; i < _instances.Count; i++)
            {
                Transform candidate = _instances[i];
                if (candidate != null && _prefabOf[candidate] == prefab && !candidate.gameObject.activeSelf)
                {
                    instance = candidate;
                    break;
                }
            }

            if (instance == null)
            {
                instance = Instantiate(prefab);
                instance.parent = transform;
                _instances.Add(instance);
                _prefabOf[instance] = prefab;
            }

            instance.position = position;
            instance.rotation = rotation;
            // PoolManager's pool sends a spawned instance an OnSpawned message. This stub only
            // moves and activates it.
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            // Unlike PoolManager, this stub only deactivates the instance and sends no OnDespawned
            // message.
            instance.gameObject.SetActive(false);
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(DespawnLater(instance, seconds));
        }

        private IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (instance != null)
            {
                Despawn(instance);
            }
        }

        private void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = name;
            }
            PoolManager.Pools[poolName] = this;
        }

        private void OnDestroy()
        {
            SpawnPool registered;
            if (PoolManager.Pools.TryGetValue(poolName, out registered) && registered == this)
            {
                PoolManager.Pools.Remove(poolName);
            }
        }
    }
}
