/*
 * Drives the in-level HUD: pause, speed toggle, game menu, win and lose screens, and reset or
 * exit. The playing speed is kept in lastTimeScale, while Time.timeScale is 0 when paused, in the
 * menu, or after the game ends, and resuming restores lastTimeScale. The static Pause and Play act
 * on the most recently started instance. On a win it records completion, funds and a star score in
 * ProgressManager. Reset and exit first go through an interstitial ad, and the ads system calls
 * AdsComplete with the same tag to continue.
 */
using UnityEngine;
using Magenta;
using SmartLocalization;

using UnityEngine.UI;

using Soomla.Store;

public class GameStateController : MonoBehaviour, IAdsListener
{
    public GameObject GameMenuPanel;

    public UIEndGameScreenController WinGamePanel;
    public UIBackMaskController LoseGamePanel;

    /// <summary>
    /// Speed to return to on resume. It is captured in Start and again on each PauseForce,
    /// PauseGame pause and ChangeSpeed call.
    /// </summary>
    private float lastTimeScale;

    /// <summary>
    /// Original pause button colour, captured in Start. ForwardButton is also set back to this
    /// colour when the speed returns to 1.
    /// </summary>
    Color _buttonsColor;

    public Button PauseButton;
	public Button ForwardButton;

    public Color ActiveButtonsColor = Color.white;
    private Sprite _pauseButtonNormalSprite;

    /// <summary>
    /// Set on a win. ExitGame then asks for the interstitial without a timer.
    /// </summary>
    private bool _isWin;

    /// <summary>
    /// Set in Start. The static Pause and Play do nothing while it is null.
    /// </summary>
    private static GameStateController _currentStateController;

    public static void Pause()
    {
        if (_currentStateController != null)
        {
            _currentStateController.PauseForce();
        }
    }

    public static void Play()
    {
        if (_currentStateController != null)
        {
            _currentStateController.PlayForce();
        }
    }

    static bool _needToShowAds = true;
    
    void Start()
    {
        _currentStateController = this;

        // Captured before any state change, so both buttons can be returned to this colour later.
        _buttonsColor = PauseButton.image.color;

        // GameProcessManager.Reset drops these subscribers, so each new scene instance subscribes
        // again here. OnDestroy removes them.
        GameProcessManager.OnWinGame += OnWinGameHandler;
        GameProcessManager.OnLoseGame += OnLoseGameHandler;

        _pauseButtonNormalSprite = PauseButton.image.sprite;

        lastTimeScale = Time.timeScale;
    }

    private void OnLoseGameHandler()
    {
        Time.timeScale = 0;
        LoseGamePanel.Show();

		// The event id carries the level name, and the number of finished waves is sent as its
		// value.
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Levels:" + LevelManager.CurrentLevel + ":Lose:Wave", ScenarioController.FinishedWaves);
    }

    private void OnWinGameHandler()
    {
        Time.timeScale = 0;

        _isWin = true;

        ProgressManager.SetLevelState(LevelManager.CurrentLevel, LevelStates.Completed);

        // Stars are 1 for finishing, +1 with at least 5 lives, and +1 more with at least 10. For
        // example, 7 lives earns 2 stars, plus the completion and half-health rewards.
        var stars = 1;

        ProgressManager.AddFunds(GameProcessManager.LevelCompleteReward);

        if (GameProcessManager.Lifes >= 5)
        {
            ProgressManager.AddFunds(GameProcessManager.LevelHalfHealthReward);
            stars++;
        }

        if (GameProcessManager.Lifes >= 10)
        {
            ProgressManager.AddFunds(GameProcessManager.LevelFullHealthReward);
            stars++;
        }

        // The stored score is overwritten on every win, even when it is lower than an earlier one.
        ProgressManager.SetLevelScore(LevelManager.CurrentLevel, stars);

        WinGamePanel.Show(stars);

		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Levels:" + LevelManager.CurrentLevel + ":Win:Stars", stars);
    }

    /// <summary>
    /// Unconditional pause used by the static Pause, with no tutorial or state check. Calling it
    /// twice in a row stores 0 in lastTimeScale, and PlayForce would then restore 0.
    /// </summary>
    public void PauseForce()
    {
        GameProcessManager.State = GameStates.PAUSED;

        lastTimeScale = Time.timeScale;
        Time.timeScale = 0;

        PauseButton.image.color = ActiveButtonsColor;
    }

    public void PlayForce()
    {
        GameProcessManager.State = GameStates.PLAY;

        Time.timeScale = lastTimeScale;

        PauseButton.image.color = _buttonsColor;
    }

