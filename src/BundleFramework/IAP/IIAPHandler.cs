using GameDataEditor.Enums;
using SelnetixGames;
using System;

namespace BundleFramework.IAP
{
    /// <summary>
    /// Only OnPurchaseSuccessful carries data. The failure and restore events pass plain EventArgs,
    /// so handlers cannot tell which item failed.
    /// </summary>
    public interface IIAPHandler
    {
        /// <summary>
        /// Occurs when on purchase successful.
        /// </summary>
        event System.EventHandler<PurchaseSuccessfulEventArgs> OnPurchaseSuccessful;

        /// <summary>
        /// Occurs when on purchase failure.
        /// </summary>
        event System.EventHandler OnPurchaseFailure;

        /// <summary>
        /// Occurs when on restore successful.
        /// </summary>
        event System.EventHandler OnRestoreSuccessful;

        /// <summary>
        /// Occurs when on restore failure.
        /// </summary>
        event System.EventHandler OnRestoreFailure;

        /// <summary>
        /// Returns nothing. The outcome arrives later through OnPurchaseSuccessful or
        /// OnPurchaseFailure, so subscribe before calling.
        /// </summary>
        void PurchaseStoreItem(InAppPurchasesID itemID);

        /// <summary>
        /// 获取IAP类型的数据信息
        /// </summary>
        /// <returns>The iap data.</returns>
        IAPItem GetStoreItemData(InAppPurchasesID itemID);

        /// <summary>
        /// 获取内购项目的当前地区价格
        /// </summary>
        /// <returns>The localized price string.</returns>
        /// <param name="itemID">Item ID.</param>
        string GetLocalizedPriceString(InAppPurchasesID itemID);

        /// <summary>
        /// 恢复购买
        /// </summary>
        void RestorePurchases();
    }
}
