/*
 * Buys the currently selected store product, and hides itself when no product is selected or the
 * selected one is already bought.
 */
using UnityEngine;

public class BtnBuy : MonoBehaviour
{
	void OnEnable()
	{
		if(StoreManager.SelectedProduct == null || StoreManager.SelectedProduct.Bought)
		{
			gameObject.SetActive(false);
		}
	}

	void Start()
	{
		if(StoreManager.SelectedProduct == null)
		{
			gameObject.SetActive(false);
		}
	}

	void OnClick()
	{
		StoreManager.SelectedProduct.Buy();
		// Selects the same product again right after buying it, so the selection is applied anew
		// with the product's state after the purchase.
		StoreManager.SelectProduct(StoreManager.SelectedProduct);
	}
}
