using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts of the current language, read from Resources/Localization/Language.json; a language
/// with no file falls back to English.
/// </summary>
public static class LocalizationService
{
    private const string DEFAULT_LANGUAGE = "English";

    private static Dictionary<string, string> m_Texts = new Dictionary<string, string>();

    [Serializable]
    private class Entry
    {
        public string key;
        public string text;
    }

    public static void ChangeLanguage(string language)
    {
        TextAsset asset = Resources.Load<TextAsset>("Localization/" + language);
        if (asset == null)
            asset = Resources.Load<TextAsset>("Localization/" + DEFAULT_LANGUAGE);

        m_Texts = new Dictionary<string, string>();
        foreach (Entry entry in GSFUJsonHelper.JsonArray<Entry>(asset.text))
            m_Texts[entry.key] = entry.text;
    }

    /// <summary>A key with no text shows the key itself.</summary>
    public static string GetText(string key)
    {
        string text;
        return m_Texts.TryGetValue(key, out text) ? text : key;
    }
}
