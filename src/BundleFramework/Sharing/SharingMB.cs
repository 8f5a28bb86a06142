using UnityEngine;

namespace BundleFramework.Sharing
{
    /// <summary>
    /// A scene component that hands out the share implementation; Sharing finds it scene-wide.
    /// </summary>
    public abstract class SharingMB : MonoBehaviour
    {
        public abstract ISharingHandler Handler { get; }
    }
}
