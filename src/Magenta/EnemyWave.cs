using System;
using System.Collections.Generic;
using UnityEngine;

namespace Magenta
{
    /// <summary>
    /// One wave of enemy groups, run in scaled time by ScenarioController. OnFinish is raised once,
    /// when every group is over.
    /// </summary>
    [Serializable]
    public class EnemyWave
    {
        public delegate void WaveFinishHandler();

        public event WaveFinishHandler OnFinish;

        /// <summary>
        /// Seconds between the end of the previous wave (or the scenario's start) and this wave.
        /// </summary>
        public float DeltaTimeSinceLastWave;
        public List<EnemyGroup> Groups = new List<EnemyGroup>();

        private float _time;
        private bool _isOver;

        public bool IsOver
        {
            get { return _isOver; }
        }

        public void Init()
        {
            _time = 0;
            _isOver = false;
            foreach (EnemyGroup group in Groups)
            {
                group.Init(this);
            }
        }

        public void Process()
        {
            _time += Time.deltaTime;
            foreach (EnemyGroup group in Groups)
            {
                group.Process(_time);
            }
            CheckFinish();
        }

        public void CheckFinish()
        {
            if (_isOver)
            {
                return;
            }
            foreach (EnemyGroup group in Groups)
            {
                if (!group.IsOver)
                {
                    return;
                }
            }
            _isOver = true;
            if (OnFinish != null)
            {
                OnFinish();
            }
        }

        public void ClearGroupsEvents()
        {
            foreach (EnemyGroup group in Groups)
            {
                group.ClearEvents();
            }
        }
    }
}
