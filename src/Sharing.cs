/*
 * Shares a localized title and message through a sharing handler found in the scene. Awake takes
 * Handler from a SharingMB. DoShare reads both strings from I2 Localization, appends a store link
 * on a new line, and passes them to Share, which forwards them to the handler.
 */
using UnityEngine;
using BundleFramework.Sharing;

public class Sharing : MonoBehaviour {
     public ISharingHandler Handler { get; set; }
     
    /// <summary>
    /// These fields only mirror the last text DoShare built, so it can be inspected in the editor.
    /// </summary>
    [Header("Debug View")]
    [SerializeField] string title;
    [SerializeField] string message;
    
    /// <summary>
    /// Get the sharing handler
    /// </summary>
    private void Awake()
    {
        SharingMB sharingHandler = GameObject.FindObjectOfType<SharingMB>();
        if (sharingHandler != null) 
        {
            Handler = sharingHandler.Handler;
        }
        else
        {
            // Handler stays null when no SharingMB is present.
            Debug.LogError("Sharing implementation not found. Sharing won't work. To fix: Provide an implementation in your scene.");
        }
    }
     
    /// <summary>
    /// Shares the specified title and message to different social platforms
    /// </summary>
    /// <param name="title"></param>
    /// <param name="message"></param>
    public void Share(string title, string message)
    {
        Handler.Share(title, message);
    }

    /// <summary>
    /// Shares to different social platforms via Handler
    /// </summary>
    public void DoShare() {
        title = I2.Loc.ScriptLocalization.Get("Sharing/Title");
        message = I2.Loc.ScriptLocalization.Get("Sharing/Message");
        // The newline puts the store link on its own line beneath the localized message.
        message += "\n";
        message += "https://play.google.com/store/apps/details?id=com.garrarix.supergoalkeeper.android.googleplay";
        Share(title, message);
    }
}
