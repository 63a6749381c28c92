/*
 * Shows a fixed table of US HF band segments for each licence class as plain text. The constructor
 * walks the privileges rows in order and writes the band name, then one line per class, then a
 * blank line. It hands the finished text to FormFunctions.AddReadOnlyText along with the name
 * txtPrivileges and 9. No log or settings data is read, so every open of the form shows the same
 * text.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// View > Frequency Privileges: the US amateur HF segments (FCC Part 97, Region 2) of each
    /// licence class, band by band, in MHz. Data includes RTTY; phone segments also allow image.
    /// </summary>
    public class frmFrequencyPrivileges : Form
    {
        /// <summary>
        /// The order here must match columns 1 to 4 of each privileges row, because class i is
        /// paired with band[i + 1].
        /// </summary>
        static readonly string[] classes = { "Technician", "General", "Advanced", "Amateur Extra" };

        // Per band: its name, then the segments of Technician, General, Advanced and Amateur Extra.
        static readonly string[][] privileges =
        {
            new[] { "160 m", "None", "1.800-2.000 CW/phone/data", "1.800-2.000 CW/phone/data", "1.800-2.000 CW/phone/data" },
            new[] { "80 m", "3.525-3.600 CW only, 200 W", "3.525-3.600 CW/data; 3.800-4.000 CW/phone",
                "3.525-3.600 CW/data; 3.700-4.000 CW/phone", "3.500-3.600 CW/data; 3.600-4.000 CW/phone" },
            new[] { "60 m", "None", "5 channels (5.332, 5.348, 5.3585, 5.373, 5.405 center) USB/CW/data, 100 W ERP",
                "Same as General", "Same as General" },
            new[] { "40 m", "7.025-7.125 CW only, 200 W", "7.025-7.125 CW/data; 7.175-7.300 CW/phone",
                "7.025-7.125 CW/data; 7.125-7.300 CW/phone", "7.000-7.125 CW/data; 7.125-7.300 CW/phone" },
            new[] { "30 m", "None", "10.100-10.150 CW/data, 200 W", "10.100-10.150 CW/data, 200 W", "10.100-10.150 CW/data, 200 W" },
            new[] { "20 m", "None", "14.025-14.150 CW/data; 14.225-14.350 CW/phone",
                "14.025-14.150 CW/data; 14.175-14.350 CW/phone", "14.000-14.150 CW/data; 14.150-14.350 CW/phone" },
            new[] { "17 m", "None", "18.068-18.110 CW/data; 18.110-18.168 CW/phone",
                "18.068-18.110 CW/data; 18.110-18.168 CW/phone", "18.068-18.110 CW/data; 18.110-18.168 CW/phone" },
            new[] { "15 m", "21.025-21.200 CW only, 200 W", "21.025-21.200 CW/data; 21.275-21.450 CW/phone",
                "21.025-21.200 CW/data; 21.225-21.450 CW/phone", "21.000-21.200 CW/data; 21.200-21.450 CW/phone" },
            new[] { "12 m", "None", "24.890-24.930 CW/data; 24.930-24.990 CW/phone",
                "24.890-24.930 CW/data; 24.930-24.990 CW/phone", "24.890-24.930 CW/data; 24.930-24.990 CW/phone" },
            new[] { "10 m", "28.000-28.300 CW/data; 28.300-28.500 CW/phone, 200 W", "28.000-28.300 CW/data; 28.300-29.700 CW/phone",
                "28.000-28.300 CW/data; 28.300-29.700 CW/phone", "28.000-28.300 CW/data; 28.300-29.700 CW/phone" }
        };

        /// <summary>
        /// Every privileges row must hold exactly five entries, the band name and one per class; a
        /// shorter row throws IndexOutOfRangeException in the loop below.
        /// </summary>
        public frmFrequencyPrivileges()
        {
            Text = "US Amateur HF Frequency Privileges (MHz)";
            ClientSize = new Size(720, 560);

            StringBuilder sb = new StringBuilder();
            foreach (string[] band in privileges)
            {
                sb.AppendLine(band[0]);
                for (int i = 0; i < classes.Length; i++)
                    sb.AppendLine(string.Format("    {0,-15}{1}", classes[i] + ":", band[i + 1]));
                // The empty line separates one band's block from the next.
                sb.AppendLine();
            }

            FormFunctions.AddReadOnlyText(this, "txtPrivileges", sb.ToString(), 9);
        }
    }
}
