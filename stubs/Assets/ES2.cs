// Stand-in for ES2, the save-data plug-in the scenes use (outside code, not this project's): values of string, int,
// bool and Vector3 saved under a key in one text file under Application.persistentDataPath, a line a key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES2
{
    static string SavePath { get { return Path.Combine(Application.persistentDataPath, "ES2.txt"); } }

    /// <summary>Replaces whatever was saved under the key before.</summary>
    public static void Save<T>(T param, string identifier)
    {
        Dictionary<string, string> saved = Read();
        saved[identifier] = param is Vector3 v ? Text(v.x) + " " + Text(v.y) + " " + Text(v.z) : Convert.ToString(param, CultureInfo.InvariantCulture);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(SavePath, saved.Select(entry => Escape(entry.Key) + "\t" + Escape(entry.Value)));
    }

    /// <summary>Throws when nothing was ever saved under the key.</summary>
    public static T Load<T>(string identifier)
    {
        if (!Read().TryGetValue(identifier, out string text))
            throw new KeyNotFoundException("ES2: nothing is saved under the key \"" + identifier + "\"");
        if (typeof(T) != typeof(Vector3)) return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        float[] xyz = text.Split(' ').Select(part => float.Parse(part, CultureInfo.InvariantCulture)).ToArray();
        return (T)(object)new Vector3(xyz[0], xyz[1], xyz[2]);
    }

    static Dictionary<string, string> Read()
    {
        Dictionary<string, string> saved = new Dictionary<string, string>();
        if (!File.Exists(SavePath)) return saved;
        foreach (string line in File.ReadAllLines(SavePath))
        {
            int tab = line.IndexOf('\t');
            if (tab >= 0) saved[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
        }
        return saved;
    }

    static string Text(float value) { return value.ToString("R", CultureInfo.InvariantCulture); }

    static string Escape(string text) { return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

    static string Unescape(string text)
    {
        System.Text.StringBuilder plain = new System.Text.StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\\' && i + 1 < text.Length)
            {
                char code = text[++i];
                c = code == 't' ? '\t' : code == 'n' ? '\n' : code;
            }
            plain.Append(c);
        }
        return plain.ToString();
    }
}
