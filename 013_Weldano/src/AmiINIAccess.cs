using System;
using System.Collections.Generic;
using System.IO;

namespace ClassLibrary1
{
    /// <summary>
    /// Reads and writes settings files of the form "[Section]" / "Key=Value". Section and key
    /// names match without regard to case; a missing file, section or key reads as DefaultValue.
    /// </summary>
    public sealed class INIAccess
    {
        public static void INIDelete(string INIPath, string SectionName)
        {
            Edit(INIPath, SectionName, null, null, true);
        }

        public static void INIDelete(string INIPath, string SectionName, string KeyName)
        {
            Edit(INIPath, SectionName, KeyName, null, true);
        }

        public static string INIRead(string INIPath, string SectionName, string KeyName, string DefaultValue)
        {
            INIPath = Local(INIPath);
            if (!File.Exists(INIPath))
                return DefaultValue;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(INIPath))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = Same(line.Substring(1, line.Length - 2), SectionName);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (inSection && eq > 0 && Same(line.Substring(0, eq), KeyName))
                    return line.Substring(eq + 1).Trim();
            }
            return DefaultValue;
        }

        public static string INIRead(string INIPath, string SectionName, string KeyName)
        {
            return INIRead(INIPath, SectionName, KeyName, "");
        }

        public static void INIWrite(string INIPath, string SectionName, string KeyName, string TheValue)
        {
            Edit(INIPath, SectionName, KeyName, TheValue ?? "", false);
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a.Trim(), b, StringComparison.OrdinalIgnoreCase);
        }

        // Rewrites the file with the key set (or the key or whole section removed).
        // The callers join Windows paths ("D:\Data\" + code + @"\" + code + ".ini"); here the
        // separators are this system's, and a relative path, as the system settings folder does
        // for the Windows calls, stands in the program's folder.
        private static string Local(string INIPath)
        {
            if (string.IsNullOrEmpty(INIPath))
                return INIPath;
            if (Path.DirectorySeparatorChar != '\\')
                INIPath = INIPath.Replace('\\', Path.DirectorySeparatorChar);
            return Path.IsPathRooted(INIPath) ? INIPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, INIPath);
        }

        private static void Edit(string INIPath, string SectionName, string KeyName, string TheValue, bool delete)
        {
            INIPath = Local(INIPath);
            if (delete && !File.Exists(INIPath))
                return;
            List<string> lines = File.Exists(INIPath) ? new List<string>(File.ReadAllLines(INIPath)) : new List<string>();
            int start = -1, end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (!(line.StartsWith("[") && line.EndsWith("]")))
                    continue;
                if (start >= 0) { end = i; break; }
                if (Same(line.Substring(1, line.Length - 2), SectionName))
                    start = i;
            }
            if (start < 0)
            {
                if (delete)
                    return;
                lines.Add("[" + SectionName + "]");
                lines.Add(KeyName + "=" + TheValue);
            }
            else if (delete && KeyName == null)
            {
                lines.RemoveRange(start, end - start);
            }
            else
            {
                int at = -1;
                for (int i = start + 1; i < end; i++)
                {
                    int eq = lines[i].IndexOf('=');
                    if (eq > 0 && Same(lines[i].Substring(0, eq), KeyName)) { at = i; break; }
                }
                if (delete)
                {
                    if (at < 0) return;
                    lines.RemoveAt(at);
                }
                else if (at >= 0)
                    lines[at] = KeyName + "=" + TheValue;
                else
                {
                    int pos = end;
                    while (pos > start + 1 && lines[pos - 1].Trim() == "") pos--;
                    lines.Insert(pos, KeyName + "=" + TheValue);
                }
            }
            string dir = Path.GetDirectoryName(INIPath);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllLines(INIPath, lines.ToArray());
        }
    }
}
