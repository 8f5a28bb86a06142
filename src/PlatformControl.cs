/*
 * Keeps its game object only when the Android flag is ticked; in every other case Awake destroys
 * it.
 */
using UnityEngine;

public class PlatformControl : MonoBehaviour {
	
	public bool Android;
	public bool iOS = false;
	public bool Linux = false;
	public bool Mac = false;
	public bool WP8 = false;
	public bool WindowsStore = false;

	void Awake()
	{
		if (Android == true) {
			return;
		}
		Destroy (gameObject);
	}
}
