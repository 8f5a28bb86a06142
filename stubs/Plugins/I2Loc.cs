// Stand-in for I2 Localization (I2.Loc): terms read from the game's table Resources/I2Languages.csv
// (header "Term,English", then term,text; fields with commas or quotes quoted, "" inside quotes, \n for a line break).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        static Dictionary<string, string> terms;

        // A missing term answers the term itself and logs an error.
        public static string Get(string term)
        {
            if (terms == null)
            {
                terms = Load(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv"));
            }
            string text;
            if (term != null && terms.TryGetValue(term, out text))
            {
                return text;
            }
            Debug.LogError("I2: missing term \"" + term + "\"");
            return term;
        }

        static Dictionary<string, string> Load(string path)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            if (!File.Exists(path))
            {
                Debug.LogError("I2: term table not found: " + path);
                return d;
            }
            string[] lines = File.ReadAllLines(path);
            // Row 0 is the header, so reading starts at row 1.
            for (int i = 1; i < lines.Length; i++)
            {
                List<string> f = Split(lines[i]);
                if (f.Count >= 2 && f[0].Length > 0)
                {
                    // Only the second column is kept, so the text never follows a language change,
                    // whereas I2 answers in the current language.
                    d[f[0]] = f[1].Replace("\\n", "\n");
                }
            }
            return d;
        }

        static List<string> Split(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                else if (c == '"') { quoted = !quoted; }
                else if (c == ',' && !quoted) { fields.Add(sb.ToString()); sb.Clear(); }
                else { sb.Append(c); }
            }
            fields.Add(sb.ToString());
            return fields;
        }
    }
}
