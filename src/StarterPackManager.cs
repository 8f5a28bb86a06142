/*
 * Logs an analytics design event each time this object is enabled.
 */
using UnityEngine;

public class StarterPackManager : MonoBehaviour
{
	void OnEnable()
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("ShowStarterPackMenu");
	}
}
