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
            Dictionary<string, Dictionary<string, string>> sections = Parsed(Local(INIPath));
            Dictionary<string, string> keys;
            string value;
            if (sections == null || SectionName == null || KeyName == null || !sections.TryGetValue(SectionName, out keys) || !keys.TryGetValue(KeyName, out value))
                return DefaultValue;
            return value;
        }

        public static string INIRead(string INIPath, string SectionName, string KeyName)
        {
            return INIRead(INIPath, SectionName, KeyName, "");
        }

        public static void INIWrite(string INIPath, string SectionName, string KeyName, string TheValue)
        {
            Edit(INIPath, SectionName, KeyName, TheValue ?? "", false);
        }

        // Each file read, by its path, with the last write time and length it had then: its lines,
        // and (once read by key) for each section the first value of each key, names without
        // regard to case. The screens read thousands of keys of one file in a row, as the Windows
        // profile calls they stand for do, and a file is read again only once it has changed.
        private sealed class IniFile
        {
            public DateTime Time;
            public long Length;
            public List<string> Lines;
            public Dictionary<string, Dictionary<string, string>> Sections;
        }

        private static readonly Dictionary<string, IniFile> Files = new Dictionary<string, IniFile>();

        // The file's lines as last read or written (a copy, null when there is no file).
        private static List<string> Lines(string INIPath)
        {
            IniFile ini = Cached(INIPath);
            return ini == null ? null : new List<string>(ini.Lines);
        }

        private static Dictionary<string, Dictionary<string, string>> Parsed(string INIPath)
        {
            lock (Files)
            {
                IniFile ini = Cached(INIPath);
                if (ini == null || ini.Sections != null)
                    return ini == null ? null : ini.Sections;
                ini.Sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
                Dictionary<string, string> keys = null;
                foreach (string raw in ini.Lines)
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[", StringComparison.Ordinal) && line.EndsWith("]", StringComparison.Ordinal))
                    {
                        string name = line.Substring(1, line.Length - 2).Trim();
                        if (!ini.Sections.TryGetValue(name, out keys))
                            ini.Sections[name] = keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        continue;
                    }
                    int eq = line.IndexOf('=');
                    string key = eq > 0 ? line.Substring(0, eq).Trim() : null;
                    if (keys != null && key != null && !keys.ContainsKey(key))
                        keys[key] = line.Substring(eq + 1).Trim();
                }
                return ini.Sections;
            }
        }

        private static IniFile Cached(string INIPath)
        {
            lock (Files)
            {
                FileInfo fi = string.IsNullOrEmpty(INIPath) ? null : new FileInfo(INIPath);
                if (fi == null || !fi.Exists)
                    return null;
                IniFile ini;
                if (!Files.TryGetValue(INIPath, out ini) || ini.Time != fi.LastWriteTimeUtc || ini.Length != fi.Length)
                    Files[INIPath] = ini = new IniFile { Time = fi.LastWriteTimeUtc, Length = fi.Length, Lines = new List<string>(File.ReadAllLines(INIPath)) };
                return ini;
            }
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
            List<string> lines = Lines(INIPath) ?? new List<string>();
            int start = -1, end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (!(line.StartsWith("[", StringComparison.Ordinal) && line.EndsWith("]", StringComparison.Ordinal)))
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
                {
                    // The same line again leaves the file as it is.
                    if (lines[at] == KeyName + "=" + TheValue) return;
                    lines[at] = KeyName + "=" + TheValue;
                }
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
            // What was written is what the next read finds, also within the same tick of the clock.
            lock (Files)
            {
                FileInfo fi = new FileInfo(INIPath);
                Files[INIPath] = new IniFile { Time = fi.LastWriteTimeUtc, Length = fi.Length, Lines = lines };
            }
        }
    }
}
