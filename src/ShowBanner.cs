using UnityEngine;

/// <summary>
/// Used to show the banner ad
/// </summary>
public class ShowBanner : MonoBehaviour
{

    /// <summary>
    /// Runs every time the object is enabled, not only once.
    /// </summary>
    void OnEnable()
    {
        Debug.Log("Showing Banner!");
        AD.Instance.ShowADBanner();
    }
}
