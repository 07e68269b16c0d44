/*
 * Keeps a rewarded-ad button and its label in sync with AdsInitializer. A coroutine started on
 * enable re-checks availability every 3 seconds, enabling the button and showing a localized
 * message. When the ad limit is exceeded, a second coroutine instead counts down to local midnight
 * on the label and then re-checks. ShowReward passes this object to AdsInitializer as the
 * listener, and RewardComplete credits 100 funds on success and refreshes the button at once.
 */
using System;
using UnityEngine;
using System.Collections;
using Magenta;
using UnityEngine.UI;

public class UIRewardButtonController : MonoBehaviour, IRewardListener, IAdsListener
{
    private Button _button;
    [SerializeField]
    private Text _infoLabel;
    private Coroutine _countdown;

    private void Awake()
    {
        _button = GetComponent<Button>();
    }
    private void OnEnable()
    {
        // Unity stops this coroutine and the countdown when the object is disabled, so each
        // OnEnable starts a fresh poll every 3 s.
        _countdown = null;
        StartCoroutine(CheckReward());
    }

    private IEnumerator CheckReward()
    {
        while (true)
        {
            UpdateButtonState();
            yield return new WaitForSeconds(3f);
        }
    }

    public void ShowReward()
    {
        AdsInitializer.Instance.ShowReward(this);
    }

    private void UpdateButtonState()
    {
        // While AdsInitializer has no instance nothing is updated, so the button and label keep
        // their previous state.
        if (AdsInitializer.Instance != null)
        {
            var isRewardAvailable = AdsInitializer.Instance.IsRewardAvailable();
            _button.interactable = isRewardAvailable;
            if (!isRewardAvailable)
            {
                if (AdsInitializer.Instance.IsLimitExceed())
                {
                    // When the ad limit has been reached, the label shows a countdown instead of a
                    // message; one countdown at a time.
                    if (_countdown == null)
                    {
                        _countdown = StartCoroutine(UpdateTimer());
                    }
                }
                else
                {
                    _infoLabel.text = SmartLocalization.LanguageManager.Instance.GetTextValue("STORE_ADS_NOT_AVAILABLE");
                }
            }
            else
            {
                _infoLabel.text = SmartLocalization.LanguageManager.Instance.GetTextValue("STORE_ADS_AVAILABLE");
            }
        }
    }

    private IEnumerator UpdateTimer()
    {
        // Example: at 22:30:15 the label reads 01:29:45. It refreshes every half second until
        // midnight passes, then clears _countdown so a later check can start a new countdown.
        DateTime midnight = DateTime.Today.AddDays(1);
        var span = midnight - DateTime.Now;
        while (span.Ticks > 0)
        {
            _infoLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
            yield return new WaitForSeconds(0.5f);
            span = midnight - DateTime.Now;
        }

        _countdown = null;
        UpdateButtonState();
    }

    public void AdsComplete(string tag)
    {
    }

    public void RewardComplete(bool success)
    {
        if (success)
        {
            ProgressManager.AddFunds(100);
            UpdateButtonState();
        }
    }
}
