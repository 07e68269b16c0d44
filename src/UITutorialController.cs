/*
 * Pages through a horizontally scrolled tutorial, one page per group controller. Start computes
 * the scroll distance per page, disables user scrolling and hides the panel. Update then eases the
 * scroll position toward the current page. NextStep and PrevStep move the index within bounds,
 * reset every group's animator and update which arrows show. Show reopens the panel with group
 * animations frozen until StartAnimations resumes them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorialController : MonoBehaviour
{
    private int _currentIndex = 0;
    private float _delta;
    private float _start;

    public GameStateController StateController;
    public Animator TutorialAnimator;
    public Button PrevButton;
    public Button NextButton;
    public Button FinishButton;
    public ScrollRect TutorialScrollRect;
    public UITutorialGroupController[] TutorialGroupControllers;

    void Start()
    {
        // Example: with 5 groups the pages are 0.25 apart, so page index 2 sits at 0.5.
        _delta = 1f/(TutorialGroupControllers.Length - 1);
        UpdateButtons();
        TutorialScrollRect.horizontalNormalizedPosition = 0;
        TutorialScrollRect.enabled = false;
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        TutorialAnimator.SetTrigger("Show");

        foreach (var tutorialGroupController in TutorialGroupControllers)
        {
            tutorialGroupController.StopAnimations();
        }
    }

    void Update()
    {
        // The position moves at most 0.01 per frame, so crossing one 0.25 page takes 25 frames.
        TutorialScrollRect.horizontalNormalizedPosition = Mathf.MoveTowards(TutorialScrollRect.horizontalNormalizedPosition, _currentIndex*_delta, 0.01f);
    }

    private void UpdateButtons()
    {
        // Next is hidden on the last page and Prev on the first; FinishButton is not touched here.
        if (_currentIndex == TutorialGroupControllers.Length - 1)
        {
            NextButton.gameObject.SetActive(false);
        }
        else
        {
            NextButton.gameObject.SetActive(true);
        }

        if (_currentIndex == 0)
        {
            PrevButton.gameObject.SetActive(false);
        }
        else
        {
            PrevButton.gameObject.SetActive(true);
        }
    }

    public void StartAnimations()
    {
        foreach (var tutorialGroupController in TutorialGroupControllers)
        {
            tutorialGroupController.StartAnimations();
        }
    }

    public void NextStep()
    {
        if(_currentIndex < TutorialGroupControllers.Length - 1)
        {   
            _currentIndex++;
            foreach (var tutorialGroupController in TutorialGroupControllers)
            {
                tutorialGroupController.Reset();
            }
            UpdateButtons();
        }
    }

    public void PrevStep()
    {
        if (_currentIndex > 0)
        {
            _currentIndex--;

            foreach (var tutorialGroupController in TutorialGroupControllers)
            {
                tutorialGroupController.Reset();
            }
            UpdateButtons();
        }
    }

    public void Hide()
    {
        TutorialAnimator.SetTrigger("Hide");
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }
}
