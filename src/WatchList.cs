using ZalleDor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleDor
{
  public static class WatchList
  {
    #region First Cast
    /// <summary>
    /// Open the master watch list file
    /// </summary>
    public static void OpenWatchListFile()
    {
      string myPath = MainWorker.userPathSettings;
      // The watch list lives in the companion logger's settings folder, found by swapping the
      // program name in our own settings path.
      myPath = myPath.Replace("MD-QSO-Party", "ACLog");
      // If that folder is missing the method returns before clearing, so any previously loaded
      // list stays as it was.
      if (!ApplicationPath.DirectoryExists(myPath)) return;
      myPath += "\\WatchList.txt";
      try
      {
        //First clear anything in the Watchlist
        WatchListRecords.WatchlistRecords.Clear();
        //Now load the file,
        if (ApplicationPath.FileExists(myPath))
        {
          List<string> watchListLines = FileFunctions.ReadAsciiFile(myPath, true);
          foreach (string line in watchListLines)
          {
            VariablesWatchListRecords record = new VariablesWatchListRecords();
            //Split it up Comma delimited
            List<string> fields = StringFunctions.ParseCommaDelimitedData(line);
            // A line with fewer than two fields is skipped; the lines after it still load.
            if (fields.Count < 2) continue;
            record.Call = fields[0];
            record.Description = fields[1];
            WatchListRecords.WatchlistRecords.Add(record);
          }
        }
      }
      catch (Exception Ex)
      {
        MessageBox.Show(Ex.Message, "Error Opening Watch List", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
    /// <summary>
    /// Search the Master Watch List Searching for Callsign
    /// </summary>
    /// <param name="Callsign"></param>
    /// <returns></returns>
    public static string SearchWatchList(string Callsign)
    {
      // Matching is exact and case sensitive, and the first matching entry wins when a callsign
      // appears more than once.
      VariablesWatchListRecords result = WatchListRecords.WatchlistRecords.Find(delegate (VariablesWatchListRecords obj) { return obj.Call == Callsign; });
      if (result != null) return result.Description;
      // An empty string means the callsign was not found.
      return "";
    }
    /// <summary>
    /// Search the Watch List to see if it is in the list
    /// </summary>
    /// <param name="Callsign"></param>
    /// <returns></returns>
    public static bool SearchWatchListBool(string Callsign)
    {
      try
      {
        VariablesWatchListRecords result = WatchListRecords.WatchlistRecords.Find(delegate (VariablesWatchListRecords obj) { return obj.Call == Callsign; });
        if (result != null) return true;
        return false;
      }
      catch
      {
        return false;
      }
    }
    #endregion
  }

  public class WatchListRecords
  {
    //Initialize the List
    public static List<VariablesWatchListRecords> WatchlistRecords = new List<VariablesWatchListRecords>();
  }

  public class VariablesWatchListRecords
  {
    public string Call;
    public string Description;
  }
  public class DXSpotsListACLog
  {
    //Initialize the List
    public static List<VariablesWatchListRecords> DXSpotslist = new List<VariablesWatchListRecords>();
  }
}
