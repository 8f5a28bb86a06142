/*
 * Returns the menu system to the main menu state.
 */
using UnityEngine;

public class BtnHideStarterPack : MonoBehaviour
{
	void OnClick()
	{
		MenuManager.EnterMenuState(MenuState.MainMenu);
	}
}
