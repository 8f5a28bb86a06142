/*
 * Switches the menu to the free coins panel on tap and logs an analytics event.
 */
using UnityEngine;

public class BtnShowFreeCoins : MonoBehaviour
{

    void OnClick()
    {

        MenuManager.EnterMenuState(MenuState.FreeCoinsMenu);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Click:ShowFreeCoinPanel");
    }
}
