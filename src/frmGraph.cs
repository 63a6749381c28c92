using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// View > Graph: the log's contacts per UTC hour as bars, from the first contact's hour to the
    /// last one's.
    /// </summary>
    public class frmGraph : Form
    {
        // The contacts of each UTC hour, every hour of the log's span present, empty ones as 0.
        public readonly SortedDictionary<DateTime, int> ContactsPerHour = new SortedDictionary<DateTime, int>();

        public frmGraph()
        {
            Text = "Contacts per UTC Hour";
            ClientSize = new Size(640, 320);
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;

            foreach (VariablesQSORecord q in QSOList.QSOlist)
            {
                DateTime time;
                if (!DateTime.TryParseExact(q.fldDateStr + " " + q.fldTimeOnStr, "yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                    continue;
                DateTime hour = time.Date.AddHours(time.Hour);
                int count;
                ContactsPerHour.TryGetValue(hour, out count);
                ContactsPerHour[hour] = count + 1;
            }

            if (ContactsPerHour.Count > 0)
            {
                DateTime last = ContactsPerHour.Keys.Max();
                for (DateTime h = ContactsPerHour.Keys.Min(); h < last; h = h.AddHours(1))
                {
                    if (!ContactsPerHour.ContainsKey(h))
                        ContactsPerHour[h] = 0;
                }
            }

            Paint += frmGraph_Paint;
        }

        void frmGraph_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (ContactsPerHour.Count == 0)
            {
                g.DrawString("No contacts in the log.", Font, Brushes.Black, 10, 10);
                return;
            }

            // Each hour gets an equal slot; bar heights are scaled to the busiest hour, with the
            // count above each bar and the hour (HH) below it.
            int max = ContactsPerHour.Values.Max();
            float slot = (ClientSize.Width - 20f) / ContactsPerHour.Count;
            float bottom = ClientSize.Height - 25f;
            float height = bottom - 30f;
            float x = 10f;
            foreach (KeyValuePair<DateTime, int> hour in ContactsPerHour)
            {
                float h = height * hour.Value / max;
                g.FillRectangle(Brushes.SteelBlue, x + 2, bottom - h, Math.Max(slot - 4, 1), h);
                g.DrawString(hour.Value.ToString(), Font, Brushes.Black, x, bottom - h - 15);
                g.DrawString(hour.Key.ToString("HH"), Font, Brushes.Black, x, bottom + 4);
                x += slot;
            }
        }
    }
}
