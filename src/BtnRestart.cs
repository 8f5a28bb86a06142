/*
 * Resets the game, re-enters Playing by way of NotStart, shows the in-game menu and logs a restart
 * event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BtnRestart : MonoBehaviour {

	void OnClick () {
 GameManager.Reset();
     
        GameManager.EnterGameState(GameState.NotStart);
        GameManager.EnterGameState(GameState.Playing);
        MenuManager.EnterMenuState(MenuState.GamePlayingMenu);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Restart");
    }
}
