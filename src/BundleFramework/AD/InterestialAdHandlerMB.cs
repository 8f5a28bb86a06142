using UnityEngine;

namespace BundleFramework.AD
{
    /// <summary>
    /// Hands out the interstitial implementation on the same GameObject (e.g. UnityAdImpl).
    /// </summary>
    public class InterestialAdHandlerMB : MonoBehaviour
    {
        public IInterestialAdHandler Handler { get { return GetComponent<IInterestialAdHandler>(); } }
    }
}
