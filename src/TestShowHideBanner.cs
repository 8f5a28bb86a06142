/*
 * Every method here has an empty body, so ShowBanner and HideBanner change nothing.
 */
using UnityEngine;

public class TestShowHideBanner : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void ShowBanner()
	{
	}

	public void HideBanner()
	{
	}

}
