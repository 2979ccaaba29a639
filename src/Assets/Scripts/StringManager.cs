using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StringManager
{
    static Dictionary<string, string> strings = new Dictionary<string, string>();

    // "/KEY/Default text" gives the table's text for KEY, else the default text; other strings stay as they are.
    public static string ExpandString(string inStr)
    {
        int keyEnd = inStr.StartsWith("/") ? inStr.IndexOf('/', 1) : -1;
        if (keyEnd < 0)
            return inStr;

        string text;
        if (strings.TryGetValue(inStr.Substring(1, keyEnd - 1), out text))
            return text;
        return inStr.Substring(keyEnd + 1);
    }

    // The table of the product's prefix for the system's language, or the English one: "KEY=Text" a line.
    public static void LoadLanguage(string prefix)
    {
        TextAsset table = Resources.Load(prefix + "Languages/" + Application.systemLanguage) as TextAsset;
        if (table == null)
            table = (TextAsset)Resources.Load(prefix + "Languages/English");

        strings = new Dictionary<string, string>();
        foreach (string line in table.text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
                strings[line.Substring(0, split).Trim()] = line.Substring(split + 1).TrimEnd('\r').Replace("\\n", "\n");
        }
    }

    public static string[] GetArrayOfStrings(string prefix)
    {
        return strings.Keys.Where(key => key.StartsWith(prefix)).OrderBy(key => key, StringComparer.Ordinal).Select(key => strings[key]).ToArray();
    }
}
