/*
 * Static scene switching. Both load methods reset the time scale to 1, record the scene name in
 * CurrentLevel and ask SceneLoader to load it. Playable levels also send a start analytics event,
 * and ResetLevel reloads CurrentLevel after sending its own reset event.
 */
using UnityEngine;
using Magenta;

namespace Magenta
{
    public static class LevelManager
    {
        public static string BaseLevelName = "Game";
        public static string CurrentLevel;
        public static bool LoadMap;

        public static void LoadMenuLevel(string name)
        {
            Time.timeScale = 1;
            CurrentLevel = name;
            SceneLoader.Instance.LoadLevel(CurrentLevel, true);
        }

        public static void LoadCurrentPlayableLevel(string name)
        {
            Time.timeScale = 1;
            CurrentLevel = name;
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Levels:" + CurrentLevel + ":Start");
            SceneLoader.Instance.LoadLevel(CurrentLevel, true);
        }

        public static void ResetLevel()
        {
            // The id is ":Reset" followed by the level name, so a level "Forest" gives
            // ":ResetForest", a different shape from the "Levels:" ids.
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent(":Reset" + CurrentLevel);
            LoadCurrentPlayableLevel(CurrentLevel);
        }
    }
}
