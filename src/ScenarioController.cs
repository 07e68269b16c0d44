/*
 * Runs enemy waves in order. A wave starts once the previous one is over and its
 * DeltaTimeSinceLastWave has passed, then has Process called every frame until it is over. Each
 * wave's OnFinish increments a counter. When lives reach zero or every wave has finished, Lose or
 * Win is invoked 3 seconds later, and _isFinished ensures that happens only once. Static members
 * expose the active instance's finished count and a running enemy index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Magenta;
using SmartLocalization;

public class ScenarioController : MonoBehaviour
{
    /// <summary>
    /// Set in Start. FinishedWaves reads through it, so FinishedWaves fails if called before any
    /// Start has run.
    /// </summary>
    private static ScenarioController _currentScenarioController;
    public static int CurrentLayerIndex = 0;

    public List<EnemyWave> Waves = new List<EnemyWave>();
    private int _index = -1;
    public NewWaveTextController WaveTextController;
    public Text WavesInfo;
    private static int _currentEnemy = 0;

    public static int FinishedWaves
    {
        get { return _currentScenarioController._finishedWaves; }
    }

    void Start()
    {
        _currentScenarioController = this;
        _currentEnemy = 0;
        CurrentLayerIndex = 0;
        // Shows wave 1 before any wave has begun.
        WavesInfo.text = LanguageManager.Instance.GetTextValue("GAME_WAVES") + " 1" + "/" + Waves.Count;
        if (Waves.Count > 0)
        {
            _currentWave = null;
            if (Waves.Count > 0)
            {
                _nextWave = Waves[0];
            }
        }
        _finishedWaves = 0;
        foreach (EnemyWave wave in Waves)
        {
            wave.OnFinish += FinishWave;
            wave.Init();
        }
    }

    private EnemyWave _currentWave;
    private EnemyWave _nextWave;
    private float _sinceLastWaveTime;
    private int _finishedWaves = 0;
    private bool _isFinished = false;
    void Update()
    {
        if (GameProcessManager.State != GameStates.PLAY)
            return;

        // An index of -1 means no wave has started yet. The short-circuit keeps _currentWave,
        // still null, from being read.
        if (_index == -1 || _currentWave.IsOver)
        {
            // The timer is reset when a wave starts and only counts while the current wave is
            // over, so the delay is measured from the previous wave's end, or from play start for
            // the first wave.
            if (_nextWave != null && _sinceLastWaveTime >= _nextWave.DeltaTimeSinceLastWave)
            {
                _index++;
                if (_index < Waves.Count)
                {
                    WaveTextController.Show(_index + 1);
                    WavesInfo.text = LanguageManager.Instance.GetTextValue("GAME_WAVES") + " " + (_index + 1) + "/" + Waves.Count; 
                    _currentWave = Waves[_index];
                    _sinceLastWaveTime = 0;
                }

                // After the last wave, _nextWave keeps pointing at it, so _index can climb past
                // Waves.Count. The check above stops it from being used as an index.
                if (_index < Waves.Count - 1)
                {
                    _nextWave = Waves[_index + 1];
                }
            }
            _sinceLastWaveTime += Time.deltaTime;
        }

        if (_currentWave != null && !_currentWave.IsOver)
        {
            _currentWave.Process();
        }

        // Lose is checked first. Both branches set _isFinished, so only one outcome is ever
        // invoked.
        if (GameProcessManager.Lifes <= 0 && !_isFinished)
        {
            Invoke("Lose", 3);
            _isFinished = true;
        }

        if (_finishedWaves >= Waves.Count && !_isFinished)
        {
            Invoke("Win", 3);
            _isFinished = true;
        }
    }

    public void Win()
    {
        GameProcessManager.WinGame();
    }

    public void Lose()
    {
        GameProcessManager.LoseGame();
    }

    /// <summary>
    /// Detaches from each wave so the waves do not call back into a destroyed controller.
    /// </summary>
    void OnDestroy()
    {
        foreach (EnemyWave wave in Waves)
        {
            wave.ClearGroupsEvents();
            wave.OnFinish -= FinishWave;
        }
    }

    private void FinishWave()
    {
        _finishedWaves++;
        Debug.Log(_finishedWaves);
    }

    /// <summary>
    /// Pre-increments, so the first call after Start returns 1.
    /// </summary>
    public static int GetCurrentIndex()
    {
        _currentEnemy++;
        return _currentEnemy;
    }
}
