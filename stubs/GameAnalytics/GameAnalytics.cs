// Stand-in of the GameAnalytics SDK (not the real thing): design events go to the log.
using UnityEngine;

namespace GameAnalyticsSDK
{
    /// <summary>
    /// Writes design events with Debug.Log instead of sending them.
    /// </summary>
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventId)
        {
            Debug.Log("GameAnalytics design event: " + eventId);
        }

        public static void NewDesignEvent(string eventId, float eventValue)
        {
            Debug.Log("GameAnalytics design event: " + eventId + " = " + eventValue);
        }
    }
}
