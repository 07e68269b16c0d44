/*
 * Pulses an image between two colors while a rewarded ad is available, and holds the start color
 * otherwise. The coroutine started on enable polls AdsInitializer once per real-time second while
 * no reward is ready. While one is ready, it fades from start to end and back, each fade taking
 * about half a second with a 0.2 s hold after it. Disabling stops the coroutine and restores the
 * start color.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIRewardFlashController : MonoBehaviour {

    [SerializeField]
    private Image _flashImage;

    [SerializeField]
    private Color _startProgressColor;
    [SerializeField]
    private Color _endProgressColor;

    void OnEnable() {
        StartCoroutine(FlashReward());
    }
    
    IEnumerator FlashReward() {
        while(true) {
            if(AdsInitializer.Instance != null && AdsInitializer.Instance.IsRewardAvailable()){
                // Availability is re-checked only after a full out-and-back pulse, so a pulse in
                // progress always completes.
                while (AdsInitializer.Instance.IsRewardAvailable()) {

                    float lerpValue = 0;
                    
                    while (lerpValue < 1f) {
                        // Unscaled time keeps the pulse running even when Time.timeScale is 0, and
                        // the factor of 2 makes each fade last 0.5 s.
                        lerpValue += Time.unscaledDeltaTime * 2f;
                        lerpValue = Mathf.Min(lerpValue, 1f);
                        _flashImage.color = Color.Lerp(_startProgressColor, _endProgressColor, lerpValue);
                        yield return null;
                    }
                    
                    yield return new WaitForSecondsRealtime(0.2f);
                    lerpValue = 0;
                    while (lerpValue < 1f) {
                        lerpValue += Time.unscaledDeltaTime * 2f;
                        lerpValue = Mathf.Min(lerpValue, 1f);
                        _flashImage.color = Color.Lerp(_endProgressColor, _startProgressColor, lerpValue);
                        yield return null;
                    }
                    
                    yield return new WaitForSecondsRealtime(0.2f);
                }

            } else {
                _flashImage.color = _startProgressColor;
                yield return new WaitForSecondsRealtime(1f);
            }
        }
    }

    void OnDisable() {
        _flashImage.color = _startProgressColor;
    }
}
