/*
 * Logs an analytics event, then loads the scene named Store.
 */
using UnityEngine;

public class BtnStore : MonoBehaviour {
  

    void OnClick()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Click:Store");
        Application.LoadLevel("Store");
        

    }


}
