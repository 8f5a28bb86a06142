/*
 * Component holding a productID string that can be assigned per button in the Inspector.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class BtnBuyCoins : MonoBehaviour
{
	public string productID;

	void OnClick()
	{
	}
}
