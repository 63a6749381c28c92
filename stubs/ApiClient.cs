// Stand-in for the companion logging program's interface (its API client): not connected, so it
// answers nothing.
using System.Windows.Forms;

namespace ZalleDor
{
    public static class N3FJPAPIClient
    {
        // Asks the companion program's master file about an entity; with no connection nothing is shown.
        public static void CheckMasterFileForEntity(string entity, Label dialogue, string field)
        {
        }
    }
}
