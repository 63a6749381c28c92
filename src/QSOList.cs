using System.Collections.Generic;

namespace ZalleDor
{
    /// <summary>
    /// One contact of the log, as stored in the table tblcontacts.
    /// </summary>
    public class VariablesQSORecord
    {
        public int fldPrimaryKey;
        public string fldCall = "";
        public string fldDateStr = "";      // yyyy/MM/dd, UTC
        public string fldTimeOnStr = "";    // HH:mm, UTC
        public string fldBand = "";         // meters, such as 20
        public string fldMode = "";         // as typed, such as SSB, CW, FT8
        public string fldModeContest = "";  // PH, CW or DIG
        public string fldFrequency = "";    // MHz
        public string fldRSTs = "";
        public string fldRSTr = "";
        public string fldNameR = "";
        public string fldSPCNum = "";       // state, province or country
        public string fldCountyR = "";      // their Maryland county
        public string fldCategory = "";
        public string fldClass = "";
        public string fldCountryWorked = "";
        public string fldPrefix = "";
        public int fldPoints;
        public string fldComputerName = "";
        public string fldCountyS = "";      // the operator's own county

        public VariablesQSORecord Copy()
        {
            return (VariablesQSORecord)MemberwiseClone();
        }
    }

    public class QSOList
    {
        public static List<VariablesQSORecord> QSOlist = new List<VariablesQSORecord>();
    }

    public class QSOListTemp
    {
        public static List<VariablesQSORecord> QSOlistTemp = new List<VariablesQSORecord>();
    }
}
