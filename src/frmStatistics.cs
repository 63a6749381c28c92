using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// View > Statistics: the log's contacts per band and mode with totals, and its points,
    /// multipliers and score.
    /// </summary>
    public class frmStatistics : Form
    {
        static readonly string[] bands = { "160", "80", "40", "20", "15", "10", "6", "2" };

        public frmStatistics()
        {
            Text = "Statistics";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 330);

            // One row per contest band, then any other band the log holds, and a column per
            // contest mode; the score is points times multipliers, as the main window shows it.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("{0,-8}{1,7}{2,7}{3,7}{4,8}", "Band", "PH", "CW", "DIG", "Total"));
            foreach (string band in bands.Concat(QSOList.QSOlist.Select(q => q.fldBand)).Distinct())
                AppendRow(sb, band + " m", QSOList.QSOlist.Where(q => q.fldBand == band).ToList());
            AppendRow(sb, "Total", QSOList.QSOlist);

            int points = (int)MainWorker.TotalContactPoints;
            int multipliers = OtherMultiplierLists.TotalMultipliers();
            sb.AppendLine();
            sb.AppendLine("Points:       " + points.ToString("N0"));
            sb.AppendLine("Multipliers:  " + multipliers.ToString("N0"));
            sb.AppendLine("Score:        " + (points * multipliers).ToString("N0"));

            FormFunctions.AddReadOnlyText(this, "txtStatistics", sb.ToString(), 10);
        }

        static void AppendRow(StringBuilder sb, string label, List<VariablesQSORecord> qsos)
        {
            sb.AppendLine(string.Format("{0,-8}{1,7}{2,7}{3,7}{4,8}", label,
                qsos.Count(q => q.fldModeContest == "PH"), qsos.Count(q => q.fldModeContest == "CW"),
                qsos.Count(q => q.fldModeContest == "DIG"), qsos.Count));
        }
    }
}
