using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace ZalleDor
{
    /// <summary>
    /// The country list, read from the cty.csv file of Debian's package hamradio-files, and the
    /// look-up of a call's country by its prefix.
    /// </summary>
    public static class CountryList
    {
        // The country file. Each line is PrimaryPrefix,CountryName,DXCC,Continent,CQ,ITU,Lat,Long,TZ,aliases;
        // where the aliases are prefixes separated by spaces and an alias starting with '=' is a whole call.
        public static string countryFilePath = "/usr/share/hamradio-files/cty.csv";

        public static string[] countryNameUnique = new string[0];
        public static int countryCounterUnique = 0;

        // Each prefix and each whole call leads to its country name and the country's primary prefix.
        static Dictionary<string, string[]> prefixes = new Dictionary<string, string[]>();
        static Dictionary<string, string[]> wholeCalls = new Dictionary<string, string[]>();

        /// <summary>
        /// Reads the country file into the look-up tables and the sorted list of unique country
        /// names. A missing file leaves everything empty.
        /// </summary>
        public static void OpenCountryFile()
        {
            prefixes = new Dictionary<string, string[]>();
            wholeCalls = new Dictionary<string, string[]>();
            SortedSet<string> names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);

            if (File.Exists(countryFilePath))
            {
                foreach (string line in File.ReadAllLines(countryFilePath))
                {
                    string[] fields = line.Trim().TrimEnd(';').Split(',');
                    if (fields.Length < 10) continue;

                    // The program calls the United States "USA".
                    string name = fields[1] == "United States" ? "USA" : fields[1];
                    string[] country = new string[] { name, fields[0] };
                    names.Add(name);
                    AddAlias(prefixes, fields[0], country);

                    foreach (string alias in fields[9].Split(' '))
                    {
                        // Override suffixes such as (5)[8]<..>{..}~..~ are cut off.
                        int cut = alias.IndexOfAny(new char[] { '(', '[', '<', '{', '~' });
                        string entry = (cut >= 0 ? alias.Substring(0, cut) : alias).ToUpper();
                        if (entry.StartsWith("="))
                            AddAlias(wholeCalls, entry.Substring(1), country);
                        else
                            AddAlias(prefixes, entry, country);
                    }
                }
            }

            countryNameUnique = new string[names.Count];
            names.CopyTo(countryNameUnique);
            countryCounterUnique = countryNameUnique.Length;
        }

        // The first entry for a prefix or call is kept.
        static void AddAlias(Dictionary<string, string[]> table, string key, string[] country)
        {
            if (key.Length > 0 && !table.ContainsKey(key))
                table.Add(key, country);
        }

        /// <summary>
        /// The country of a call: a whole-call entry first, otherwise the longest matching prefix.
        /// The prefix given back is the matching prefix, or the country's primary prefix for a
        /// whole-call match. Returns "" and an empty prefix when nothing matches.
        /// </summary>
        public static string LookupCountry(string call, out string prefix)
        {
            prefix = "";
            call = (call ?? "").Trim().ToUpper();
            if (call.Length == 0) return "";

            string[] country;
            if (wholeCalls.TryGetValue(call, out country))
            {
                prefix = country[1];
            }
            else
            {
                country = null;
                for (int i = call.Length; i > 0 && country == null; i--)
                {
                    if (prefixes.TryGetValue(call.Substring(0, i), out country))
                        prefix = call.Substring(0, i);
                }
                if (country == null) return "";
            }

            // A Canadian prefix without a district digit, such as VE for VE1ABC, is shown with the
            // call's letters and first digit (VE1) so the province can be read from it.
            Match district = Regex.Match(call, "^[A-Z]+[0-9]");
            if (country[0] == "Canada" && !Regex.IsMatch(prefix, "[0-9]") && district.Success)
                prefix = district.Value;

            return country[0];
        }
    }
}
