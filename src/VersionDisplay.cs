/*
 * Shows Application.version in this GameObject's UILabel, if it has one.
 */
using UnityEngine;

public class VersionDisplay : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        UILabel lbl = GetComponent<UILabel>();
        if (lbl != null)
        {
            lbl.text = Application.version;
        }
    }
}
