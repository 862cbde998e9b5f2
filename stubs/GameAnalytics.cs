// Stand-in for the GameAnalytics SDK (an analytics service, not rebuilt): prints each event.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            Debug.Log("GameAnalytics: " + progressionStatus + " " + progression01);
        }
    }
}
