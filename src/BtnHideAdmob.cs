/*
 * Stores a HideAdmob flag in PlayerPrefs, sets AD.hideAdmob and hides the banner at once.
 */
using UnityEngine;

public class BtnHideAdmob : MonoBehaviour
{

    void OnClick()
    {

        PlayerPrefs.SetInt("HideAdmob", 1);

        AD.hideAdmob = true;

        AD.Instance.HideADBanner(); 

    }
}
