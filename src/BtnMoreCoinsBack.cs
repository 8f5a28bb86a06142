/*
 * Logs a back-click analytics event, returns to the store menu and re-enables the foreground
 * camera.
 */
using UnityEngine;

public class BtnMoreCoinsBack : MonoBehaviour
{
	public Camera fgCamera;

	void OnClick()
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("IAPStore:Click_Back");
		MenuManager.EnterMenuState(MenuState.StoreMenu);
		if(fgCamera)
			fgCamera.enabled = true;
	}
}
