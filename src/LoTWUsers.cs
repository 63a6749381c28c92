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
      // No lookup is made yet, so every callsign is reported as not being in the list.
      return false;
    }
  }
}
