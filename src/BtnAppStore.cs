/*
 * Opens a fixed App Store product page through Application.OpenURL.
 */
using UnityEngine;

public class BtnAppStore : MonoBehaviour {

	void OnClick()
	{
		Application.OpenURL("https://itunes.apple.com/us/app/super-goalkeeper/id000000000?ls=2&mt=8");
	}
}
