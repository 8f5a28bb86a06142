/*
 * Component with empty Start and Update methods and one private pause flag.
 */
using UnityEngine;

public class SSTool : MonoBehaviour {


    bool isPaused;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
