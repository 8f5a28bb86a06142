/*
 * Loads the scene named Game by name, replacing the current scene.
 */
using UnityEngine;

public class BtnBack : MonoBehaviour
{
	void OnClick()
	{
		Application.LoadLevel("Game");
	}
}
