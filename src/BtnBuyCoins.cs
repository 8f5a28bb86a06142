using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class BtnBuyCoins : MonoBehaviour
{
	public string productID;

	void OnClick()
	{
	}
}
