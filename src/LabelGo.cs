/*
 * Puts the game into the playing state when this label is destroyed.
 */
using UnityEngine;

public class LabelGo : MonoBehaviour
{

	void OnDestroy ()
	{
		GameManager.EnterGameState(GameState.Playing);

	}
}
