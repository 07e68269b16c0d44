/*
 * Shows a level as the first N toggles switched on after all of them are cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMapTowerLevelsController : MonoBehaviour
{

    public Toggle[] Toggles;

    public void ApplyLevels(int level)
    {
        foreach (Toggle t in Toggles)
        {
            t.isOn = false;
        }

        // Levels above the toggle count are clamped. Zero or a negative level leaves every toggle
        // off.
        if (level > Toggles.Length) level = Toggles.Length;

        for (int i = 0; i < level; i++)
        {
            Toggles[i].isOn = true;
        }
    }
}
