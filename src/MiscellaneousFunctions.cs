using System.Reflection;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class MiscellaneousFunctions
    {
        /// <summary>
        /// Help > About: the program's name and version, the own call and whether the program is
        /// registered.
        /// </summary>
        public static void DisplayHelpAbout()
        {
            MessageBox.Show("Maryland QSO Party Contest Log" + "\r\n" +
                "Version " + Assembly.GetExecutingAssembly().GetName().Version + "\r\n\r\n" +
                "Own call: " + Variables.userCall + "\r\n" +
                (Variables.userPasswordStatus == "9.0" ? "Registered" : "Not registered"),
                "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
