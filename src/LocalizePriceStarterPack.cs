/*
 * Shows the store price of one configured purchase item inside localized text on the attached
 * UILabel. The price comes from the IAP handler that Awake takes from the scene's handler
 * component.
 */
using UnityEngine;
using GameDataEditor;

public class LocalizePriceStarterPack : MonoBehaviour
{
    [SerializeField]
    GameDataEditor.Enums.InAppPurchasesID itemID;
    BundleFramework.IAP.IIAPHandler handler;

    void Awake()
    {
        var mb = FindObjectOfType<BundleFramework.IAP.IAPHandlerMB>();
        if (mb != null)
        {
            handler = mb.Handler;
        }
        else
        {
            Debug.LogError("IAP implementation not found. IAP won't work. To fix: Provide an implementation in your scene.");
        }
    }
    void OnEnable()
    {
        // Rebuilt on every enable by putting the handler's localized price string in place of {0}
        // in the translated text.
        GetComponent<UILabel>().text = I2.Loc.ScriptLocalization.Get("NOW ONLY  1 99").Replace("{0}", handler.GetLocalizedPriceString(itemID));
    }
    
}
