/*
 * Keeps its GameObject alive across scene loads from its first Awake.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour
{
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}
}
