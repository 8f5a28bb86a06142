/*
 * Asks the store interface to show its gloves panel.
 */
using UnityEngine;

public class BtnItemGloves : MonoBehaviour
{
	void OnClick()
	{
		StoreUIManager.ShowGlovesPanel();
	}
}
