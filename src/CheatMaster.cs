using UnityEngine;

public class CheatMaster : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.F9))
		{
			// Each F9 press adds 99 of both coins and experience.
			DataManager.AddCoinAndEXP(99);
		}
	}
}
