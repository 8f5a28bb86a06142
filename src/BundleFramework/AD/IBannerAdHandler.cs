/*
 * Contract for a banner ad source: show, hide and an error event.
 */
namespace BundleFramework.AD
{
    public interface IBannerAdHandler
    {
        event System.EventHandler OnAdError;

        void ShowBannerAds();
        void HideBannerAds();
    }
}
