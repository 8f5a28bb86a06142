/*
 * Records analytics progression events with one to three progression levels, an optional integer
 * score and extra fields. Each of the six NewEvent overloads passes null for the levels it omits
 * and hands its score, or null when there is none, to CreateEvent. CreateEvent then chooses
 * between the wrapper's scored and unscored progression calls. Callers pick the overload by how
 * many level strings they have and whether a score applies.
 */
using System.Collections.Generic;

namespace GameAnalyticsSDK.Events
{
    public static class GA_Progression
    {
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, IDictionary<string, object> fields)
        {
            CreateEvent(progressionStatus, progression01, null, null, null, fields);
        }

        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, IDictionary<string, object> fields)
        {
            CreateEvent(progressionStatus, progression01, progression02, null, null, fields);
        }

        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, IDictionary<string, object> fields)
        {
            CreateEvent(progressionStatus, progression01, progression02, progression03, null, fields);
        }

        /// <summary>
        /// This overload is chosen when an int follows the first level, so a score is recorded with
        /// only one progression level.
        /// </summary>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, int score, IDictionary<string, object> fields)
        {
            CreateEvent(progressionStatus, progression01, null, null, score, fields);
        }

        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, int score, IDictionary<string, object> fields)
        {
            CreateEvent(progressionStatus, progression01, progression02, null, score, fields);
        }

        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score, IDictionary<string, object> fields)
        {
            CreateEvent(progressionStatus, progression01, progression02, progression03, score, fields);
        }

        /// <summary>
        /// A null score, not a zero, marks an unscored event, so a score of 0 still goes through
        /// the scored call.
        /// </summary>
        private static void CreateEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int? score, IDictionary<string, object> fields)
        {
            if (score.HasValue)
            {
                GameAnalyticsSDK.Wrapper.GA_Wrapper.AddProgressionEventWithScore(progressionStatus, progression01, progression02, progression03, score.Value, fields);
            }
            else
            {
                GameAnalyticsSDK.Wrapper.GA_Wrapper.AddProgressionEvent(progressionStatus, progression01, progression02, progression03, fields);
            }
        }
    }
}
