using System;
using GameDataEditor.Enums;
using SelnetixGames;

/// <summary>
/// Maps pack ids to the store's item codes and back; the item code is the id's name.
/// </summary>
public static class IAPUtil
{
	public static IAPItem GetItem(InAppPurchasesID id)
	{
		IAPItem item = new IAPItem();
		item.itemCode = GetItemCode(id);
		return item;
	}

	public static string GetItemCode(InAppPurchasesID id)
	{
		return id.ToString();
	}

	public static InAppPurchasesID GetID(string itemCode)
	{
		return (InAppPurchasesID)Enum.Parse(typeof(InAppPurchasesID), itemCode);
	}
}
