using ZalleDor;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleDor
{
  public static class LoTWUsers
  {
    static string loadedPath = null;
    static HashSet<string> calls = new HashSet<string>();

    /// <summary>
    /// Check if the callsign is in the LOTW User's file
    /// </summary>
    /// <param name="call"></param>
    /// <returns></returns>
    public static bool CheckIfInList(string call)
    {
      // The users file is read once for each settings folder; its lines start with the call.
      string path = MainWorker.userPathSettings + "\\" + "lotw-user-activity.csv";
      if (loadedPath != path)
      {
        calls = new HashSet<string>();
        loadedPath = path;
        if (ApplicationPath.FileExists(path))
          foreach (string line in FileFunctions.ReadAsciiFile(path, true))
            calls.Add(line.Split(',')[0].Trim().ToUpper());
      }
      return call != null && calls.Contains(call.Trim().ToUpper());
    }
  }
}
