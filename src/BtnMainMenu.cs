/*
 * Resets the game to the not-started state, then picks the next menu from the saved starter pack
 * flag.
 */
using UnityEngine;

public class BtnMainMenu : MonoBehaviour
{

	void OnClick()
	{
		GameManager.EnterGameState(GameState.NotStart);

		// The key holds 1 after purchase; a missing key reads as 0, so the offer is shown.
		if(PlayerPrefs.GetInt("BoughtStarterPack", 0) == 1)
		{
			MenuManager.EnterMenuState(MenuState.MainMenu);
		} else {
			MenuManager.EnterMenuState(MenuState.StarterPackMenu);
		}
	}
}
