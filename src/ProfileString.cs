using System;
using System.Collections.Generic;
using System.IO;

namespace GDM_Modeller
{
    /// <summary>
    /// Reads and writes the INI-style GDM parameter files. Sections and keys match without regard
    /// to case, a value is the text after the first '=' trimmed, and a missing file reads as
    /// missing keys.
    /// </summary>
    public static class ProfileString
    {
        /// <summary>
        /// What a missing key reads as; callers test for "NOVALUE".
        /// </summary>
        public const string NOVALUE = "NOVALUE_NOVALUE";

        public static string GetProfileString(string Section, string Key, string FilePath)
        {
            string[] lines = ReadLines(FilePath);
            int nKey = FindKey(lines, Section, Key);
            if (nKey < 0)
                return NOVALUE;
            return lines[nKey].Substring(lines[nKey].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// The leading integer of the value, so "0  ## Grid_Predictor" reads as 0; a missing key
        /// or a value with no leading digits reads as 0.
        /// </summary>
        public static int GetProfileInt(string Section, string Key, string FilePath)
        {
            string sValue = GetProfileString(Section, Key, FilePath);
            int nLength = 0;
            if (nLength < sValue.Length && (sValue[0] == '-' || sValue[0] == '+'))
                nLength++;
            while (nLength < sValue.Length && char.IsDigit(sValue[nLength]))
                nLength++;
            int nValue;
            return int.TryParse(sValue.Substring(0, nLength), out nValue) ? nValue : 0;
        }

        /// <summary>
        /// Replaces the key in its section, or adds it at the end of the section, or adds the
        /// section at the end of the file, which is created if missing.
        /// </summary>
        public static void SetProfileInt(string Section, string Key, int Value, string FilePath)
        {
            List<string> lines = new List<string>(ReadLines(FilePath));
            string sEntry = Key + "=" + Value.ToString();
            int nKey = FindKey(lines.ToArray(), Section, Key);
            if (nKey >= 0)
            {
                // The key keeps the spelling it has in the file.
                lines[nKey] = lines[nKey].Substring(0, lines[nKey].IndexOf('=')).Trim() + "=" + Value.ToString();
            }
            else
            {
                int nSection = FindSection(lines.ToArray(), Section);
                if (nSection < 0)
                {
                    lines.Add("[" + Section + "]");
                    lines.Add(sEntry);
                }
                else
                {
                    // After the section's last non-blank line, before the next section.
                    int nInsert = nSection + 1;
                    for (int i = nSection + 1; i < lines.Count && !IsSection(lines[i]); i++)
                    {
                        if (lines[i].Trim().Length > 0)
                            nInsert = i + 1;
                    }
                    lines.Insert(nInsert, sEntry);
                }
            }
            File.WriteAllLines(FilePath, lines.ToArray());
        }

        private static string[] ReadLines(string FilePath)
        {
            if (FilePath == null || !File.Exists(FilePath))
                return new string[0];
            return File.ReadAllLines(FilePath);
        }

        private static bool IsSection(string sLine)
        {
            string s = sLine.Trim();
            return s.StartsWith("[") && s.EndsWith("]");
        }

        private static int FindSection(string[] lines, string Section)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), Section, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        private static int FindKey(string[] lines, string Section, string Key)
        {
            int nSection = FindSection(lines, Section);
            if (nSection < 0)
                return -1;
            for (int i = nSection + 1; i < lines.Length && !IsSection(lines[i]); i++)
            {
                int nEquals = lines[i].IndexOf('=');
                if (nEquals > 0 && string.Equals(lines[i].Substring(0, nEquals).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
