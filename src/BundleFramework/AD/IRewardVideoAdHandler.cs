/*
 * Defines a rewarded video ad contract: callers fetch an ad, try to show it, and follow the
 * outcome through four events.
 */
using UnityEngine;

namespace BundleFramework.AD
{
    public interface IRewardVideoAdHandler
    {
        event System.EventHandler OnVideoAdFetchedSuccessful;
        event System.EventHandler OnVideoAdFinishSuccessful;
        event System.EventHandler OnVideoAdError;
        event System.EventHandler OnVideoAdHide;

        void FetchVideoAds();
        bool ShowVideoAds();
    }
}
