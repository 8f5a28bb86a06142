using UnityEngine;

/// <summary>
/// This is the button to give user 500 coins for click the like on Facebook button
/// When he moves back to the game. The button will be destroyed.
/// </summary>

public class BtnFacebookLike : MonoBehaviour {
    bool liked;
	void Start () {//update if it has been liked
        // Any nonzero FacebookLike value counts as liked and removes the button. The same check
        // runs in OnEnable.
        liked = (PlayerPrefs.GetInt("FacebookLike", 0) == 0) ? false : true;
        if (liked) { 
            Destroy(gameObject);
     }
	}

	void OnClick () {
         
         GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Click:FacebookLikeUs");
        // Stored before the page opens, so the button is never offered again.
        PlayerPrefs.SetInt("FacebookLike", 1);
       
            Application.OpenURL("https://www.facebook.com/SelnetixGames");
            // Coins are granted one second later whether or not the page was actually liked.
            Invoke("DoSuccess", 1f);
        
     
	}
    void OnEnable() {
        liked = (PlayerPrefs.GetInt("FacebookLike", 0) == 0) ? false : true;
        if (liked)
        {
            Destroy(gameObject);
        }
    
    }

    void DoSuccess() {
        int reward = 500;
        Debug.Log("TODO: Might want to popup a dialog here");
     DataManager.AddTotalCoins(reward);
        GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "coin", reward, "FreeGet", "FacebookLike");
     SoundManager.PlayGetCoinsSound();
        Destroy(gameObject);
    }
}
