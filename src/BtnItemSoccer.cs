/*
 * Asks the store interface to show its soccer panel.
 */
using UnityEngine;

public class BtnItemSoccer : MonoBehaviour
{
	void OnClick()
	{
		StoreUIManager.ShowSoccerPanel();
	}
}
