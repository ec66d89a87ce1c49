/*
 * Reads and writes key=value lines in sections of a UTF-8 ini file, matching section and key names
 * case-insensitively. Both directions locate a key with find_key, which tracks the current section
 * while scanning; a write rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace inicls
{
    // ============================================================
    //   ini 파일 읽기, 쓰기 (UTF-8)
    // ============================================================
    public class IniControl
    {
        // --------------------------------------------------
        //   값 읽기: 파일, 섹션, 키가 없으면 ""
        // --------------------------------------------------
        public static string getIni(string file, string section, string key)
        {
            if (!File.Exists(file)) { return ""; }

            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            int at = find_key(lines, section, key);
            if (at < 0) { return ""; }

            // Returns everything after the first '=', trimmed, so "a = b=c" gives "b=c".
            return lines[at].Substring(lines[at].IndexOf('=') + 1).Trim();
        }

        // --------------------------------------------------
        //   값 쓰기: 섹션이나 파일이 없으면 만든다
        // --------------------------------------------------
        public static void setIni(string file, string section, string key, string value)
        {
            List<string> lines = new List<string>();
            if (File.Exists(file)) { lines.AddRange(File.ReadAllLines(file, Encoding.UTF8)); }

            int at = find_key(lines.ToArray(), section, key);
            if (at >= 0)
            {
                // The line is rebuilt with the key as passed, so its case and spacing replace what
                // was there.
                lines[at] = key + "=" + value;
            }
            else
            {
                int sec = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    if (is_section(lines[i], section)) { sec = i; break; }
                }

                if (sec < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(key + "=" + value);
                }
                else
                {
                    // 섹션의 마지막 키 다음에 넣기
                    int last = sec;
                    // Scans up to the next section header and remembers the last non-blank line.
                    // Example: [login], user=a, a blank line, [webupdown] puts the new key right
                    // after user=a, ahead of the blank line.
                    for (int i = sec + 1; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
                    {
                        if (lines[i].Trim() != "") { last = i; }
                    }
                    lines.Insert(last + 1, key + "=" + value);
                }
            }

            // Written without a byte order mark; reading with Encoding.UTF8 accepts files with or
            // without one.
            File.WriteAllLines(file, lines.ToArray(), new UTF8Encoding(false));
        }

        // 키가 있는 줄 번호, 없으면 -1
        static int find_key(string[] lines, string section, string key)
        {
            bool insection = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                // Every header line resets the current section, so a key of the same name under a
                // later section never matches.
                if (line.StartsWith("["))
                {
                    insection = is_section(line, section);
                }
                else if (insection && line.Contains("=") &&
                         string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        static bool is_section(string line, string section)
        {
            return string.Equals(line.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase);
        }
    }
}
