/*
 * Drives Form1's menu commands: each handler is invoked by reflection while a timer waits for the
 * window it opens and acts on it, and every message box raised is answered and its text collected.
 * The tests then check what the command produced: the Cabrillo file and its QSO lines, statistics
 * and privilege text, per-hour graph counts, worked marks in the country list, a saved setting,
 * the About text and the registration lockout. Some tests add records straight to QSOList.QSOlist
 * or swap static CountryList fields, restoring the fields in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleDor;

public class MenuWindowTests
{
    /// <summary>
    /// Runs a menu handler of Form1; once its window is open, act fills it, clicks its button or
    /// closes it. Every MessageBox is answered and the text of all of them returned.
    /// </summary>
    static string Open<T>(Form1 form, string handler, Action<T> act) where T : Form
    {
        // The timer keeps ticking while the window stays open, so done makes act run only once.
        bool done = false;
        // A Forms timer ticks on the UI thread, so it still fires while the handler's modal window
        // is pumping messages.
        Timer t = new Timer { Interval = 100 };
        t.Tick += (s, e) =>
        {
            T w = Application.OpenForms.OfType<T>().FirstOrDefault();
            if (w != null && !done)
            {
                done = true;
                act(w);
            }
        };
        t.Start();
        try
        {
            // The handler runs inside AnswerMessageBoxes so boxes raised by act are answered too;
            // WaitFor returns once act has run or after its five-second limit.
            return Ui.AnswerMessageBoxes(() => { Ui.Call(form, handler, null, EventArgs.Empty); Ui.WaitFor(() => done); });
        }
        finally { t.Stop(); t.Dispose(); }
    }

    static VariablesQSORecord Qso(string call, string time, string band, string freq, string mode, string spc, string countyR, string countyS)
    {
        // Every record gets the same date, 2024/09/07, which QSO lines print as 2024-09-07.
        return new VariablesQSORecord { fldCall = call, fldDateStr = "2024/09/07", fldTimeOnStr = time, fldBand = band,
            fldFrequency = freq, fldModeContest = mode, fldSPCNum = spc, fldCountyR = countyR, fldCountyS = countyS };
    }

    [Fact]
    public void CabrilloRefusesEmptyEntriesThenWritesOneLinePerContact()
    {
        Form1 form = Ui.Start();
        Ui.Log(form, "W1AW", "CT");
        Ui.Log(form, "K3ABC", "MD", "Howard");
        // The first write has an empty email and must be refused with a message; the second runs
        // after name, address and email are all filled.
        string text = Open<frmCabrillo>(form, "writeCabrilloFileToolStripMenuItem_Click", w =>
        {
            Ui.Get<TextBox>(w, "txtEmail").Text = "";
            Ui.Call(w, "btnWrite_Click", null, EventArgs.Empty);
            foreach (string box in new[] { "txtName", "txtAddress", "txtEmail" })
                Ui.Get<TextBox>(w, box).Text = "x";
            Ui.Call(w, "btnWrite_Click", null, EventArgs.Empty);
        });
        // The log is named after the station call and written to the settings folder, and the
        // confirming message names its path.
        string path = Path.Combine(MainWorker.userPathSettings, "K3MD.log");
        Assert.Contains("Please fill in", text);
        Assert.Contains(path, text);
        string[] lines = File.ReadAllLines(path);
        Assert.Contains("CONTEST: MD-QSO-PARTY", lines);
        // The location comes from the station county, Howard, sent as HOWA.
        Assert.Contains("LOCATION: HOWA", lines);
        string[] qsos = lines.Where(l => l.StartsWith("QSO:")).ToArray();
        Assert.Equal(2, qsos.Length);
        Assert.EndsWith(" K3MD HOWA W1AW CT", qsos[0]);
        // An in-state contact sends its county instead of its state, so K3ABC in MD, Howard, ends
        // with HOWA.
        Assert.EndsWith(" K3MD HOWA K3ABC HOWA", qsos[1]);
    }

    /// <summary>
    /// Worked rows: 14.250 MHz gives 14250; an empty 40 m frequency gives 7000 and an empty sent
    /// county falls back to PA, while Baltimore City becomes BCIT; on 6 m the frequency prints as
    /// 50, DIG as DG and Germany as DX.
    /// </summary>
    [Theory]
    [InlineData("20", "14.250", "PH", "CT", "", "Howard", "QSO: 14250 PH 2024-09-07 1405 K3MD HOWA W1AW CT")]
    [InlineData("40", "", "CW", "MD", "Baltimore City", "", "QSO: 7000 CW 2024-09-07 1405 K3MD PA W1AW BCIT")]
    [InlineData("6", "50.125", "DIG", "Germany", "", "Howard", "QSO: 50 DG 2024-09-07 1405 K3MD HOWA W1AW DX")]
    public void CabrilloLineTakesFrequencyModeAndExchanges(string band, string freq, string mode, string spc, string countyR, string countyS, string line)
    {
        // QSOLine is static and takes the record, the station call and the location used when the
        // sent county is empty.
        Assert.Equal(line, frmCabrillo.QSOLine(Qso("W1AW", "14:05", band, freq, mode, spc, countyR, countyS), "K3MD", "PA"));
    }

    [Fact]
    public void StatisticsCountsBandsAndModes()
    {
        Form1 form = Ui.Start();
        Ui.Log(form, "W1AW", "CT");
        Ui.Log(form, "K3ABC", "MD", "Howard");
        string stats = "";
        Open<frmStatistics>(form, "statisticsToolStripMenuItem_Click", w => { stats = Ui.Get<TextBox>(w, "txtStatistics").Text; w.Close(); });
        // Both contacts are on 20 m, so the first and last columns hold 2 and the middle three
        // hold 0, in the same widths the window uses.
        Assert.Contains(string.Format("{0,-8}{1,7}{2,7}{3,7}{4,8}", "20 m", 2, 0, 0, 2), stats);
        Assert.Contains(string.Format("{0,-8}{1,7}{2,7}{3,7}{4,8}", "Total", 2, 0, 0, 2), stats);
        int points = QSOList.QSOlist.Sum(q => q.fldPoints);
        // The score is the sum of the logged points times the total multipliers, formatted with N0
        // grouping.
        Assert.Contains("Score:        " + (points * OtherMultiplierLists.TotalMultipliers()).ToString("N0"), stats);
    }

    [Fact]
    public void GraphCountsEveryHourOfTheLog()
    {
        Form1 form = Ui.Start();
        // Records are added straight to the log, so no entry handling or worker runs for them.
        QSOList.QSOlist.Add(Qso("W1AW", "14:05", "20", "", "PH", "CT", "", "Howard"));
        QSOList.QSOlist.Add(Qso("W2AW", "14:50", "20", "", "PH", "NY", "", "Howard"));
        QSOList.QSOlist.Add(Qso("W3AW", "16:10", "20", "", "PH", "PA", "", "Howard"));
        int[] counts = null;
        Open<frmGraph>(form, "graphToolStripMenuItem1_Click", w => { counts = w.ContactsPerHour.Values.ToArray(); w.Close(); });
        // 14:05 and 14:50 fall in one hour, none in the next and 16:10 in the third, so the empty
        // hour between is counted as 0.
        Assert.Equal(new[] { 2, 0, 1 }, counts);
    }

    [Fact]
    public void CountryListMarksWorkedCountries()
    {
        Form1 form = Ui.Start();
        string[] names = CountryList.countryNameUnique;
        int count = CountryList.countryCounterUnique;
        // The unique-country list is replaced with three names and restored in finally, since it
        // is static.
        CountryList.countryNameUnique = new[] { "Canada", "Germany", "Japan" };
        CountryList.countryCounterUnique = 3;
        QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = "DL1AB", fldCountryWorked = "Germany" });
        // Germany counts through fldCountryWorked and Japan through fldSPCNum, so both places mark
        // a country worked.
        QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = "JA1AB", fldSPCNum = "Japan" });
        string marks = "";
        try
        {
            Open<frmCountryList>(form, "countryListToolStripMenuItem_Click", w =>
            {
                marks = string.Join(",", Ui.Get<ListView>(w, "lvCountries").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                w.Close();
            });
        }
        finally
        {
            CountryList.countryNameUnique = names;
            CountryList.countryCounterUnique = count;
        }
        // Canada was not worked, so its mark is empty and the joined string starts with a comma.
        Assert.Equal(",Worked,Worked", marks);
    }

    [Fact]
    public void FrequencyPrivilegesListsClassesBandByBand()
    {
        Form1 form = Ui.Start();
        string text = "";
        Open<frmFrequencyPrivileges>(form, "frequencyPrivilegesToolStripMenuItem_Click", w => { text = Ui.Get<TextBox>(w, "txtPrivileges").Text; w.Close(); });
        Assert.Contains("General:       14.025-14.150 CW/data; 14.225-14.350 CW/phone", text);
    }

    [Fact]
    public void VoiceNavigationIsSaved()
    {
        Form1 form = Ui.Start();
        Open<frmVoiceNavigation>(form, "voiceNavigationToolStripMenuItem_Click", w =>
        {
            Ui.Get<RadioButton>(w, "rdoVoice2").Checked = true;
            Ui.Call(w, "btnOK_Click", null, EventArgs.Empty);
        });
        // Clearing the value and reloading proves that 2 was written to the settings, not just
        // kept in memory; it is cleared again afterwards for later tests.
        Variables.VoiceNavigationEnabled = 0;
        Variables.LoadSettings();
        Assert.Equal(2, Variables.VoiceNavigationEnabled);
        Variables.VoiceNavigationEnabled = 0;
    }

    [Fact]
    public void AboutShowsNameCallAndStatus()
    {
        Form1 form = Ui.Start();
        // About shows a plain message box, so no window timer is needed.
        string text = Ui.AnswerMessageBoxes(() => Ui.Call(form, "aboutToolStripMenuItem_Click", null, EventArgs.Empty));
        Assert.Contains("Maryland QSO Party Contest Log", text);
        Assert.Contains("K3MD", text);
        Assert.Contains("Not registered", text);
    }

    [Fact]
    public void RegistrationIsRefusedAndThreeTriesCloseTheProgram()
    {
        Form1 form = Ui.Start();
        string text = "";
        // The same password is tried three times; the third refusal closes the program.
        for (int i = 0; i < 3; i++)
        {
            text += Open<frmSplash>(form, "registerToolStripMenuItem_Click", w =>
            {
                Ui.Get<TextBox>(w, "txtPassword").Text = "123456";
                Ui.Call(w, "btnRegister_Click", null, EventArgs.Empty);
            });
        }
        Assert.Contains("not valid", text);
        Assert.Contains("too many invalid attempts", text);
        // After the refusals the status stays empty and the main form has been disposed.
        Assert.Equal("", Variables.userPasswordStatus);
        Assert.True(form.IsDisposed);
    }
}
