using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Jalvorio.IniFiles
{
    /// <summary>
    /// Reads and writes an INI file ([Section] lines and key=value lines) in managed code.
    /// Every call reads the file anew, and every change writes it back at once, so several
    /// instances (the launcher, the program, the language files) see each other's changes.
    /// Section and key names are compared without regard to case.
    /// </summary>
    public class IniFile
    {
        private string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        private List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Read()
        {
            var sections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
            // A missing file reads as empty, so getters return their defaults and the first write
            // creates the file.
            if (!File.Exists(path))
                return sections;

            List<KeyValuePair<string, string>> current = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                // Blank and ';' lines are dropped here, and Write never emits them, so any write
                // removes comments from the file.
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2);
                    // A repeated header, in any case, merges into the first section and keeps its
                    // spelling.
                    current = FindSection(sections, name);
                    if (current == null)
                    {
                        current = new List<KeyValuePair<string, string>>();
                        sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(name, current));
                    }
                    continue;
                }
                int eq = line.IndexOf('=');
                // Lines before any header, lines without '=', or lines with an empty key are
                // skipped, and the next write drops them.
                if (current == null || eq <= 0)
                    continue;
                // The split is at the first '=', so "a=b=c" gives key "a" and value "b=c".
                // Duplicate keys are kept in file order.
                current.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
            }
            return sections;
        }

        private void Write(List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections)
        {
            var sb = new StringBuilder();
            foreach (var section in sections)
            {
                sb.Append('[').Append(section.Key).Append(']').AppendLine();
                foreach (var item in section.Value)
                    sb.Append(item.Key).Append('=').Append(item.Value).AppendLine();
                sb.AppendLine();
            }
            // GetDirectoryName is empty for a bare file name, and then no folder is created.
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        private static List<KeyValuePair<string, string>> FindSection(List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections, string name)
        {
            foreach (var section in sections)
                if (string.Equals(section.Key, name, StringComparison.OrdinalIgnoreCase))
                    return section.Value;
            return null;
        }

        public string[] GetSectionNames()
        {
            return Read().Select(s => s.Key).ToArray();
        }

        public string[] GetKeyNames(string section)
        {
            var items = FindSection(Read(), section);
            return items == null ? new string[0] : items.Select(i => i.Key).ToArray();
        }

        public Dictionary<string, string> GetSectionValues(string section)
        {
            var values = new Dictionary<string, string>();
            var items = FindSection(Read(), section);
            if (items != null)
                foreach (var item in items)
                    values[item.Key] = item.Value;
            return values;
        }

        public string GetString(string section, string key, string defaultValue)
        {
            var items = FindSection(Read(), section);
            if (items != null)
                foreach (var item in items)
                    if (string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
                        return item.Value;
            return defaultValue;
        }

        public void WriteValue(string section, string key, string value)
        {
            var sections = Read();
            var items = FindSection(sections, section);
            if (items == null)
            {
                items = new List<KeyValuePair<string, string>>();
                sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(section, items));
            }
            // Only the first matching key is replaced; later duplicates stay.
            int index = items.FindIndex(i => string.Equals(i.Key, key, StringComparison.OrdinalIgnoreCase));
            var entry = new KeyValuePair<string, string>(key, value ?? "");
            if (index >= 0)
                items[index] = entry;
            else
                items.Add(entry);
            Write(sections);
        }

        public void DeleteKeyValue(string section, string key)
        {
            var sections = Read();
            var items = FindSection(sections, section);
            // The file is rewritten only if a key was removed, so deleting from a missing file
            // never creates it.
            if (items != null && items.RemoveAll(i => string.Equals(i.Key, key, StringComparison.OrdinalIgnoreCase)) > 0)
                Write(sections);
        }
    }
}
