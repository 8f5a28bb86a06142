/*
 * Opens a store page on tap after logging an event; on the ad build version tested at Start the
 * button destroys itself instead.
 */
using UnityEngine;


public class BtnZombieHell : MonoBehaviour {

void Start()
{


        if (AD.adVersion == Version.Amazon)
        {

            Destroy(gameObject);

        }
}

	void OnClick () {
 GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Click:ZombieGame3");
     
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.selnetixgames.zombiehell3");
		
	}
}
