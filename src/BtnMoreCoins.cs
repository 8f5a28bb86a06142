/*
 * Opens the more-coins menu and turns off the foreground camera.
 */
using UnityEngine;

public class BtnMoreCoins : MonoBehaviour
{
	public Camera fgCamera;

	void OnClick()
	{
		MenuManager.EnterMenuState(MenuState.MoreCoinsMenu);
		// Unity's null check skips a camera that is unassigned or destroyed.
		if(fgCamera)
			fgCamera.enabled = false;
	}
}
