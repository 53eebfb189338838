/*
 * Reads and writes single key=value settings, rereading the whole file on each call and rewriting
 * it whole on each write. FindKey scans line by line, tracking whether it is inside the requested
 * section. IniReadValue and IniWriteValue both use the line index it returns, and the path is
 * fixed once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CydaNix.Helpers.IniFileHandler
{
    /// <summary>
    /// A Windows-style ini file: [Section] lines and key=value lines, names compared without
    /// regard to case. VAM_INI_FILE, when set, names the file in place of the given path.
    /// </summary>
    public class IniFile
    {
        private readonly string _path;

        public IniFile(string path)
        {
            var overridePath = Environment.GetEnvironmentVariable("VAM_INI_FILE");
            _path = string.IsNullOrEmpty(overridePath) ? path : overridePath;
        }

        public string IniReadValue(string section, string key, string defaultValue)
        {
            if (!File.Exists(_path)) return defaultValue;
            var lines = File.ReadAllLines(_path);
            var index = FindKey(lines, section, key);
            // The value is everything after the first '=', trimmed: for the line Path = C:\a=b it
            // is C:\a=b.
            return index < 0 ? defaultValue : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        public void IniWriteValue(string section, string key, string value)
        {
            var lines = new List<string>(File.Exists(_path) ? File.ReadAllLines(_path) : new string[0]);
            var index = FindKey(lines.ToArray(), section, key);
            if (index >= 0)
            {
                // The whole line is replaced with key=value, so the key's casing becomes the one
                // given here and any indent is lost.
                lines[index] = key + "=" + value;
            }
            else
            {
                var sectionIndex = lines.FindIndex(l => IsSection(l, section));
                if (sectionIndex < 0)
                {
                    lines.Add("[" + section + "]");
                    sectionIndex = lines.Count - 1;
                }
                // A new key goes directly below the section header; when the section is missing,
                // the header is first appended at the end of the file.
                lines.Insert(sectionIndex + 1, key + "=" + value);
            }
            var folder = Path.GetDirectoryName(_path);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            File.WriteAllLines(_path, lines.ToArray());
        }

        private static bool IsSection(string line, string section)
        {
            return string.Equals(line.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase);
        }

        private static int FindKey(string[] lines, string section, string key)
        {
            var inSection = false;
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i].Trim();
                // Any line starting with [ opens a section, so keys before the first header are
                // never found. Within the section, the first matching key wins.
                if (line.StartsWith("[")) inSection = IsSection(line, section);
                else if (inSection && line.Contains("=") &&
                         string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
