/*
 * Logs an analytics event and opens the developer's app store page through Application.OpenURL.
 */
using UnityEngine;


public class BtnMoreGame : MonoBehaviour
{
   

    void Start()
    {
    

    }
    void OnClick()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Click:MoreGames");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }


}
