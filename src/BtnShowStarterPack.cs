/*
 * Opens the starter pack menu, and destroys itself once the saved purchase flag equals 1.
 */
using UnityEngine;

public class BtnShowStarterPack : MonoBehaviour
{
	void OnClick()
	{
		MenuManager.EnterMenuState(MenuState.StarterPackMenu);
	}

	void OnEnable()
	{
		if(PlayerPrefs.GetInt("BoughtStarterPack", 0) == 1)
		{
			Destroy(gameObject);
		}
	}

	void Start()
	{
		// Checks once a second, because the flag can change while the button stays enabled, which
		// OnEnable alone would miss.
		InvokeRepeating("CheckBoughtStarterPack", 0f, 1);
	}

	void CheckBoughtStarterPack()
	{
		if(PlayerPrefs.GetInt("BoughtStarterPack", 0) == 1)
		{
			Destroy(gameObject);
		}
	}
}
