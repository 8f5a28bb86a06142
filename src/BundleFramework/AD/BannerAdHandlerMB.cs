using UnityEngine;

namespace BundleFramework.AD
{
    /// <summary>
    /// A scene component that hands out the banner implementation; AD finds it scene-wide.
    /// </summary>
    public abstract class BannerAdHandlerMB : MonoBehaviour
    {
        public abstract IBannerAdHandler Handler { get; }
    }
}
