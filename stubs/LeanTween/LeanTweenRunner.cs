// Replacement of the LeanTween library (not the real thing): its per-frame driver.
using UnityEngine;

/// <summary>
/// Hidden object kept across scenes that advances the tweens each frame.
/// </summary>
internal class LeanTweenRunner : MonoBehaviour
{
    private void Update()
    {
        LeanTween.Advance(Time.deltaTime);
    }
}
