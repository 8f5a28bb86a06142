/*
 * Sets Arcade mode before entering the Playing state and in-game menu, then shows the ready prompt
 * and logs a start event.
 */
using UnityEngine;

public class BtnArcade : MonoBehaviour {
	void OnClick () {
        DataManager.mode = GameMode.Arcade;
        GameManager.EnterGameState(GameState.Playing);
	MenuManager.EnterMenuState(MenuState.GamePlayingMenu);
        Display.ShowReady();
       
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Arcade:Start");
     
    }
}
