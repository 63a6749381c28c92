using ZalleDor;
using System.Windows.Forms;

namespace ZalleDor
{
  public static class LoTWUsers
  {
    /// <summary>
    /// Check if the callsign is in the LOTW User's file
    /// </summary>
    /// <param name="call"></param>
    /// <returns></returns>
    public static bool CheckIfInList(string call)
    {
      // The users file is read once for each settings folder; its lines start with the call.
      string path = MainWorker.userPathSettings + "\\" + "lotw-user-activity.csv";
      if (LoTWUserCalls.loadedPath != path)
      {
        LoTWUserCalls.calls = new System.Collections.Generic.HashSet<string>();
        LoTWUserCalls.loadedPath = path;
        if (ApplicationPath.FileExists(path))
          foreach (string line in FileFunctions.ReadAsciiFile(path, true))
            LoTWUserCalls.calls.Add(line.Split(',')[0].Trim().ToUpper());
      }
      return call != null && LoTWUserCalls.calls.Contains(call.Trim().ToUpper());
    }
  }
}
