// Stand-in for Unity Ads (UnityEngine.Advertisements): always initialised; Show answers on a later frame with
// NextResult (a test hook); the banner only logs and remembers whether it is showing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // Test hook: what the next answered Show reports; back to Finished on Engine.Resetting.
        public static ShowResult NextResult = ShowResult.Finished;

        static readonly List<KeyValuePair<int, ShowOptions>> pending = new List<KeyValuePair<int, ShowOptions>>();

        static Advertisement()
        {
            Engine.FrameUpdate += Answer;
            Engine.Resetting += () => { pending.Clear(); NextResult = ShowResult.Finished; Banner.isShowing = false; };
        }

        public static bool isInitialized { get { return true; } }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: showing " + placementId);
            pending.Add(new KeyValuePair<int, ShowOptions>(Time.frameCount, options));
        }

        static void Answer()
        {
            foreach (KeyValuePair<int, ShowOptions> p in pending.ToArray())
            {
                if (p.Key != Time.frameCount)
                {
                    pending.Remove(p);
                    Debug.Log("Unity Ads: ad " + NextResult);
                    if (p.Value != null && p.Value.resultCallback != null)
                    {
                        p.Value.resultCallback(NextResult);
                    }
                }
            }
        }

        public static class Banner
        {
            // Test hook: read only by tests.
            public static bool isShowing { get; internal set; }

            public static void Show(string placementId = null)
            {
                isShowing = true;
                Debug.Log("Unity Ads: banner shown");
            }

            public static void Hide(bool destroy = false)
            {
                isShowing = false;
                Debug.Log("Unity Ads: banner hidden");
            }
        }
    }
}
