/*
 * Loads sound and language preferences in Awake and exposes static setters that apply a choice and
 * save it to PlayerPrefs. SetLanguage also raises SwitchLanguage so listeners can refresh. The
 * settings live in static fields shared by every instance.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public delegate void ChangeLanguage(Language l);

    public static event ChangeLanguage SwitchLanguage;

    public enum Language
    {
        English = 0,
        Chinese = 1,
        Korean = 2
    };


    public static bool SoundOn;
    public static Language currentLanguage = Language.English;

    private static UIFont _myFont;
    private static UIFont _cnenFont;
    private static UIFont _krFont;

    void Awake()
    {
        LoadAllSettings();
    }

    void LoadAllSettings()
    {                                   
        // Sound is on when no preference has been saved.
        SoundOn = PlayerPrefs.GetInt("SoundOn", 1) == 1 ? true : false;       
        SetSoundOn(SoundOn);

        // -1 means no language has been saved yet, so the device language decides.
        if (PlayerPrefs.GetInt("Language", -1) == -1)
        {
            AutoSelectLanguage();
        }
        else
        {        
            currentLanguage = (Language)PlayerPrefs.GetInt("Language", 1);

            SetLanguage(currentLanguage);
        }
    }

    /// <summary>
    /// Only English, Chinese and Korean are matched, and any other system language falls back to
    /// English; SetLanguage saves the result, so this runs only until a language is stored.
    /// </summary>
    void AutoSelectLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                SetLanguage(Language.English);
                break;

            case SystemLanguage.Chinese:
                SetLanguage(Language.Chinese);
                break;

            case SystemLanguage.Korean:
                SetLanguage(Language.Korean);
                break;

            default:
                SetLanguage(Language.English);
                break;
        }
    }

    public static void SetSoundOn(bool canWork)
    {
        SoundOn = canWork;
        PlayerPrefs.SetInt("SoundOn", canWork ? 1 : 0);
        print("Sound = " + canWork);

        // Muting sets the global listener volume to 0, and turning sound on restores it to 1.
        AudioListener.volume = canWork ? 1 : 0;
    }

    public static void SetLanguage(Language v)
    {
        currentLanguage = v;

        // An int outside the enum reaches the default branch: the text becomes English, while
        // currentLanguage keeps the raw value and is saved as is.
        switch (v)
        {
            case Language.English:

                Localization.language = "english";
                break;

            case Language.Chinese:    
                Localization.language = "简体中文";
                break;

            case Language.Korean:
             
                Localization.language = "한국의";
                break;

            default:
                Localization.language = "english";
                break;
        }

        PlayerPrefs.SetInt("Language", (int)currentLanguage);
        print((int)currentLanguage);
        print("Language = " + currentLanguage);

        // Subscribers are notified after the preference is saved; with no subscribers the event is
        // null and this is skipped.
        if (SwitchLanguage != null)
        {
            SwitchLanguage(v);
        }
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset; it only sets the
    /// static defaults and saves nothing.
    /// </summary>
    void Reset()
    {
        SoundOn = true;
        currentLanguage = Language.English;
    }
}
