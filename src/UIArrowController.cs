/*
 * Moves an indicator toward whichever toggle in the list is on. Enabling the object resets the
 * list to its first toggle and snaps the indicator there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIArrowController : MonoBehaviour
{
    public List<Toggle> ToggleList;

    private Toggle _currentToggle;
    private bool _isSetted = false;
    void OnEnable()
    {
        foreach (var tog in ToggleList)
        {
            tog.isOn = false;
        }

        // The list must contain at least one toggle, because the first one becomes the default
        // selection.
        _currentToggle = ToggleList[0];
        _currentToggle.isOn = true;

        Vector3 newPos = transform.position;
        newPos.y = _currentToggle.transform.position.y;
        newPos.x = _currentToggle.transform.position.x;
        transform.position = newPos;
    }

    void Update()
    {
        Vector3 newPos = transform.position;
        newPos.y = _currentToggle.transform.position.y;
        newPos.x = _currentToggle.transform.position.x;
        // Each frame covers 8 × deltaTime of the remaining distance, which is about 13% at 60 fps,
        // so the motion eases out.
        transform.position = Vector3.Lerp(transform.position, newPos, 8f*Time.deltaTime);
    }

    public void UpdateToggles()
    {
        foreach (var tog in ToggleList)
        {
            // If several toggles are on, the last one in the list becomes the target.
            if (tog.isOn)
            {
                _currentToggle = tog;
            }
        }
    }
}
