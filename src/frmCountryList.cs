using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// View > Country List: every country of the country list, those worked in this log marked.
    /// </summary>
    public class frmCountryList : Form
    {
        public frmCountryList()
        {
            Text = "Country List";
            ClientSize = new Size(360, 480);

            ListView lvCountries = new ListView
            {
                Name = "lvCountries",
                View = View.Details,
                FullRowSelect = true,
                Dock = DockStyle.Fill
            };
            lvCountries.Columns.Add("Country", 240);
            lvCountries.Columns.Add("Worked", 80);

            // A country counts as worked when a contact's country or its state/country field
            // names it.
            int worked = 0;
            for (int i = 0; i < CountryList.countryCounterUnique; i++)
            {
                string country = CountryList.countryNameUnique[i];
                bool isWorked = QSOList.QSOlist.Any(q =>
                    string.Equals(q.fldCountryWorked, country, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(q.fldSPCNum, country, StringComparison.OrdinalIgnoreCase));
                ListViewItem item = lvCountries.Items.Add(country);
                item.SubItems.Add(isWorked ? "Worked" : "");
                if (isWorked)
                    worked++;
            }
            Text += " - " + worked + " of " + CountryList.countryCounterUnique + " worked";
            Controls.Add(lvCountries);
        }
    }
}
