using UnityEngine;

namespace BundleFramework.AD
{
    /// <summary>
    /// Hands out the reward video implementation on the same GameObject (e.g. UnityAdImpl).
    /// </summary>
    public class RewardVideoAdHandlerMB : MonoBehaviour
    {
        public IRewardVideoAdHandler Handler { get { return GetComponent<IRewardVideoAdHandler>(); } }
    }
}
