/*
 * Pages a horizontal ScrollRect between panels. ScrollLeft and ScrollRight clamp the page index
 * and turn on the matching toggle, and Update eases the normalized scroll position toward the
 * page's stop each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevelScrollController : MonoBehaviour
{
    public UILevelsPanelController[] Panels;
    public Toggle[] Toggles;

    ScrollRect _scroll;
    int _currentPosition;
	float _delta;

	// Use this for initialization
	void Start ()
	{
		_scroll = GetComponent<ScrollRect>();
		// This is the spacing between page stops. For example, 4 panels give stops at 0, 1/3, 2/3
		// and 1.
		_delta = 1f / (Panels.Length - 1);
		_scroll.horizontalNormalizedPosition = _currentPosition * _delta;
	}
	
	// Update is called once per frame
	void Update ()
	{
        // The scroll covers 7.5% of the remaining gap per frame, so the glide speed depends on
        // frame rate.
        _scroll.horizontalNormalizedPosition = Mathf.Lerp(_scroll.horizontalNormalizedPosition, _currentPosition * _delta, 0.075f);

    }

	public void ScrollLeft()
	{
		_currentPosition = Mathf.Max(0, _currentPosition - 1);
		Toggles[_currentPosition].isOn = true;
	}

	public void ScrollRight()
	{
		_currentPosition = Mathf.Min(Panels.Length - 1, _currentPosition + 1);
		Toggles[_currentPosition].isOn = true;
	}
}
