// Stand-in for the NGUI UI plug-in's Localization: the texts of Resources/Localization/English.txt, one
// "key = value" line each. A key with no text gives the key back.
using System.Collections.Generic;
using UnityEngine;

public sealed class Localization
{
    private static Dictionary<string, string> _texts;

    public static readonly Localization instance = new Localization();

    public static string Localize(string key)
    {
        return key != null && Texts.TryGetValue(key, out string text) ? text : key;
    }

    public bool HasKey(string key)
    {
        return key != null && Texts.ContainsKey(key);
    }

    private static Dictionary<string, string> Texts
    {
        get
        {
            if (_texts == null)
            {
                _texts = new Dictionary<string, string>();
                var file = Resources.Load<TextAsset>("Localization/English");
                if (file != null)
                {
                    foreach (string line in file.text.Split('\n'))
                    {
                        int split = line.IndexOf(" = ");
                        if (split > 0)
                            _texts[line.Substring(0, split).Trim()] = line.Substring(split + 3).TrimEnd('\r');
                    }
                }
            }
            return _texts;
        }
    }
}
