/*
 * Contract for interstitial ads: fetch, a show that returns a bool, and fetched, finished and
 * error events.
 */
namespace BundleFramework.AD
{
    public interface IInterestialAdHandler
    {
        event System.EventHandler OnAdFetchedSuccessful;
        event System.EventHandler OnAdFinishSuccessful;
        event System.EventHandler OnAdError;

        void FetchInterestialAds();
        bool ShowInterestialAd();
    }
}
