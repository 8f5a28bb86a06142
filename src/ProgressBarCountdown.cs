using UnityEngine;

/// <summary>
/// This script shows a time countdown. 
/// When it finish. It will enter GameOver state.
/// And check if the user get the permant double reward by watching a Reward Video during the game
/// If he does, all the reward will be doubled. (In GameOver State)
/// 
/// </summary>
public class ProgressBarCountdown : MonoBehaviour {

    public float countDownTime = 3.0f;
    private float orignalCountDownTime;
    UIProgressBar progressBar;

	void Awake () {
        progressBar = GetComponent<UIProgressBar>();
       // Keeps the inspector value so each enable restarts the full countdown.
       orignalCountDownTime = countDownTime;

	}
	void Start () {
	
	}
   

	void OnEnable () {
        countDownTime = orignalCountDownTime;//every time reset count down time
	}

    // Update is called once per frame
    void Update () {
        // While permadouble is 1, collected coins are credited and game over is entered, skipping
        // the countdown. This repeats every Update while active.
        if (PlayerPrefs.GetInt("permadouble", 0) == 1)
        {
            DataManager.AddCoin(DataManager.collectedCoins);

            Debug.Log("TODO: Might want to popup a dialog here");

            //Game Analytics
            GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "coin", DataManager.collectedCoins, "FreeGet", "PermaDouble");

            SoundManager.PlayGetCoinsSound();
            //Go to GameOver Menu
            MenuManager.EnterMenuState(MenuState.GameOverMenu);
        }
        else
        {
            if (progressBar)
            {
                countDownTime = countDownTime - Time.deltaTime;
                // The bar runs from 1 to 0. For example, 1.5 of 3 seconds left shows 0.5.
                progressBar.value = countDownTime / orignalCountDownTime;
                if (countDownTime <= 0)
                {
                    MenuManager.EnterMenuState(MenuState.GameOverMenu);
                    countDownTime = orignalCountDownTime;
                }
            }
        }

	}



}
