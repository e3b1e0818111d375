/*
 * Reads and writes key=value lines grouped under [section] headers in a text file. Every read
 * loads the whole file, and every write rewrites the whole file. Section and key names match
 * regardless of case. Keys that appear before the first header belong to no section and are never
 * found.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// ini文件读写（[节] 键=值）
    /// </summary>
    public class InitFiles
    {
        private string path;

        public InitFiles(string path)
        {
            // Backslashes become the platform's separator, so Windows-style paths also work
            // elsewhere.
            this.path = path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// 读取值，没有时返回空字符串
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            if (!File.Exists(path)) return "";
            List<string> lines = new List<string>(File.ReadAllLines(path));
            int i = FindKey(lines, section, key);
            // Everything after the first '=' is the value, so "k=a=b" reads as "a=b".
            return i < 0 ? "" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 写入值，没有节或键时添加
        /// </summary>
        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int i = FindKey(lines, section, key);
            if (i >= 0)
                lines[i] = key + "=" + value;
            else
            {
                int s = lines.FindIndex(l => IsSection(l, section));
                if (s < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(key + "=" + value);
                }
                else
                    lines.Insert(s + 1, key + "=" + value);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        private static bool IsSection(string line, string section)
        {
            return string.Equals(line.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the index of the first line in the named section whose text before the first '='
        /// equals key, or -1 if there is none. For the lines "[A]", "x=1", "[B]", "x=2", section b
        /// and key X give 3. A section header that appears twice is searched under both headers.
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                    inSection = IsSection(line, section);
                else if (inSection && line.Contains("=") && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