    /// <summary>
    /// Pause button handler that toggles between PLAY and PAUSED. It does nothing while a tutorial
    /// step is showing in an active tutorial.
    /// </summary>
    public void PauseGame()
    {
        if ((TutorialController.IsStepShowing) && (TutorialController.IsActive))
        {
            return;
        }

        if (GameProcessManager.State == GameStates.PLAY)
        {
            GameProcessManager.State = GameStates.PAUSED;

            lastTimeScale = Time.timeScale;
            Time.timeScale = 0;

            PauseButton.image.color = ActiveButtonsColor;
        }
        else
        {
            // Any state other than PLAY resumes here, GAMEOVER included.
            GameProcessManager.State = GameStates.PLAY;

            Time.timeScale = lastTimeScale;

            PauseButton.image.color = _buttonsColor;
        }
    }

    public void ShowGameMenu()
    {
        // Does not save lastTimeScale, so hiding the menu while playing restores the speed saved
        // before the last pause or speed change.
        Time.timeScale = 0;

        GameMenuPanel.GetComponent<UIBackMaskController>().Show();
    }

    public void HideGameMenu()
    {

        GameMenuPanel.GetComponent<UIBackMaskController>().Hide();

        // A paused game stays paused; its speed comes back on resume.
        if (GameProcessManager.State == GameStates.PLAY)
        {
            Time.timeScale = lastTimeScale;
        }
    }

    /// <summary>
    /// The level only reloads in ContinueReset, which runs either directly or from AdsComplete
    /// after the timed ad.
    /// </summary>
    public void ResetGame()
    {
        ShowInterstitial(true, "reset");
    }

    /// <summary>
    /// Normal speed is restored before the reload request. GameProcessManager.Reset runs after
    /// LevelManager.ResetLevel has asked for the load.
    /// </summary>
    private void ContinueReset()
    {
        Time.timeScale = 1;
        LevelManager.ResetLevel();
        GameProcessManager.Reset();

		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Levels:" + LevelManager.CurrentLevel + ":Reset:Wave", ScenarioController.FinishedWaves);
    }

    public void ExitGame()
    {
        // Reset happens before the ad, so the win and lose subscribers are already gone while the
        // ad shows.
        GameProcessManager.Reset();

        if (_isWin)
        {
            ShowInterstitial(false, "exit");
        }
        else
        {
            ShowInterstitial(true, "exit");
        }
    }

    /// <summary>
    /// With ads on, continuing is left to AdsComplete. With ads off, the matching continuation runs
    /// at once, and any tag other than "exit" counts as a reset.
    /// </summary>
    private void ShowInterstitial(bool isTimer, string tag)
    {
        if (ProgressManager.IsAds)
        {
            if (isTimer)
            {
                AdsInitializer.Instance.ShowIntesrtitialWithTimer(this, tag);
            }
            else
            {
                AdsInitializer.Instance.ShowIntesrtitial(this, tag);
            }
        }
        else
        {
            if (tag.Equals("exit"))
            {
                ContinueExit();
            }
            else
            {
                ContinueReset();
            }
        }
    }

    /// <summary>
    /// Called by the ads system with the tag given to ShowInterstitial. It uses the same tag
    /// dispatch as the no-ads path.
    /// </summary>
    public void AdsComplete(string tag)
    {
        if (tag.Equals("exit"))
        {
            ContinueExit();
        }
        else
        {
            ContinueReset();
        }
    }

    private void ContinueExit()
    {
        Time.timeScale = 1;
        LevelManager.LoadMap = true;

		// The event has to be sent before LoadMenuLevel, which sets CurrentLevel to "Main" and so
		// would replace the played level's name.
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Levels:" + LevelManager.CurrentLevel + ":Exit:Wave", ScenarioController.FinishedWaves);

        LevelManager.LoadMenuLevel("Main");
    }

    /// <summary>
    /// Toggles between 1x and 2x based on lastTimeScale rather than Time.timeScale, so it also
    /// works while paused. The new speed is always stored but is applied only in PLAY.
    /// </summary>
    public void ChangeSpeed()
    {
        float newScale;

        // Compares with a tolerance: a saved 1 becomes 2, and any other saved speed, such as 2 or
        // 0.5, becomes 1.
        if (System.Math.Abs(lastTimeScale - 1) < 0.01f)
        {
            newScale = 2;
			ForwardButton.image.color = ActiveButtonsColor;
        }
        else
        {
            newScale = 1;
			ForwardButton.image.color = _buttonsColor;
        }

        if (GameProcessManager.State == GameStates.PLAY)
        {
            Time.timeScale = newScale;
        }

        lastTimeScale = newScale;
    }

    /// <summary>
    /// Unsubscribes the handlers so that GameProcessManager does not keep calling this destroyed
    /// instance.
    /// </summary>
    void OnDestroy()
    {
        GameProcessManager.OnWinGame -= OnWinGameHandler;
        GameProcessManager.OnLoseGame -= OnLoseGameHandler;
    }
}
