using UnityEngine;

namespace BundleFramework.IAP
{
    /// <summary>
    /// A scene component that hands out the store implementation (UnityIAPImpl).
    /// </summary>
    public abstract class IAPHandlerMB : MonoBehaviour
    {
        public abstract IIAPHandler Handler { get; }
    }
}
