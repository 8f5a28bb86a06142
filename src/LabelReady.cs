/*
 * Holds the game in its animation state while shown, then shows the go label.
 */
using UnityEngine;

public class LabelReady : MonoBehaviour
{

	void OnEnable()
	{
		GameManager.EnterGameState(GameState.PlayAnimation);
	}

	void OnDestroy()
	{
		Display.ShowGo(-240);
	}
}
