using UnityEngine;

/// <summary>
/// The texts the client needs before its data bundle is open (update and connection dialogs, the
/// platform labels). They come from the text asset "Localization" in Resources, in the key=value
/// form of GemConfig.
/// </summary>
public class InnerLocalization : Singleton<InnerLocalization>
{
    private GemConfig m_Texts;

    /// <summary>
    /// Empty when the key is missing.
    /// </summary>
    public string GetLocalizationText(string key)
    {
        return GetLocalizationText(key, string.Empty);
    }

    public string GetLocalizationText(string key, string defaultText)
    {
        if (m_Texts == null)
        {
            TextAsset asset = Resources.Load("Localization") as TextAsset;
            if (asset == null)
                return defaultText;
            GemConfig texts = new GemConfig();
            texts.Load(asset.text);
            texts.Analyze();
            m_Texts = texts;
        }
        return m_Texts.GetString(key, defaultText);
    }

    public string Blank
    {
        get { return " "; }
    }

    public string BlankDouble
    {
        get { return "  "; }
    }

    public string LineBreak
    {
        get { return "\n"; }
    }

    /// <summary>
    /// The mark written before a level number ("Lv.").
    /// </summary>
    public string LevelMark
    {
        get { return GetLocalizationText("LevelMark"); }
    }

    /// <summary>
    /// The suffix of an amount shown in ten thousands.
    /// </summary>
    public string Unit
    {
        get { return GetLocalizationText("Unit"); }
    }
}
