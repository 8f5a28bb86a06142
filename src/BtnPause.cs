/*
 * Pauses the game and shows the pause menu, but only during play.
 */
using UnityEngine;

public class BtnPause : MonoBehaviour
{

	void OnClick ()
	{
		// Clicks in any other state are ignored.
		if(GameManager.currentState == GameState.Playing){
			GameManager.EnterGameState(GameState.Pause);
			MenuManager.EnterMenuState(MenuState.PauseMenu);
		}
	}

	
}
