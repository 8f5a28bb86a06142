// Stand-in for the GameAnalytics SDK: every event becomes one "GA: ..." log line; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAResourceFlowType { Source = 1, Sink = 2 }

    public enum GAProgressionStatus { Start = 1, Complete = 2, Fail = 3 }

    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("GA: design " + eventName);
        }

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            Debug.Log("GA: resource " + flowType + " " + amount + " " + currency + " " + itemType + ":" + itemId);
        }

        public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
        {
            Debug.Log("GA: business " + amount + " " + currency + " " + itemType + ":" + itemId + " (" + cartType + ")");
        }
    }
}

namespace GameAnalyticsSDK.Wrapper
{
    public static class GA_Wrapper
    {
        /// <summary>
        /// The fields dictionary is dropped and never reaches the log line, whereas the SDK sends
        /// it with the event.
        /// </summary>
        public static void AddProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, IDictionary<string, object> fields)
        {
            Debug.Log("GA: progression " + progressionStatus + " " + string.Join(":", progression01, progression02, progression03).TrimEnd(':'));
        }

        public static void AddProgressionEventWithScore(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score, IDictionary<string, object> fields)
        {
            Debug.Log("GA: progression " + progressionStatus + " " + string.Join(":", progression01, progression02, progression03).TrimEnd(':') + " score " + score);
        }
    }
}
