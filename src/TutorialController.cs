/*
 * Runs a linear tutorial whose step list and current step are published through static fields, so
 * other UI code can gate its actions by event id. Awake turns the whole object off when test mode,
 * a saved completion flag or a completed first level marks the tutorial as done; otherwise it
 * starts a color flash on the progress text. Update shows the first step after ShowTimeOut seconds
 * and shows any step queued by SheduleStep once its delay passes. GotoNextStep walks the list and,
 * past the last step, turns the tutorial off and saves completion.
 */
using System.Collections;
using System.Collections.Generic;
using Magenta;
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{
    /// <summary>
    /// While false, TryToInvokeEvent lets every event through and StartTutorialForce does nothing.
    /// </summary>
    public static bool IsActive = false;
    public static bool IsStepShowing;
    public List<TutorialStepController> eventsChain = new List<TutorialStepController>();

    public float ShowTimeOut = 2f;

    [SerializeField]
    private bool _testMode;

    [SerializeField]
    private Text _tutorialProgressText;

    [SerializeField]
    private Color _startProgressColor;
    [SerializeField]
    private Color _endProgressColor;

    private float _currentTimeOut;
    private bool _started;

    private TutorialStepController _sheduledStep;
    private float _sheduleDelta;
    private float _sheduleTime;

    /// <summary>
    /// These static copies, set in Awake, let the static methods reach the active instance; the
    /// most recent Awake wins.
    /// </summary>
    private static TutorialStepController CurrentStep;
    private static TutorialController CurrentTutorial;
    public static List<TutorialStepController> EventsChain;

    /// <summary>
    /// Returns true when the caller may proceed. While inactive, every event passes; while active,
    /// only the current step's expected id passes, and that step handles it first. Callers abandon
    /// their action on false.
    /// </summary>
    public static bool TryToInvokeEvent(string eventId)
    {
        if (!IsActive)
        {
            return true;
        }
        if (eventId.Equals(CurrentStep.CurrentEventId))
        {
            CurrentStep.TutorialEventHandler(eventId);
            return true;
        }

        return false;
    }

    void Awake()
    {
        IsActive = true;
        if (_testMode || PlayerPrefs.GetInt("TutorialCompleted", 0) == 1
            || ProgressManager.GetLevelState("Level_01") == LevelStates.Completed)
        {
            IsActive = false;
            gameObject.SetActive(false);
        }

        if (gameObject.activeSelf)
        {
            StartCoroutine(FlashTutuorial());
        }

        EventsChain = eventsChain;
        // This runs even after the object was just disabled, so eventsChain must hold at least one
        // step or the indexing throws.
        CurrentStep = eventsChain[0];
        CurrentTutorial = this;

    }

    /// <summary>
    /// Ping-pongs the text color about one real-time second each way, with a 0.2 s pause between.
    /// Unscaled time keeps it moving when Time.timeScale is 0.
    /// </summary>
    IEnumerator FlashTutuorial()
    {
        while (gameObject.activeSelf)
        {
            float lerpValue = 0;
            while (lerpValue < 1)
            {
                lerpValue += Time.unscaledDeltaTime;
                // The clamp makes the last frame land exactly on the target color.
                lerpValue = Mathf.Min(lerpValue, 1);
                _tutorialProgressText.color = Color.Lerp(_startProgressColor, _endProgressColor, lerpValue);
                yield return null;
            }
            yield return new WaitForSecondsRealtime(0.2f);
            lerpValue = 0;

            while (lerpValue < 1)
            {
                lerpValue += Time.unscaledDeltaTime;
                lerpValue = Mathf.Min(lerpValue, 1);
                _tutorialProgressText.color = Color.Lerp(_endProgressColor, _startProgressColor, lerpValue);
                yield return null;
            }
            yield return new WaitForSecondsRealtime(0.2f);

        }
    }

    void Update()
    {
        // A delay of 0.01 s or less leaves the queued step unshown.
        if (_sheduledStep != null && _sheduleDelta > 0.01f)
        {
            Debug.Log("Step is sheduled");
            // For example, a delta of 1.5 shows the step on the first frame where scaled time
            // accumulated since scheduling reaches 1.5.
            if (_sheduleTime >= _sheduleDelta)
            {
                Debug.Log("Show sheduled step");
                _sheduledStep.ShowStep();
                _sheduledStep = null;
            }
            _sheduleTime += Time.deltaTime;
        }

        if (_started)
        {
            return;
        }

        if (_currentTimeOut < ShowTimeOut)
        {
            _currentTimeOut += Time.deltaTime;
        }
        else
        {
            // The first step is shown once; after that, this part of Update is skipped.
            CurrentStep.ShowStep();
            _started = true;
        }
    }

    public static void StartTutorialForce(string eventId)
    {
        if (IsActive && eventId.Equals(CurrentStep.CurrentEventId))
        {
            CurrentStep.TutorialEventHandler(eventId);
        }

    }

    /// <summary>
    /// Replaces any step already queued and restarts its timer; CurrentTutorial must already be set
    /// by Awake.
    /// </summary>
    public static void SheduleStep(TutorialStepController nextStep, float delta)
    {
        Debug.Log("Sheduling");
        CurrentTutorial._sheduledStep = nextStep;
        CurrentTutorial._sheduleDelta = delta;
        CurrentTutorial._sheduleTime = 0;
    }

    /// <summary>
    /// Moves by list position. If the current step is missing or last, the tutorial ends and the
    /// PlayerPrefs flag that Awake checks is saved.
    /// </summary>
    public static void GotoNextStep()
    {
        var currentStepIndex = EventsChain.IndexOf(CurrentStep);
        if (currentStepIndex >= 0 && EventsChain.Count > currentStepIndex + 1)
        {
            CurrentStep = EventsChain[currentStepIndex + 1];
        }
        else
        {
            IsActive = false;
            CurrentTutorial.gameObject.SetActive(false);
            PlayerPrefs.SetInt("TutorialCompleted", 1);
        }

    }

    void OnDestroy()
    {
        IsActive = false;
    }

}
