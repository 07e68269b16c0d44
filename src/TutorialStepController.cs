/*
 * Drives one step of a tutorial chain by keeping a hand pointer over a target object each frame,
 * while tutorial events toggle the step between shown and hidden. _currentEventId starts as
 * ShowEventID. The first handled event shows the step, pauses the game and switches the expected
 * id to HideEventID. The next event hides the step, resumes play and advances TutorialController.
 * On hide, a linked NextStep can be shown at once or scheduled after a delay.
 */
using UnityEngine;

public class TutorialStepController : MonoBehaviour {

    private string _currentEventId;
    private RectTransform _handRect;
    private float _nextStepTimeTrigger;

    public string CurrentEventId { get { return this._currentEventId; } }
    public bool HandIsAnchoredToUI = false;
    public GameObject Hand;
    public GameObject HandPosition;
    public bool IsTiggeringNextStep = false;
    public TutorialStepController NextStep;
    public float NextStepDelta = 0;

    public string ShowEventID;
    public string HideEventID;

    private bool _isCompleted = false;

    void Awake() {
        _currentEventId = ShowEventID;
        if (Hand != null) this._handRect = Hand.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Which branch runs is decided by _currentEventId, which ShowStep moves on to HideEventID and
    /// HideStep clears.
    /// </summary>
    public void TutorialEventHandler(string eventID) {
        if (this._currentEventId.Equals(ShowEventID)) {
            ShowStep();
            return;
        }
        if (this._currentEventId.Equals(HideEventID)) {
            HideStep();
            TutorialController.GotoNextStep();  
            return;
        }
  
    }

    void Update() {
        PositionHand();
    }

    public void PositionHand() {
        if (Hand == null || HandPosition == null) return;

        Vector2 handPos = HandPosition.transform.position;
        if (HandIsAnchoredToUI) {
            handPos.y -= 30;
            Hand.transform.position = handPos;
        } else {
            // Example: a target at screen y 540 on a 1080-pixel-tall screen maps to 540 / 1080 *
            // 1536 = 768, then drops to 738.
            handPos = Camera.main.WorldToScreenPoint(handPos) / Screen.height * 1536f;
            handPos.y -= 30;
            this._handRect.anchoredPosition = handPos;
        }
    }

    public void ShowStep() {
        TutorialController.IsStepShowing = true;
        GameStateController.Pause();
        this.gameObject.SetActive(true);
        this._currentEventId = HideEventID;
        this.PositionHand();
        
    }

    public void HideStep() {
        TutorialController.IsStepShowing = false;
        GameStateController.Play();
        this.gameObject.SetActive(false);
        this._currentEventId = null;
        this._isCompleted = true;
        if (this.IsTiggeringNextStep && this.NextStep != null) {
            // Delays up to 0.01 s count as immediate, so NextStep is shown within this same call
            // and bypasses the scheduler.
            if (this.NextStepDelta <= 0.01f) {
                this.NextStep.ShowStep();
            } else {
                TutorialController.SheduleStep(this.NextStep, this.NextStepDelta);
            }
        }
    }

    public void Disable() {
        this.gameObject.SetActive(false);
    }
}
