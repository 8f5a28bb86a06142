/*
 * Asks the shared IAP manager instance to restore earlier purchases.
 */
using UnityEngine;

public class BtnRestorePurchases : MonoBehaviour
{
	void OnClick()
	{
		IAPManager.Instance.RestorePurchases();
	}
}
