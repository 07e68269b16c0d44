using System;
using System.Collections.Generic;
using UnityEngine;

namespace Magenta
{
    /// <summary>
    /// Enemies of one type that a wave sends along one path: the first Delay seconds after the
    /// wave's start, then one every Interval seconds.
    /// </summary>
    [Serializable]
    public class EnemyGroup
    {
        public EnemyType Type;
        public int Count;
        public float Delay;
        public float Interval;
        public PathController Path;

        private int _spawned;
        private EnemyWave _wave;
        private List<EnemyBaseController> _enemies = new List<EnemyBaseController>();

        /// <summary>
        /// True once every enemy was spawned and has died or reached the base.
        /// </summary>
        public bool IsOver
        {
            get { return _spawned >= Count && _enemies.Count == 0; }
        }

        public void Init(EnemyWave wave)
        {
            _wave = wave;
            _spawned = 0;
            _enemies.Clear();
        }

        /// <summary>
        /// Spawns every enemy due by waveTime; each starts as far along as its spawn time lies
        /// before waveTime.
        /// </summary>
        public void Process(float waveTime)
        {
            while (_spawned < Count && Delay + _spawned * Interval <= waveTime)
            {
                float startTime = waveTime - (Delay + _spawned * Interval);
                _spawned++;
                EnemyBaseController enemy = PrefabManager.CreateEnemy(Type, Path, startTime);
                enemy.OnDie += OnEnemyDie;
                _enemies.Add(enemy);
            }
        }

        public void ClearEvents()
        {
            foreach (EnemyBaseController enemy in _enemies)
            {
                enemy.OnDie -= OnEnemyDie;
            }
            _enemies.Clear();
        }

        private void OnEnemyDie(EnemyBaseController enemy)
        {
            enemy.OnDie -= OnEnemyDie;
            _enemies.Remove(enemy);
            _wave.CheckFinish();
        }
    }
}
