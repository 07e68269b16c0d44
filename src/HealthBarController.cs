/*
 * Scales the inner bar to the health fraction and hides the bar when that fraction is 0 or less,
 * or 1 or more.
 */
using UnityEngine;

public class HealthBarController : MonoBehaviour
{
    public GameObject HealthbarInner;

    public void SetValue(float value, float maximum)
    {
        // For example, 30 of 100 gives 0.3, so the bar is visible and scaled to 0.3; 100 of 100
        // hides it.
        gameObject.SetActive(value / maximum < 1 && value / maximum > 0);
        HealthbarInner.transform.localScale = new Vector3(value / maximum, 1, 1);
    }
}
