/*
 * Turns a UI gear to match a slider value: it snaps to the angle on Start, then eases toward it
 * each frame.
 */
using UnityEngine;

public class UIGearController : MonoBehaviour
{
    float _currentValue;

    RectTransform _rectTransform;

	// Use this for initialization
	void Start () {
	    _rectTransform = GetComponent<RectTransform>();
	    // A lerp factor of 1 jumps straight to the target; a value of 0.5 gives 179.5 degrees.
	    float newAngle = Mathf.Lerp(_rectTransform.rotation.eulerAngles.z, 359f * _currentValue, 1f);
        _rectTransform.rotation = Quaternion.Euler(0,0, newAngle);
	}

    public void OnSliderChanged(float value)
    {
        _currentValue = value;
    }

    // Update is called once per frame
    void Update ()
	{
        // Each frame covers 5% of the remaining angle, so the gear slows as it nears the target.
        float newAngle = Mathf.Lerp(_rectTransform.rotation.eulerAngles.z, 359f * _currentValue, 0.05f);
        _rectTransform.rotation = Quaternion.Euler(0, 0, newAngle);
        
    }
}
