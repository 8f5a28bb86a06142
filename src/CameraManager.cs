using UnityEngine;

/// <summary>
/// Shakes the main camera (goal, goalpost) and puts it back in place afterwards. Added to the
/// camera on first use when the scene does not already hold one there.
/// </summary>
public class CameraManager : MonoBehaviour {
	private Vector3 originPos;
	private float amount;
	private float startTime;
	private float endTime;
	private bool shaking;

	public static void Shake(float amount, float time, float delay = 0f) {
		Camera cam = Camera.main;
		if (!cam) return;
		CameraManager cm = cam.GetComponent<CameraManager>();
		if (!cm) cm = cam.gameObject.AddComponent<CameraManager>();
		cm.StartShake(amount, time, delay);
	}

	void StartShake(float amount, float time, float delay) {
		// A shake during a shake keeps the first rest position.
		if (!shaking) originPos = transform.localPosition;
		shaking = true;
		this.amount = amount;
		startTime = Time.time + delay;
		endTime = startTime + time;
	}

	void LateUpdate () {
		if (!shaking || Time.time < startTime) return;
		if (Time.time >= endTime) {
			transform.localPosition = originPos;
			shaking = false;
			return;
		}
		transform.localPosition = originPos + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
	}
}
