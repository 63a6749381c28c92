using System;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// Maryland QSO Party duplicates: a station counts once per band and PH/CW/DIG mode group,
    /// and again from each new county of theirs or of the operator's own.
    /// </summary>
    public static class DupeCheck
    {
        /// <summary>
        /// "" when the call is no duplicate on the current band and mode; otherwise the message.
        /// A county left empty where the earlier contact had one gives the conditional
        /// "DUPLICATE IF ..." message.
        /// </summary>
        public static string DupeCheckFromList(string call, string countyR, string userCounty)
        {
            call = call.Trim().ToUpper();
            string county = CountyClass.ConvertABBRToCounty(countyR, true);
            if (county.Length == 0)
                county = countyR.Trim();
            string group = RigInterface.PH_CWorDig(Variables.currentMode);

            foreach (VariablesQSORecord q in QSOList.QSOlist)
            {
                if (q.fldCall != call || q.fldBand != Variables.currentBand || q.fldModeContest != group || q.fldCountyS != userCounty)
                    continue;

                if (county.Length == 0 && q.fldCountyR.Length > 0)
                    return "DUPLICATE IF " + call + " IS STILL IN " + q.fldCountyR.ToUpper() + " COUNTY.";

                if (String.Equals(county, q.fldCountyR, StringComparison.OrdinalIgnoreCase))
                    return "DUPLICATE!  " + call + " was worked on " + q.fldBand + "m " + group + " at " + q.fldDateStr + " " + q.fldTimeOnStr + ".";
            }
            return "";
        }

        /// <summary>
        /// Shows only the earlier contacts with this call in the list; with none, the whole log.
        /// </summary>
        public static void ListPrevousContacts(string call, ListView list)
        {
            call = call.Trim().ToUpper();
            if (!QSOList.QSOlist.Exists(q => q.fldCall == call))
            {
                MainWorker.ListCallsInMainList(list.FindForm(), list, -1);
                return;
            }
            list.BeginUpdate();
            list.Items.Clear();
            foreach (VariablesQSORecord q in QSOList.QSOlist)
            {
                if (q.fldCall == call)
                    list.Items.Add(MainWorker.ListItem(q));
            }
            list.EndUpdate();
        }
    }
}
