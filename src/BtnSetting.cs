/*
 * On tap, activates the GameObject of the LanguageSelect assigned in the inspector.
 */
using UnityEngine;

public class BtnSetting : MonoBehaviour
{
    public LanguageSelect languageSelect;
    void Awake()
    {
      
    }
    void OnClick()
    {
      
       
        languageSelect.gameObject.SetActive(true);

    }
}
