/*
 * Looks up localized strings, reading the key=value file once on first use and caching it.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Localizator
{
    private static Dictionary<string, string> strings;

    //Строка по ключу из Resources/Localization.txt, или сам ключ
    public static string s(string key)
    {
        if (strings == null)
        {
            strings = new Dictionary<string, string>();
            foreach (string line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
            {
                int i = line.IndexOf('=');
                // Each line is split at its first '=', so a value may contain more of them. Lines
                // without '=' or starting with it are skipped, and a repeated key keeps its last
                // value.
                if (i > 0)
                {
                    strings[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r');
                }
            }
        }

        string value;
        return strings.TryGetValue(key, out value) ? value : key;
    }
}
