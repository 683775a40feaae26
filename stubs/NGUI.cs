// Stand-in for the NGUI plug-in: the widgets' state only, nothing is drawn. There is no
// localization file, so a selected language shows each UILocalize key on its label.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public override string ToString() { return text == "" ? null : "UILabel \"" + text + "\""; }
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public override string ToString() { return spriteName == null ? null : "UISprite " + spriteName; }
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
    public override string ToString() { return normalSprite == null ? null : "UIButton " + normalSprite; }
}

public class UISlider : MonoBehaviour
{
    float mValue;
    public float value { get { return mValue; } set { mValue = System.Math.Clamp(value, 0, 1); } }
    public override string ToString() { return "UISlider " + mValue.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture); }
}

public class UITexture : MonoBehaviour
{
    public int width = 100, height = 100;
    public Texture mainTexture;
}

public class UILocalize : MonoBehaviour
{
    public string key;
}

public static class Localization
{
    public static string language = "ENGLISH";

    public static void LoadAndSelect(string value)
    {
        language = value;
        foreach (GameObject o in Engine.objects)
            if (o.GetComponent<UILocalize>() is UILocalize l && !string.IsNullOrEmpty(l.key) && o.GetComponent<UILabel>() is UILabel label) label.text = l.key;
    }
}

public class UITweener : MonoBehaviour
{
    public void Play() { enabled = true; }
    /// <summary>Nothing is animated, so there is no progress to rewind.</summary>
    public void ResetToBeginning() { }
    public override string ToString() { return enabled ? GetType().Name + " playing" : null; }
}

public class TweenScale : UITweener { }

public class TweenColor : UITweener { }
