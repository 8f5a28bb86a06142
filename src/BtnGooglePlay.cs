/*
 * Opens a fixed Google Play store page through Application.OpenURL.
 */
using UnityEngine;

public class BtnGooglePlay : MonoBehaviour {

	void OnClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pocketsave");
	}
}
