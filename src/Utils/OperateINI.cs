using System;
using System.IO;

namespace Utils
{
    public static class OperateINI
    {
        /// <summary>
        /// Reads key= of [section] from an INI file, the program's own Config.ini when fileName is
        /// empty. Gives defaultValue when the file or the key is missing; trim strips the value's
        /// surrounding blanks.
        /// </summary>
        public static string ReadString(string section, string key, string defaultValue, bool trim, string fileName)
        {
            string path = string.IsNullOrEmpty(fileName) ? Path.Combine(AppContext.BaseDirectory, "Config.ini") : fileName;
            if (!File.Exists(path))
            {
                return defaultValue;
            }
            bool inSection = false;
            foreach (string line in File.ReadAllLines(path))
            {
                string text = line.Trim();
                int equals = line.IndexOf('=');
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    inSection = string.Equals(text.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    string value = line.Substring(equals + 1);
                    return trim ? value.Trim() : value;
                }
            }
            return defaultValue;
        }
    }
}
