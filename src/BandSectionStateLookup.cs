using System.Text.RegularExpressions;

namespace ZalleDor
{
    /// <summary>
    /// The Canadian province or territory read from a prefix or call.
    /// </summary>
    public static class BandSectionStateLookup
    {
        // The province for each district digit 0 to 9 of the usual prefixes (VE, VA and the like).
        static readonly string[] districts = { "", "NS", "QC", "ON", "MB", "SK", "AB", "BC", "NWT", "NB" };

        /// <summary>
        /// The province of a Canadian prefix or whole call, from its letters and first digit, in the
        /// older codes (NF, LB, PEI, NWT) the caller maps. VO1 is Newfoundland (NF), VO2 Labrador
        /// (LB), VY0 Nunavut (NU), VY1 Yukon (YT), VY2 Prince Edward Island (PEI); otherwise the
        /// digit decides, as VE3 for Ontario. The mode is not used. Returns "" when unknown.
        /// </summary>
        public static string CanadianSectionFromCall(string prefix, int mode)
        {
            Match m = Regex.Match((prefix ?? "").Trim().ToUpper(), "^([A-Z]+)([0-9])");
            if (!m.Success) return "";
            string letters = m.Groups[1].Value;
            int digit = m.Groups[2].Value[0] - '0';

            if (letters == "VO")
                return digit == 1 ? "NF" : digit == 2 ? "LB" : "";
            if (letters == "VY")
                return digit == 0 ? "NU" : digit == 1 ? "YT" : digit == 2 ? "PEI" : "";
            return districts[digit];
        }
    }
}
