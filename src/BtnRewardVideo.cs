using UnityEngine;

public class BtnRewardVideo : MonoBehaviour {

	void OnClick () {
        

        // The flag below is set right after the call, whether or not the video completes.
        AD.Instance.ShowRewardVideo();
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Click:WatchRewardVideo");
        PlayerPrefs.SetInt("RewardVideo", 1); //Set it to 1 to indicate the user has clicked Watch Reward Video Button.
    }
}
