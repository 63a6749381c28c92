/*
 * Checks how Form1 fills its entry boxes from a call: country and prefix appear as soon as the
 * call is typed, while province, history, watch-list and LoTW details appear only after the call
 * box is left. Tests that need data files write them into the settings folder Ui.Start made, then
 * call Ui.Restart so a new Form1 reads them at startup. The country-file test swaps the static
 * CountryList path for its own file and reopens the original in finally, because that list is
 * shared by every later test.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZalleDor;

/// <summary>
/// The call look-ups: country and prefix, Canadian province, history file, watch list and LoTW.
/// </summary>
public class LookupTests
{
    // Types a call and leaves the call box for the name box, as tabbing out of it does.
    static void LeaveCall(Form1 form, string call)
    {
        // The name box is made active before the Leave handler runs, so the form sees the same
        // state as a real tab-out; the handler is invoked by reflection with a null sender.
        Ui.Get<TextBox>(form, "txtEntryCall").Text = call;
        form.ActiveControl = Ui.Get<TextBox>(form, "txtEntryNameR");
        Ui.Call(form, "txtEntryCall_Leave", null, EventArgs.Empty);
        // Lets queued UI work finish before the caller reads the boxes.
        Ui.Pump();
    }

    /// <summary>
    /// Reads any named control, so labels such as lblDialogue can be checked as well as text boxes.
    /// </summary>
    static string Box(Form1 form, string name)
    {
        return Ui.Get<Control>(form, name).Text;
    }

    [Fact]
    public void TypedCallShowsCountryAndPrefixAndDxCountryFillsState()
    {
        Form1 form = Ui.Start();
        // No Leave is raised here, so country and prefix must come from the text change alone.
        Ui.Get<TextBox>(form, "txtEntryCall").Text = "W3ABC";
        Assert.Equal("USA", Box(form, "txtEntryCountryWorked"));
        Assert.Equal("W", Box(form, "txtEntryPrefix"));

        // For a DX call the state/section box takes the country name, so G4ABC gives England
        // there.
        LeaveCall(form, "G4ABC");
        Assert.Equal("England", Box(form, "txtEntrySpcNum"));
        form.Close();
    }

    [Fact]
    public void CanadianCallFillsProvinceOnLeaving()
    {
        Form1 form = Ui.Start();
        LeaveCall(form, "VE3XYZ");
        Assert.Equal("Canada", Box(form, "txtEntryCountryWorked"));
        Assert.Equal("ON", Box(form, "txtEntrySpcNum"));
        form.Close();
    }

    [Fact]
    public void HistoryFileFillsNameStateAndCountySkippingMalformedLine()
    {
        Form1 form = Ui.Start();
        // The first line has only two fields and must be skipped; the second gives name, state and
        // county for N3AB.
        File.WriteAllLines(Path.Combine(MainWorker.userPathSettings, "CallHistory.txt"),
            new[] { "K1BAD,Only", "N3AB,Al,MD,Howard" });
        // The history file is read when the form starts, so it only takes effect after a restart.
        form = Ui.Restart(form);
        LeaveCall(form, "N3AB");
        Assert.Equal("Al", Box(form, "txtEntryNameR"));
        Assert.Equal("MD", Box(form, "txtEntrySpcNum"));
        Assert.Equal("Howard", Box(form, "txtEntryCountyR"));
        Assert.Contains("Name: Al", Box(form, "lblDialogue"));
        form.Close();
    }

    [Fact]
    public void WatchListAndLoTWCallsAreAnnounced()
    {
        Form1 form = Ui.Start();
        // The watch list lives in an ACLog folder beside the settings folder, found by replacing
        // the folder name in the path.
        string acLog = MainWorker.userPathSettings.Replace("MD-QSO-Party", "ACLog");
        Directory.CreateDirectory(acLog);
        File.WriteAllText(Path.Combine(acLog, "WatchList.txt"), "K3WL,Club station\n");
        File.WriteAllText(Path.Combine(MainWorker.userPathSettings, "lotw-user-activity.csv"), "K3WL,2024-05-01,12:00:00\n");
        form = Ui.Restart(form);
        LeaveCall(form, "K3WL");
        Assert.Contains("Club station", Box(form, "lblSmallDialogue"));
        Assert.Contains("LoTW user", Box(form, "lblSmallDialogue"));
        form.Close();
    }

    [Fact]
    public void WholeCallEntriesWinThenLongestPrefix()
    {
        string saved = CountryList.countryFilePath;
        // A unique temp name keeps this file apart from the normal country file, which is restored
        // in finally.
        CountryList.countryFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "cty.csv");
        File.WriteAllLines(CountryList.countryFilePath, new[] {
            "K,United States,291,NA,5,8,37.60,91.87,5.0,K W =KH6XX;",
            "KH6,Hawaii,110,OC,31,61,21.12,157.48,10.0,KH6(31)[61] =W1HI(31);",
            "VE,Canada,1,NA,5,9,44.35,78.75,5.0,VE VE3(4)[4] =VE2EM/M;" });
        try
        {
            CountryList.OpenCountryFile();
            string prefix;
            // KH6AB matches both K and KH6; the longer prefix wins and is returned as the prefix.
            Assert.Equal("Hawaii", CountryList.LookupCountry("KH6AB", out prefix));
            Assert.Equal("KH6", prefix);
            // Lower-case w1hi still matches the =W1HI whole-call entry, which gives Hawaii and
            // that entry's KH6 prefix.
            Assert.Equal("Hawaii", CountryList.LookupCountry("w1hi", out prefix));
            Assert.Equal("KH6", prefix);
            // The =KH6XX entry under K beats the longer KH6 prefix; the name comes back as USA,
            // not the file's United States.
            Assert.Equal("USA", CountryList.LookupCountry("KH6XX", out prefix));
            Assert.Equal("Canada", CountryList.LookupCountry("VE2EM/M", out prefix));
            Assert.Equal("VE2", prefix);
            // A call matching no entry returns empty strings for both country and prefix.
            Assert.Equal("", CountryList.LookupCountry("G4ABC", out prefix));
            Assert.Equal("", prefix);
            // Names are stored once each, in alphabetical order, using the mapped names.
            Assert.Equal(new[] { "Canada", "Hawaii", "USA" }, CountryList.countryNameUnique);
        }
        finally
        {
            File.Delete(CountryList.countryFilePath);
            CountryList.countryFilePath = saved;
            // Reopening after restoring the path reloads the normal list for the tests that
            // follow.
            CountryList.OpenCountryFile();
        }
    }

    /// <summary>
    /// Both VE and VA calls map by their digit, a full call such as VA7ABC works, and a bare VE
    /// with no digit gives an empty string.
    /// </summary>
    [Theory]
    [InlineData("VE1", "NS"), InlineData("VA2", "QC"), InlineData("VE8", "NWT"), InlineData("VE9", "NB"),
        InlineData("VO1", "NF"), InlineData("VO2", "LB"), InlineData("VY0", "NU"), InlineData("VY1", "YT"),
        InlineData("VY2", "PEI"), InlineData("VA7ABC", "BC"), InlineData("VE", "")]
    public void CanadianProvinceCodes(string prefix, string province)
    {
        Assert.Equal(province, BandSectionStateLookup.CanadianSectionFromCall(prefix, 1));
    }
}
