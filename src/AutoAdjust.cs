/*
 * Fits the goal to the screen width at start. It derives a pixels-per-world-unit scale from the
 * screen height, moves the side posts to ±Xmax, and stretches the crossbar and the goal collider.
 * It also publishes Xmax in a static field, which the glove scripts use to clamp and tilt the
 * gloves; it stays 0 until this Start runs.
 */
using UnityEngine;

public class AutoAdjust : MonoBehaviour {
	
	public Transform goalpostL;

	public Transform goalpostR;

	public Transform goalPostT;

    public BoxCollider goalCollider;

	public static float Xmax;
	
	void Start()
	{
		print ("Screen.Height = " + Screen.height);
		print ("Screen.Width = " + Screen.width);

		// Example: a 1920x1080 screen gives unit = 400 and Xmax = 1920 * 0.9 / 2 / 400 = 2.16.
		float unit = Screen.height / 2.7f;

		Xmax = Screen.width * 0.9f / 2f / unit;

		goalpostL.position = new Vector3 (-Screen.width * 0.9f / 2f / unit, goalpostL.position.y, goalpostL.position.z);
		goalpostR.position = new Vector3 (Screen.width * 0.9f / 2f / unit, goalpostR.position.y, goalpostR.position.z);
		goalPostT.localScale = new Vector3 (Screen.width * 0.8f / unit, 1f, 1f);
        goalCollider.size = new Vector3(Screen.width * 0.9f / 4f / unit, goalCollider.size.y, goalCollider.size.z);

		print ("Scale = " + goalPostT.localScale);
	}
}
