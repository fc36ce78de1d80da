/*
 * Reads an embedded UTF-8 table of id, tab and escaped value lines into a dictionary the first
 * time the class is used, then serves strings from it by numeric id; Resources3.ActivationGuard
 * forwards to the same table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Resources2
{
    /// <summary>
    /// The program's string table: one string an id, read once from the embedded Strings.tsv
    /// (one "id&lt;TAB&gt;value" line each; \t, \r, \n and \\ escaped).
    /// </summary>
    public static class ActivationGuard
    {
        /// <summary>
        /// Built by the static initializer; if Load fails (missing resource, non-numeric id), every
        /// later call throws TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<int, string> table = Load();

        public static string GetProtectedString(int id)
        {
            return table[id];
        }

        private static Dictionary<int, string> Load()
        {
            Dictionary<int, string> strings = new Dictionary<int, string>();
            using (Stream stream = typeof(ActivationGuard).Assembly.GetManifestResourceStream("Resources2.Strings.tsv"))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int tab = line.IndexOf('\t');
                    // Lines with no tab, or with a tab first (an empty id), are skipped; a
                    // repeated id keeps its last value.
                    if (tab > 0)
                        strings[int.Parse(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                }
            }
            return strings;
        }

        private static string Unescape(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                // A backslash takes the next char: t, r and n become control characters, and any
                // other char, such as a second backslash, stands for itself. For example, a\tb
                // gives a, tab, b. A lone backslash at the end stays.
                if (c == '\\' && i + 1 < value.Length)
                {
                    c = value[++i];
                    c = c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}

namespace Resources3
{
    /// <summary>The same string table, under the name InstructionInput calls.</summary>
    public static class ActivationGuard
    {
        public static string GetProtectedString(int id)
        {
            return Resources2.ActivationGuard.GetProtectedString(id);
        }
    }
}
