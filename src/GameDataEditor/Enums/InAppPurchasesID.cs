// IAPManager names the type as Enums.InAppPurchasesID under `using GameDataEditor;`, which Unity's
// compiler accepted; this alias lets it resolve the same way here.
global using Enums = GameDataEditor.Enums;

namespace GameDataEditor.Enums
{
	/// <summary>
	/// The real-money packs. Each name is the product id in the IAP catalog.
	/// </summary>
	public enum InAppPurchasesID {buygold_099, buygoldnoads_299, buygoldnoads_499, starterpack_199, doublereward_299};
}
