/*
 * At startup, logs a GameStart analytics event and sets two ad-related PlayerPrefs flags to 0.
 */
using GameAnalyticsSDK.Events;
using UnityEngine;

public class Initialize : MonoBehaviour
{
    void Awake()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("GameStart");
        PlayerPrefs.SetInt("HideAdmob", 0);
        PlayerPrefs.SetInt("ShowFirstAD", 0);
    }
}
