/*
 * Fills the required UILabel with the localized price of the chosen purchase item each time the
 * object is enabled, using the handler taken from the scene's IAPHandlerMB.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class LocalizePrice : MonoBehaviour {

  [SerializeField]
  private GameDataEditor.Enums.InAppPurchasesID itemID;

  private BundleFramework.IAP.IIAPHandler handler;
  
  /// <summary>
  /// Awake runs before the first OnEnable, so the handler is looked up before any price is read.
  /// </summary>
  void Awake() {
    var handlerMB = GameObject.FindObjectOfType<BundleFramework.IAP.IAPHandlerMB>();
    if (handlerMB != null) {
      handler = handlerMB.Handler;
    } 
    else {
      Debug.LogError("IAP implementation not found. IAP won't work. To fix: Provide an implementation in your scene.");
    }
  }
  
	void OnEnable () {
    var priceLabel = GetComponent<UILabel>();
    // If no IAPHandlerMB was found, handler is null and this call throws, leaving the label text
    // unchanged.
    priceLabel.text = handler.GetLocalizedPriceString(itemID);
  }
}
