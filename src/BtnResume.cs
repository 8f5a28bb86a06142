/*
 * Resumes play and switches back to the in-game menu.
 */
using UnityEngine;

public class BtnResume : MonoBehaviour
{
	void OnClick()
	{
		GameManager.EnterGameState(GameState.Playing);
		MenuManager.EnterMenuState(MenuState.GamePlayingMenu);
	}
}
