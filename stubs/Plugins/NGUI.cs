// Stand-in for NGUI (the UI plug-in): widgets as plain MonoBehaviours holding what the scripts set and read.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
    public float sliderValue;
}

public class UIProgressBar : MonoBehaviour
{
    public float value = 1f;
}

// A disabled button gets no click (the example checks isEnabled before sending OnClick).
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIFont : MonoBehaviour
{
}

public static class Localization
{
    public static string language = "english";

    static Localization() { Engine.Resetting += () => language = "english"; }
}
