using UnityEngine;

/// <summary>
/// This button is on Reward Menu that allows user to double the rewards by watching a Reward Video.
/// </summary>
public class BtnDoubleReward : MonoBehaviour {

    void OnClick()
    {
        // The flag is set before the video starts. Game over opens without waiting for the video.
        PlayerPrefs.SetInt("DoubleRewardClick", 1);
        AD.Instance.ShowRewardVideo();
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Click:WatchDoubleRewardVideo");
        MenuManager.EnterMenuState(MenuState.GameOverMenu);
    }
}
