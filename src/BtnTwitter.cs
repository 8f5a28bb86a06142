using UnityEngine;

/// <summary>
/// This is the button to give user 500 coins for click the follow on Twitter button
/// When he moves back to the game. The button will be destroyed.
/// </summary>

public class BtnTwitter : MonoBehaviour {
    bool liked;
	void Start () {
        // Any nonzero TwitterFollow value counts as followed and removes the button. The same
        // check runs in OnEnable.
        liked = (PlayerPrefs.GetInt("TwitterFollow", 0) == 0) ? false : true;

        if (liked)
        {
            Destroy(gameObject);
        }
	}

	void OnClick () {
        // Stored before the page opens, so the button is never offered again.
        PlayerPrefs.SetInt("TwitterFollow", 1);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Click:TwitterFollowUs");
        Application.OpenURL("http://www.twitter.com/selnetixgames");
        // Coins are granted one second later whether or not the user followed.
        Invoke("DoSuccess", 1f);
        
	}
    void OnEnable()
    {
        liked = (PlayerPrefs.GetInt("TwitterFollow", 0) == 0) ? false : true;
        if (liked)
        {
            Destroy(gameObject);
        }

    }
    void DoSuccess()
    {
        int reward = 500;
        Debug.Log("TODO: Might want to popup a dialog here");
        DataManager.AddTotalCoins(reward);
        GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "coin", reward, "FreeGet", "TwitterFollowUs");
        SoundManager.PlayGetCoinsSound();
        Destroy(gameObject);
    }
}
