using System;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// The 23 Maryland counties and Baltimore City, with their contest abbreviations.
    /// </summary>
    public static class CountyList
    {
        public static string[] CCounty = { "Allegany", "Anne Arundel", "Baltimore", "Baltimore City", "Calvert", "Caroline",
            "Carroll", "Cecil", "Charles", "Dorchester", "Frederick", "Garrett", "Harford", "Howard", "Kent", "Montgomery",
            "Prince George's", "Queen Anne's", "Somerset", "St. Mary's", "Talbot", "Washington", "Wicomico", "Worcester" };

        public static string[] CCountyAbbr = { "ALLE", "ANNE", "BALT", "BCIT", "CALV", "CARO",
            "CARR", "CECI", "CHAR", "DORC", "FRED", "GARR", "HARF", "HOWA", "KENT", "MONT",
            "PRIN", "QUEE", "SOME", "STMA", "TALB", "WASH", "WICO", "WORC" };

        public static int countyCounter = 24;
    }

    public static class CountyClass
    {
        // Completion in the county box matches abbreviations instead of names.
        public static bool AutofillByAbbreviation = false;

        /// <summary>
        /// The full county name of an abbreviation, or "" when it is none.
        /// </summary>
        public static string ConvertABBRToCounty(string abbr, bool ignoreCase)
        {
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            for (int i = 0; i < CountyList.countyCounter; i++)
            {
                if (String.Equals(CountyList.CCountyAbbr[i], abbr.Trim(), comparison))
                    return CountyList.CCounty[i];
            }
            return "";
        }

        /// <summary>
        /// The county's name as the list spells it, or "" when it is no Maryland county.
        /// </summary>
        public static string CheckIfValidCounty(string county)
        {
            for (int i = 0; i < CountyList.countyCounter; i++)
            {
                if (String.Equals(CountyList.CCounty[i], county.Trim(), StringComparison.OrdinalIgnoreCase))
                    return CountyList.CCounty[i];
            }
            return "";
        }

        /// <summary>
        /// A county typed into the state box of a US station is moved into an empty county box,
        /// and the state box gets the county's state.
        /// </summary>
        public static void CheckIfCountyInSPCField(TextBox spc, TextBox county, string state, string country)
        {
            if (county.TextLength > 0 || (country.Length > 0 && country != "USA"))
                return;

            string name = ConvertABBRToCounty(spc.Text, true);
            if (name.Length == 0)
                name = CheckIfValidCounty(spc.Text);

            if (name.Length > 0)
            {
                county.Text = name;
                spc.Text = state;
            }
        }
    }
}
