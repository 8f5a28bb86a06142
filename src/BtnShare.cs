using UnityEngine;

/// <summary>
///This button is on Setting Menu that allows user to share the game with friends through Social Media
/// </summary>

public class BtnShare : MonoBehaviour {
    private Sharing sharing;

    void Awake()
    {
        // Looked up once at Awake. A Sharing object must already exist in the scene, or OnClick
        // fails.
        sharing = FindObjectOfType<Sharing>();
    }

	void OnClick () {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Click:ShareButton");
        sharing.DoShare();
	}
}
