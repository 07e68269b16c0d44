/*
 * Runs its setup once per application, because the static IsInitialized flag makes later Start
 * calls return early. It sets the target frame rate and the screen sleep timeout. It then finds
 * the "Normal" and "High" quality levels by name and picks High when the screen is taller than
 * ScreenHeightMaxQuality pixels, otherwise Normal.
 */
using UnityEngine;

using GameAnalyticsSDK;

public class GameStartController : MonoBehaviour
{
    public int TargetFPS = 60;
    public int ScreenHeightMaxQuality = 1080;

    public static bool IsInitialized = false;

    private void Start()
    {
        if (IsInitialized)
        {
            return;
        }
        IsInitialized = true;

        Application.targetFrameRate = TargetFPS;
        Screen.sleepTimeout = 200;

        var names = QualitySettings.names;

        // If a quality name is missing, its index stays 0, and the first quality level is used
        // instead.
        int high = 0;
        int normal = 0;

        for (int i = 0; i < names.Length; i++)
        {
            var name = names[i];

            if (name == "Normal")
            {
                normal = i;
            }

            if (name == "High")
            {
                high = i;
            }
        }

        // With the default of 1080, a 1440-pixel-high screen gets High, while exactly 1080 gets
        // Normal.
        if (Screen.height > ScreenHeightMaxQuality)
        {
            QualitySettings.SetQualityLevel(high);
        }
        else
        {
            QualitySettings.SetQualityLevel(normal);
        }

    }
}
