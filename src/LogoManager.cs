/*
 * Plays the logo sound on start, and once it stops, loads the scene named nextLevelName and
 * disables itself so the load is asked for only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoManager : MonoBehaviour
{
	public AudioSource myAudio;
	public AudioClip logoSound;
	public string nextLevelName;
	
	void Start()
	{
		myAudio.clip = logoSound;
		myAudio.Play();
	}

	void Update()
	{
		if (!myAudio.isPlaying)
		{
			Debug.Log("Load game scene!");
			SceneManager.LoadScene(nextLevelName);
			this.enabled = false;
		}
	}
}
