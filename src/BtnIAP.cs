/*
 * Maps the inspector-chosen purchase ID to an item code for the analytics event and log, then asks
 * IAPManager to buy that ID.
 */
using UnityEngine;

public class BtnIAP : MonoBehaviour {
    public GameDataEditor.Enums.InAppPurchasesID itemID;
	void OnClick () {
         string itemCode = IAPUtil.GetItemCode(itemID);  

 GameAnalyticsSDK.GameAnalytics.NewDesignEvent("IAPStore:ClickBuy_"+itemCode);
      print("Buy " + itemCode);
      IAPManager.Instance.Purchase(itemID);
    }

  
}
