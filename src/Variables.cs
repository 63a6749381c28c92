/*
 * Keeps the operator's details, the current band and mode, option flags and display colours as
 * static fields, and moves them to and from Settings.xml in the settings folder. LoadSettings
 * reads the file only if it exists and passes each field's present value, or a fixed text, as the
 * default for its key. SaveSettings writes the same eleven keys back, including two options held
 * by MainWorker and CountyClass. userPasswordStatus is not among the stored keys.
 */
using System;
using System.Drawing;

namespace ZalleDor
{
    /// <summary>
    /// The operator's settings and the program's current state, kept in Settings.xml in the
    /// settings folder.
    /// </summary>
    public static class Variables
    {
        public static string userCall = "";
        public static string userName = "";
        public static string userClass = "";
        public static string userCounty = "";
        /// <summary>
        /// In meters, like a record's fldBand; with the current mode's group it picks which section
        /// labels ColorSectionsOnLoad shows as worked.
        /// </summary>
        public static string currentBand = "20";
        public static string currentMode = "SSB";

        // Set only by a successful registration; never read from a file.
        public static string userPasswordStatus = "";

        public static bool FillFieldsWhenTabbingFromCall = true;
        public static bool ListPreviousMatchesOnCallTab = true;
        /// <summary>
        /// OpenHistoryFile sets this to whether the history file held any entry; while it is false,
        /// every history lookup gives nothing.
        /// </summary>
        public static bool HistoryFileLookupEnabled = false;
        public static int VoiceNavigationEnabled = 0;

        public static Color TextBoxBackColor = Color.White;
        public static Color ActiveTextBoxBackColor = Color.LightYellow;
        /// <summary>
        /// Section labels worked on the current band and mode group take this colour; all others
        /// take MultiplierColorNeededSpot.
        /// </summary>
        public static Color MultiplierColorWorked = Color.DarkGray;
        public static Color MultiplierColorNeededSpot = Color.Blue;

        static string SettingsFile { get { return MainWorker.userPathSettings + "\\" + "Settings.xml"; } }

        public static void LoadSettings()
        {
            UserPreferencesGeneric prefs = new UserPreferencesGeneric();
            if (ApplicationPath.FileExists(SettingsFile))
                prefs.LoadSettingsFile(SettingsFile);

            userCall = prefs.GetUserPerferences("userCall", userCall);
            userName = prefs.GetUserPerferences("userName", userName);
            userClass = prefs.GetUserPerferences("userClass", userClass);
            userCounty = prefs.GetUserPerferences("userCounty", userCounty);
            currentBand = prefs.GetUserPerferences("currentBand", currentBand);
            currentMode = prefs.GetUserPerferences("currentMode", currentMode);
            // The stored text must be exactly "True", as bool.ToString writes it, to turn the
            // option on; "true" or "yes" reads as false.
            FillFieldsWhenTabbingFromCall = prefs.GetUserPerferences("FillFieldsWhenTabbingFromCall", "True") == "True";
            ListPreviousMatchesOnCallTab = prefs.GetUserPerferences("ListPreviousMatchesOnCallTab", "True") == "True";
            MainWorker.AllowDuplicates = prefs.GetUserPerferences("AllowDuplicates", "False") == "True";
            CountyClass.AutofillByAbbreviation = prefs.GetUserPerferences("AutofillByAbbreviation", "False") == "True";
            // When the stored text is not a whole number, such as "on", TryParse sets
            // VoiceNavigationEnabled to 0.
            Int32.TryParse(prefs.GetUserPerferences("VoiceNavigationEnabled", "0"), out VoiceNavigationEnabled);
        }

        public static void SaveSettings()
        {
            // The file is written from a new preferences object holding only these keys, not from
            // the one LoadSettings read.
            UserPreferencesGeneric prefs = new UserPreferencesGeneric();
            prefs.UpdateUserPreferences("userCall", userCall);
            prefs.UpdateUserPreferences("userName", userName);
            prefs.UpdateUserPreferences("userClass", userClass);
            prefs.UpdateUserPreferences("userCounty", userCounty);
            prefs.UpdateUserPreferences("currentBand", currentBand);
            prefs.UpdateUserPreferences("currentMode", currentMode);
            prefs.UpdateUserPreferences("FillFieldsWhenTabbingFromCall", FillFieldsWhenTabbingFromCall.ToString());
            prefs.UpdateUserPreferences("ListPreviousMatchesOnCallTab", ListPreviousMatchesOnCallTab.ToString());
            prefs.UpdateUserPreferences("AllowDuplicates", MainWorker.AllowDuplicates.ToString());
            prefs.UpdateUserPreferences("AutofillByAbbreviation", CountyClass.AutofillByAbbreviation.ToString());
            prefs.UpdateUserPreferences("VoiceNavigationEnabled", VoiceNavigationEnabled.ToString());
            prefs.SaveSettingsFile(SettingsFile);
        }
    }
}
