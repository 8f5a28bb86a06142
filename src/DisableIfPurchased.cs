using UnityEngine;

public class DisableIfPurchased : MonoBehaviour
{

	public string pref;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Hides at the first frame the value equals 1; once inactive, Update stops, so it never
		// shows again.
		if(PlayerPrefs.GetInt(pref, 0) == 1)
			gameObject.SetActive(false);
	}
}
