/*
 * Escape pauses a running game into the pause menu, or on the start screen clears the menu and
 * shows the quit dialog. Confirming quit flags AD to exit and plays a reward video first.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class ExitGame : MonoBehaviour
{
	public GameObject quitcanvas;

	// Use this for initialization
	void Start ()
	{
	}
	
	void OnDestroy ()
	{
	}	
	
	// Update is called once per frame
	void Update ()
	{
				
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (GameManager.currentState == GameState.Playing) {
				GameManager.EnterGameState (GameState.Pause);
				MenuManager.EnterMenuState (MenuState.PauseMenu);
			}
			if (GameManager.currentState == GameState.NotStart) {
				MenuManager.EnterMenuState (MenuState.EmptyMenu);
				quitcanvas.SetActive (true);
			}
					
		}		
		
	}
	
	public void DoQuit ()
	{
		AD.Instance.ExitGameAfterAD = true;
		AD.Instance.ShowRewardVideo();
	}
	
	private void GetButtonClick (string button)
	{
		// Accepts the confirming label in either English or Chinese.
		if (button == "Yes" || button == "是") {
			Debug.Log("ExitGame::GetButtonClick::DoQuit");
			DoQuit ();
		}
	}
	
}
