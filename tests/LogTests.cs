/*
 * These xUnit tests drive the main form Form1 the way a user would. They type into the entry
 * boxes, press Enter, click menus and call event handlers by name. Each test then checks the
 * SQLite log file, the in-memory QSOList.QSOlist, the list view, the labels and the multiplier
 * lists. Several tests restart the form to show that the log and settings are read back. Records
 * are also added straight through MainWorker.AddRecord to set up a log without going through the
 * entry checks. QSOList, Variables and DXSpotsListACLog are static, so a test that changes them
 * clears them before it ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using Xunit;
using ZalleDor;

public class LogTests
{
    /// <summary>
    /// Builds a 1-point 20 m phone contact from PA on the given date and time, ready for
    /// MainWorker.AddRecord.
    /// </summary>
    static VariablesQSORecord Record(string call, string date, string time)
    {
        return new VariablesQSORecord { fldCall = call, fldDateStr = date, fldTimeOnStr = time, fldBand = "20", fldMode = "SSB", fldModeContest = "PH", fldSPCNum = "PA", fldPoints = 1 };
    }

    [Fact]
    public void EnterLogsTheContactToFileListScoresAndMultipliers()
    {
        Form1 form = Ui.Start();
        // The call is typed in lower case; the next checks expect it stored upper case as W3ABC.
        Ui.Log(form, "w3abc", "PA");
        // MONT is an abbreviation and is expected to be stored as the remote county Montgomery.
        // The sent county Howard is expected even though neither call typed it.
        Ui.Log(form, "K3XYZ", "MD", "MONT");

        Assert.Equal(2, MainWorker.LastKeyInFile(MainWorker.userPathFile));
        Assert.Equal("W3ABC", QSOList.QSOlist[0].fldCall);
        Assert.Equal("Montgomery", QSOList.QSOlist[1].fldCountyR);
        Assert.Equal("Howard", QSOList.QSOlist[1].fldCountyS);
        Assert.Equal(2, Ui.Get<ListView>(form, "listView1").Items.Count);
        Assert.Equal("2", Ui.Get<Label>(form, "lblQSO1").Text);
        Assert.Equal("6", Ui.Get<Label>(form, "lblQSOPoints").Text);   // 2 points x 3 multipliers (PA, MD, Montgomery)
        Assert.Equal("6", Ui.Get<Label>(form, "lblQSO20").Text);
        Assert.Contains("Montgomery", Ui.Get<ListBox>(form, "lstCountyW").Items.Cast<string>());
        // 23 is the 24 Maryland counties shown on a fresh band, minus the one county, Montgomery,
        // worked here.
        Assert.Equal("Cty Rem - 23", Ui.Get<Label>(form, "lblCountyR").Text);
        Assert.Equal(Variables.MultiplierColorWorked, Ui.Get<Label>(form, "lblSecPA").ForeColor);
        Assert.Equal("", Ui.Get<TextBox>(form, "txtEntryCall").Text);

        // Another start of the program reads the same log back.
        form = Ui.Restart(form);
        Assert.Equal(2, QSOList.QSOlist.Count);

        // Another program holds the file locked: Enter shows why the contact was not logged and
        // keeps it in the boxes, and once the lock is gone the file checks go on.
        using (SqliteConnection other = new SqliteConnection("Data Source=" + MainWorker.userPathFile + ";Pooling=False"))
        {
            // BEGIN EXCLUSIVE on a second, unpooled connection holds the file locked until that
            // connection is disposed. The one-unit DefaultTimeout makes the form's add fail
            // quickly instead of waiting.
            other.Open();
            new SqliteCommand("BEGIN EXCLUSIVE", other).ExecuteNonQuery();
            AccessDatabaseManager.Connection(MainWorker.userPathFile).DefaultTimeout = 1;
            Ui.Get<TextBox>(form, "txtEntryCall").Text = "W3LCK";
            Ui.Get<TextBox>(form, "txtEntrySpcNum").Text = "PA";
            BackgroundWorker worker = Ui.Field<BackgroundWorker>(form, "backgroundWorker1");
            string shown = Ui.AnswerMessageBoxes(() => { Ui.Key(form, "txtEntryCall", '\r'); Ui.WaitFor(() => !worker.IsBusy, 10000); });
            Assert.Contains("locked", shown);
            Assert.Contains("Error adding the contact to the log.", shown);
        }
        // After the failed add, the typed call is still in the entry box.
        Assert.Equal("W3LCK", Ui.Get<TextBox>(form, "txtEntryCall").Text);
        // The other connection has been disposed by now, so the lock is gone. A record written
        // straight to the file must reach QSOList within the wait.
        MainWorker.AddRecord(Record("W3OTH", "2026/09/05", "14:00"), 1);
        Ui.WaitFor(() => QSOList.QSOlist.Count == 3);
        Assert.Equal("W3OTH", QSOList.QSOlist.Last().fldCall);
        form.Close();
    }

    [Fact]
    public void DuplicatesBadCountiesAndBadAbbreviationsAreRefused()
    {
        Form1 form = Ui.Start();
        Ui.Log(form, "W3ABC", "PA");

        // Same call, state, band and mode as the first contact, so Enter reports a duplicate and
        // logs nothing.
        Ui.Get<TextBox>(form, "txtEntryCall").Text = "W3ABC";
        Ui.Get<TextBox>(form, "txtEntrySpcNum").Text = "PA";
        Ui.Key(form, "txtEntryCall", '\r');
        Ui.Pump(300);
        Assert.StartsWith("DUPLICATE", Ui.Get<Label>(form, "lblDialogue").Text);

        Ui.Get<TextBox>(form, "txtEntryCall").Text = "K3AA";
        Ui.Get<TextBox>(form, "txtEntrySpcNum").Text = "MD";
        // An unknown county name is refused with a message naming it.
        Ui.Get<TextBox>(form, "txtEntryCountyR").Text = "Narnia";
        Ui.Key(form, "txtEntryCall", '\r');
        Assert.Equal("Narnia is an invalid county name.", Ui.Get<Label>(form, "lblDialogue").Text);

        Ui.Get<TextBox>(form, "txtEntryCountyR").Text = "";
        // With the county box cleared, the bad state abbreviation is what gets reported.
        Ui.Get<TextBox>(form, "txtEntrySpcNum").Text = "ZZ";
        Ui.Key(form, "txtEntryCall", '\r');
        Assert.Equal("ZZ is an invalid abbreviation.", Ui.Get<Label>(form, "lblDialogue").Text);

        Ui.Pump(300);
        // All three refused entries left the log at its single first contact.
        Assert.Equal(1, QSOList.QSOlist.Count);
        form.Close();
    }

    [Fact]
    public void PostContestModeLogsTheTypedDateAndTimeAndRefusesABadTime()
    {
        Form1 form = Ui.Start();
        // Post-contest mode takes the date and time typed into the boxes instead of the clock.
        Ui.Menu(form, "postContestModeToolStripMenuItem").PerformClick();
        Ui.Get<TextBox>(form, "txtEntryCall").Text = "W3ABC";
        Ui.Get<TextBox>(form, "txtEntrySpcNum").Text = "PA";
        Ui.Get<TextBox>(form, "txtEntryTimeOn").Focus();   // leaving the call fills date and time, so they are typed over after
        Ui.Pump();
        Ui.Get<TextBox>(form, "txtEntryDate").Text = "2026/09/12";
        // Typed as four digits without a colon, the time is expected as 14:32 in the list and
        // again after the restart.
        Ui.Get<TextBox>(form, "txtEntryTimeOn").Text = "1432";
        Ui.Key(form, "txtEntryTimeOn", '\r');
        Ui.WaitFor(() => QSOList.QSOlist.Count == 1);
        ListViewItem item = Ui.Get<ListView>(form, "listView1").Items[0];
        Assert.Equal("2026/09/12 14:32", item.SubItems[2].Text + " " + item.SubItems[3].Text);
        form = Ui.Restart(form);
        Assert.Equal("14:32", QSOList.QSOlist[0].fldTimeOnStr);

        Ui.Menu(form, "postContestModeToolStripMenuItem").PerformClick();
        Ui.Get<TextBox>(form, "txtEntryCall").Text = "K3AA";
        Ui.Get<TextBox>(form, "txtEntrySpcNum").Text = "PA";
        Ui.Get<TextBox>(form, "txtEntryTimeOn").Focus();
        // 25:99 has both hour and minute out of range. It is refused with a message box and no
        // record is added.
        Ui.Get<TextBox>(form, "txtEntryTimeOn").Text = "25:99";
        Assert.Contains("25:99 is an invalid time format.", Ui.AnswerMessageBoxes(() => Ui.Key(form, "txtEntryTimeOn", '\r')));
        Ui.Pump(300);
        Assert.Equal(1, QSOList.QSOlist.Count);
        Ui.Get<TextBox>(form, "txtEntryTimeOn").Text = "";   // else leaving the box on close shows the message again
        form.Close();
    }

    [Fact]
    public void ColumnClickSortsAndSortLogOnDateRebuildsTheFile()
    {
        Form1 form = Ui.Start();
        // The records are added in a mixed order, so they get keys 1, 2 and 3 as W3BBB, W3AAA and
        // W3CCC.
        MainWorker.AddRecord(Record("W3BBB", "2026/09/05", "15:00"), 1);
        MainWorker.AddRecord(Record("W3AAA", "2026/09/05", "14:00"), 1);
        MainWorker.AddRecord(Record("W3CCC", "2026/09/04", "20:00"), 1);
        MainWorker.OpenLogFile(MainWorker.userPathFile);
        ListView list = Ui.Get<ListView>(form, "listView1");
        MainWorker.ListCallsInMainList(form, list, -1);

        // Column 1 holds the call. The first click sorts ascending, and the second click reverses
        // the order, which puts W3CCC first.
        Ui.Call(form, "listView1_ColumnClick", list, new ColumnClickEventArgs(1));
        Assert.Equal(new[] { "W3AAA", "W3BBB", "W3CCC" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        Ui.Call(form, "listView1_ColumnClick", list, new ColumnClickEventArgs(1));
        Assert.Equal("W3CCC", list.Items[0].SubItems[1].Text);

        // Sorting by date puts W3CCC (09/04) first, then W3AAA at 14:00 and W3BBB at 15:00 on
        // 09/05. The keys are renumbered 1 to 3, and exactly one backup file is written.
        Ui.AnswerMessageBoxes(() => Ui.Call(form, "sortLogOnDateToolStripMenuItem_Click", null, EventArgs.Empty));
        MainWorker.OpenLogFile(MainWorker.userPathFile);
        Assert.Equal(new[] { "W3CCC", "W3AAA", "W3BBB" }, QSOList.QSOlist.Select(q => q.fldCall));
        Assert.Equal(new[] { 1, 2, 3 }, QSOList.QSOlist.Select(q => q.fldPrimaryKey));
        Assert.Single(System.IO.Directory.GetFiles(System.IO.Path.Combine(MainWorker.userPathSettings, "Backup")));
        form.Close();
    }

    [Fact]
    public void ColumnOrderAndWidthsComeBackAfterARestart()
    {
        Form1 form = Ui.Start();
        ListView list = Ui.Get<ListView>(form, "listView1");
        list.Columns[1].DisplayIndex = 3;
        // Setting DisplayIndex in code does not run the form's handler here, so the test calls it
        // directly to have the order saved.
        Ui.Call(form, "listView1_ColumnReordered", list, null);
        list.Columns[2].Width = 140;
        Ui.Pump();

        form = Ui.Restart(form);
        list = Ui.Get<ListView>(form, "listView1");
        Assert.Equal(3, list.Columns[1].DisplayIndex);
        // The range allows one pixel either way for rounding when the width is restored.
        Assert.InRange(list.Columns[2].Width, 139, 141);
        form.Close();
    }

    [Fact]
    public void DupeRulesFollowBandModeAndBothCounties()
    {
        Form1 form = Ui.Start();
        // Logs K3MOB from Kent on 20 m phone; every check below compares against this contact.
        Ui.Log(form, "K3MOB", "MD", "Kent");

        // The same remote county, in any case, and the same sent county make it a plain duplicate.
        Assert.StartsWith("DUPLICATE!", DupeCheck.DupeCheckFromList("K3MOB", "KENT", "Howard"));
        // An empty remote county gives a conditional answer, because the duplicate depends on
        // which county they are in.
        Assert.StartsWith("DUPLICATE IF", DupeCheck.DupeCheckFromList("K3MOB", "", "Howard"));
        Assert.Equal("", DupeCheck.DupeCheckFromList("K3MOB", "Cecil", "Howard"));    // they moved
        Assert.Equal("", DupeCheck.DupeCheckFromList("K3MOB", "Kent", "Carroll"));    // the operator moved
        // Changing the mode box to CW puts the contact in another mode, so it is not a duplicate.
        Ui.Get<TextBox>(form, "txtEntryMode").Text = "CW";
        Assert.Equal("", DupeCheck.DupeCheckFromList("K3MOB", "Kent", "Howard"));
        Ui.Get<TextBox>(form, "txtEntryMode").Text = "USB";
        // USB on 40 m is a new band, so again it is not a duplicate.
        Ui.Get<TextBox>(form, "txtEntryBand").Text = "40";
        Assert.Equal("", DupeCheck.DupeCheckFromList("K3MOB", "Kent", "Howard"));
        form.Close();
    }

    [Fact]
    public void CountyLineLogsOneRecordPerCountyAndCountyMovesOutOfTheStateBox()
    {
        Form1 form = Ui.Start();
        // A slash-separated county line logs one record per county, in the typed order, with keys
        // 1 and 2. The abbreviations are matched in any case.
        Ui.Log(form, "K3LN", "MD", "HOWA/mont");
        Ui.WaitFor(() => QSOList.QSOlist.Count == 2);
        Assert.Equal(new[] { "Howard", "Montgomery" }, QSOList.QSOlist.Select(q => q.fldCountyR));
        Assert.Equal(new[] { 1, 2 }, QSOList.QSOlist.Select(q => q.fldPrimaryKey));

        // PRIN typed into the state box is a Maryland county abbreviation. It is expected to
        // become state MD with the remote county Prince George's.
        Ui.Log(form, "K3ST", "PRIN");
        Assert.Equal("MD", QSOList.QSOlist[2].fldSPCNum);
        Assert.Equal("Prince George's", QSOList.QSOlist[2].fldCountyR);
        form.Close();
    }

    [Fact]
    public void MultiplierListsFollowTheCurrentBandAndMode()
    {
        Form1 form = Ui.Start();
        Ui.Log(form, "DL1ABC", "Germany");
        Ui.Log(form, "K3AB", "MD", "Cecil");
        // 3 multipliers after a German and a Cecil, MD contact on 20 m.
        Assert.Equal(3, OtherMultiplierLists.TotalMultipliers());
        Assert.Equal(new[] { "Germany" }, Ui.Get<ListBox>(form, "lstCountryWorked").Items.Cast<string>());

        // Changing the band box to 40 empties the worked-country list and brings back all 24
        // counties as needed, and MD shows as needed.
        Ui.Get<TextBox>(form, "txtEntryBand").Text = "40";
        Assert.Empty(Ui.Get<ListBox>(form, "lstCountryWorked").Items);
        Assert.Equal(24, Ui.Get<ListBox>(form, "lstCountyR").Items.Count);
        Assert.Equal(Variables.MultiplierColorNeededSpot, Ui.Get<Label>(form, "lblSecMD").ForeColor);

        Ui.Log(form, "K3AB", "MD", "Cecil");
        // 5 is the 3 from 20 m plus MD and Cecil counted again on 40 m.
        Assert.Equal(5, OtherMultiplierLists.TotalMultipliers());
        form.Close();
    }

    [Fact]
    public void TheUnregisteredProgramStopsAtThirtyContacts()
    {
        Form1 form = Ui.Start();
        // 30 distinct calls, for example i = 27 gives "W3AB27".
        for (int i = 0; i < 30; i++)
            MainWorker.AddRecord(Record("W3A" + (char)('A' + i % 26) + i, "2026/09/05", "14:00"), 1);
        MainWorker.OpenLogFile(MainWorker.userPathFile);

        Ui.Get<TextBox>(form, "txtEntryCall").Text = "W3NEW";
        Ui.Get<TextBox>(form, "txtEntrySpcNum").Text = "PA";
        Ui.Key(form, "txtEntryCall", '\r');
        Ui.Pump(300);
        // The 31st contact is not written, so the file still ends at key 30, and the dialogue
        // points to Help > Register.
        Assert.Equal(30, MainWorker.LastKeyInFile(MainWorker.userPathFile));
        Assert.Contains("Help > Register", Ui.Get<Label>(form, "lblDialogue").Text);
        form.Close();
    }

    [Fact]
    public void FileTimerPullsInRecordsAnotherProgramAddedAndReloadsOnItsEditMarker()
    {
        Form1 form = Ui.Start();
        Ui.Log(form, "W3ABC", "PA");
        MainWorker.AddRecord(Record("W3OTH", "2026/09/05", "14:00"), 1);   // another program on the same file
        // The tick finds the record with key 2, adds it to the list and shows it.
        Ui.Call(form, "fileTimer_Tick", null, EventArgs.Empty);
        Assert.Equal(new[] { 1, 2 }, QSOList.QSOlist.Select(q => q.fldPrimaryKey));
        Assert.Equal(2, Ui.Get<ListView>(form, "listView1").Items.Count);

        // The in-memory list is made to disagree with the file. The .edit marker then makes the
        // next tick reload the whole file, which brings the count back to 2.
        QSOList.QSOlist.RemoveAt(0);
        System.IO.File.WriteAllText(MainWorker.userPathFile + ".edit", "E1");
        Ui.Call(form, "fileTimer_Tick", null, EventArgs.Empty);
        Assert.Equal(2, QSOList.QSOlist.Count);
        form.Close();
    }

    [Fact]
    public void SectionLabelsShowNameTotalsAndSpotAndClickFillsStateAndFrequency()
    {
        Form1 form = Ui.Start();
        Ui.Log(form, "VE8AB", "NT");
        // The spot's Description starts with the frequency and ends with the section it was heard
        // in.
        DXSpotsListACLog.DXSpotslist.Add(new VariablesWatchListRecords { Call = "VY1XX", Description = "14025.0 YT" });
        Label yt = Ui.Get<Label>(form, "lblSecYT");
        Ui.Call(form, "SectionMouseHover", yt, EventArgs.Empty);
        // Hovering over YT shows the section name, its per-mode counts and the matching spot.
        Assert.StartsWith("Yukon Territory   PH: 0", Ui.Get<Label>(form, "lblPossibleDuplicates").Text);
        Assert.EndsWith("Spot: VY1XX 14025.0 YT", Ui.Get<Label>(form, "lblPossibleDuplicates").Text);
        Ui.Call(form, "SectionMouseHover", Ui.Get<Label>(form, "lblSecNT"), EventArgs.Empty);
        // The VE8AB contact was logged as phone, so NT shows PH: 1, and with no spot for NT there
        // is no spot text.
        Assert.Equal("Northwest Territories   PH: 1  CW: 0  DIG: 0", Ui.Get<Label>(form, "lblPossibleDuplicates").Text);

        // Clicking the section fills the state box with YT and the frequency box with the spot's
        // frequency.
        Ui.Call(form, "SectionMouseClick", yt, EventArgs.Empty);
        Assert.Equal("YT", Ui.Get<TextBox>(form, "txtEntrySpcNum").Text);
        Assert.Equal("14025.0", Ui.Get<TextBox>(form, "txtEntryFrequency").Text);
        // The spot list is static, so it is emptied to keep later tests free of this spot.
        DXSpotsListACLog.DXSpotslist.Clear();
        form.Close();
    }

    [Fact]
    public void SetupSavesTheOwnExchangeForTitleLabelsAndTheNextStart()
    {
        Form1 form = Ui.Start("", "");
        // The timer finds the open setup dialog by its type every 200 ms, fills it and presses OK,
        // then stops itself.
        Timer fill = new Timer { Interval = 200 };
        fill.Tick += (s, e) =>
        {
            Form setup = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmSetup);
            if (setup == null) return;
            fill.Stop();
            // The controls are found by the caption names frmSetup gives them; n3qrp and STMA are
            // expected back as N3QRP and St. Mary's.
            setup.Controls["Your call"].Text = "n3qrp";
            setup.Controls["Your county"].Text = "STMA";
            ((Button)setup.AcceptButton).PerformClick();
        };
        fill.Start();
        Ui.Call(form, "setupToolStripMenuItem_Click", null, EventArgs.Empty);

        Assert.Equal("St. Mary's", Ui.Get<Label>(form, "lblUrCounty").Text);
        Assert.Equal("Maryland QSO Party Contest Log - N3QRP - Unregistered", form.Text);
        form.Close();
        // Clearing the call before the restart shows that N3QRP comes back from the saved
        // settings, not from memory.
        Variables.userCall = "";
        form = Ui.Restart(new Form1());
        Assert.Equal("N3QRP", Variables.userCall);
        form.Close();
    }
}
