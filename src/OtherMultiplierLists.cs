using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// The multipliers worked: states, provinces and countries, and Maryland counties, each
    /// counted once per band and PH/CW/DIG mode group.
    /// </summary>
    public static class OtherMultiplierLists
    {
        // Keys are band|mode group|state or county.
        static HashSet<string> worked = new HashSet<string>();
        static HashSet<string> workedCounties = new HashSet<string>();

        public static void ClearMultiplierLists()
        {
            worked.Clear();
            workedCounties.Clear();
        }

        public static void AddToList(string band, string modeGroup, string spc)
        {
            if (spc.Length > 0)
                worked.Add(band + "|" + modeGroup + "|" + spc);
        }

        public static void AddToListCounty(string band, string modeGroup, string county)
        {
            if (county.Length > 0)
                workedCounties.Add(band + "|" + modeGroup + "|" + county);
        }

        public static int TotalMultipliers()
        {
            return worked.Count + workedCounties.Count;
        }

        static string[] WorkedOn(HashSet<string> list, string band, string modeGroup)
        {
            string start = band + "|" + modeGroup + "|";
            return list.Where(k => k.StartsWith(start)).Select(k => k.Substring(start.Length)).OrderBy(k => k).ToArray();
        }

        static void Fill(Form form, ListBox box, string[] items)
        {
            form.Invoke((MethodInvoker)delegate
            {
                box.Items.Clear();
                box.Items.AddRange(items);
            });
        }

        /// <summary>
        /// The countries worked on the band and mode group: entries longer than a state
        /// abbreviation.
        /// </summary>
        public static void RefreshListboxForCurrentBand(Form form, ListBox box, string band, string modeGroup)
        {
            Fill(form, box, WorkedOn(worked, band, modeGroup).Where(s => s.Length > 3).ToArray());
        }

        public static void RefreshListboxForCurrentBandCounties(Form form, ListBox box, string band, string modeGroup)
        {
            Fill(form, box, WorkedOn(workedCounties, band, modeGroup));
        }

        /// <summary>
        /// The counties still needed: all counties less those in the worked list.
        /// </summary>
        public static void RefreshCountyRemainingListboxOnLoad(Form form, ListBox workedBox, ListBox remainingBox)
        {
            Fill(form, remainingBox, CountyList.CCounty.Where(c => !workedBox.Items.Contains(c)).ToArray());
        }

        /// <summary>
        /// Section labels worked on the current band and mode group take the worked colour; the
        /// others the needed colour.
        /// </summary>
        public static void ColorSectionsOnLoad(Form form)
        {
            string[] sections = WorkedOn(worked, Variables.currentBand, RigInterface.PH_CWorDig(Variables.currentMode));
            form.Invoke((MethodInvoker)delegate
            {
                for (int i = 0; i < MainWorker.SectionCounter; i++)
                    MainWorker.lblSecCtl[i].ForeColor = sections.Contains(MainWorker.lblSecAbbr[i]) ? Variables.MultiplierColorWorked : Variables.MultiplierColorNeededSpot;
            });
        }

        public static void ColorSectionsSingle(Form form, string section)
        {
            form.Invoke((MethodInvoker)delegate
            {
                for (int i = 0; i < MainWorker.SectionCounter; i++)
                {
                    if (MainWorker.lblSecAbbr[i] == section)
                        MainWorker.lblSecCtl[i].ForeColor = Variables.MultiplierColorWorked;
                }
            });
        }
    }
}
