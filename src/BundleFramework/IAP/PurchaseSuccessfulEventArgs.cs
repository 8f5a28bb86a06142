using System;

namespace BundleFramework.IAP
{
    public class PurchaseSuccessfulEventArgs : EventArgs
    {
        /// <summary>
        /// The catalog's product id of the bought pack.
        /// </summary>
        public string StoreItemID { get; set; }
    }
}
