using UnityEngine;

/// <summary>
/// The overlay shown while a real-money purchase or restore is under way.
/// </summary>
public class ProcessingPurchase : MonoBehaviour {
	public GameObject panel;

	private static ProcessingPurchase instance_;

	/// <summary>
	/// Also looked up on first use, so a caller's Awake may run before this one.
	/// </summary>
	public static ProcessingPurchase Instance {
		get {
			if (instance_ == null) {
				instance_ = FindObjectOfType<ProcessingPurchase>();
			}
			return instance_;
		}
	}

	void Awake () {
		instance_ = this;
	}

	public void EnablePanel() {
		panel.SetActive(true);
	}

	public void DisablePanel() {
		panel.SetActive(false);
	}
}
