using UnityEngine;

/// <summary>
/// Used to hide banner ad
/// </summary>
public class HideBanner : MonoBehaviour {

    /// <summary>
    /// Hides the banner as soon as this object is loaded.
    /// </summary>
    void Awake() {
        AD.Instance.HideADBanner();
    }
	
}
