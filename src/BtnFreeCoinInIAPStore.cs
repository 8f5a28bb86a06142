/*
 * Logs a design event when tapped in the in-app store and removes itself on one ad build version;
 * a private handler turns a points string into credited coins.
 */
using UnityEngine;

public class BtnFreeCoinInIAPStore : MonoBehaviour {

    void Start()
    {

        // Destroyed at Start when AD.adVersion equals the version tested here, so the button never
        // appears on that build.
        if (AD.adVersion == Version.Amazon)
        {

            Destroy(gameObject);

        }
    }
	void OnClick () {
 GameAnalyticsSDK.GameAnalytics.NewDesignEvent("IAPStore:Click_FreeCoin");
	}
    void OnEnable() { 
       
   }
   
    void OnDisable()
    {
  

    }

    private void HandleTapjoyAndroidManagergetUpdatePointsEvent(string objc)
    {
      
       // int.Parse throws on text that is not a whole number, so nothing is credited then; "0"
       // still logs a zero resource event but plays no sound.
       int reward= int.Parse(objc);
     
        DataManager.AddTotalCoins(reward);
        GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "coin", reward, "FreeGet", "Tapjoy");

        if (reward!= 0)
        {
            //Play Get Coin Sound
            SoundManager.PlayGetCoinsSound();
        }
        

    }
    void OnApplicationPause(bool pause)
    {
      
      

    }
}
