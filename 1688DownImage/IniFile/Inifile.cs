/*
 * Reads single values from an INI-style text file, rescanning the whole file on every call and
 * tracking which [section] each line falls under; sections and keys match case-insensitively, the
 * first matching key wins, and a missing section or key yields an empty string.
 */
using System;
using System.IO;
using System.Text;

namespace IniFile
{
    /// <summary>
    /// 读取ini文件
    /// </summary>
    public class Inifile
    {
        private string path;

        public Inifile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// 读取[section]中key的值，节或键不存在时返回""
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            string current = null;
            // Lines before the first section header have a null current section, so they never
            // match.
            foreach (string line in File.ReadAllLines(path, Encoding.Default))
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                    current = text.Substring(1, text.Length - 2).Trim();
                else if (text.Contains("=") && string.Equals(current, Section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(text.Substring(0, text.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return text.Substring(text.IndexOf('=') + 1).Trim();
            }
            return "";
        }
    }
}
