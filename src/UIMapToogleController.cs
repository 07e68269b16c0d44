/*
 * Colors a background image by toggle state. Start applies the color from the toggle's current
 * value, and ChangeState must receive each new value for the color to follow later changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMapToogleController : MonoBehaviour {

    public Image BgImage;
    public Toggle Toggle;
    public Color NormalColor;
    public Color ActiveColor;


	// Use this for initialization
	void Start ()
    {
        if (Toggle.isOn)
        {
            BgImage.color = ActiveColor;
        }
        else
        {
            BgImage.color = NormalColor;
        }
    }

    public void ChangeState(bool value)
    {
        if (value)
        {
            BgImage.color = ActiveColor;
        }
        else
        {
            BgImage.color = NormalColor;
        }
    }
}
