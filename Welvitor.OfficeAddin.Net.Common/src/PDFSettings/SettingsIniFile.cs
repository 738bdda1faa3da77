/*
 * Keeps an ini file as an in-memory map from sections to key/value maps. Reload replaces the map
 * from the file, and Read and Write touch only memory. Flush rewrites the whole file from the map,
 * so comments and unparsed lines read from disk are lost. A relative file name is placed in the
 * add-in's application data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Welvitor.OfficeAddin.Net.Common.Utils;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// An ini file of the add-in's application data folder ("[section]" lines and "key=value" lines).
    /// </summary>
    public class SettingsIniFile : ISettingsStorage
    {
        /// <summary>
        /// Names compare without regard to case, so "[settings]" and "[Settings]" merge into one
        /// section.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public SettingsIniFile(string fileName)
        {
            FileName = Path.IsPathRooted(fileName) ? fileName : Path.Combine(WelvitorAppData.ApplicationDataPath, fileName);
            Reload();
        }

        public string FileName { get; private set; }

        public void Reload()
        {
            sections.Clear();
            if (!File.Exists(FileName))
                return;
            // Key lines that come before the first section header have no section and are dropped.
            Dictionary<string, string> current = null;
            foreach (string rawLine in File.ReadAllLines(FileName, Encoding.UTF8))
            {
                string line = rawLine.Trim();
                // A line that starts with ";" is a comment.
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = GetSection(line.Substring(1, line.Length - 2));
                    continue;
                }
                int separator = line.IndexOf('=');
                // separator > 0 drops lines with no '=' as well as lines that begin with it. Only
                // the key is trimmed, so "Dpi = 150" gives the key "Dpi" and the value " 150". A
                // repeated key keeps its last value.
                if (current != null && separator > 0)
                    current[line.Substring(0, separator).Trim()] = line.Substring(separator + 1);
            }
        }

        public string Read(string section, string key)
        {
            Dictionary<string, string> values;
            string value;
            // Returns null when either the section or the key is missing, which SettingsBase
            // treats as "keep the default".
            return sections.TryGetValue(section, out values) && values.TryGetValue(key, out value) ? value : null;
        }

        public void Write(string section, string key, string value)
        {
            // Null is stored as an empty string.
            GetSection(section)[key] = value ?? string.Empty;
        }

        public void Flush()
        {
            var text = new StringBuilder();
            foreach (var section in sections)
            {
                text.AppendLine("[" + section.Key + "]");
                foreach (var value in section.Value)
                    text.AppendLine(value.Key + "=" + value.Value);
            }
            // The folder is created first so that a first save does not fail when the folder does
            // not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllText(FileName, text.ToString(), Encoding.UTF8);
        }

        private Dictionary<string, string> GetSection(string name)
        {
            Dictionary<string, string> values;
            if (!sections.TryGetValue(name, out values))
            {
                values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                sections[name] = values;
            }
            return values;
        }
    }
}
