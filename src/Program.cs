using System;
using System.Windows.Forms;

namespace ZalleDor
{
    static class Program
    {
        /// <summary>
        /// The program's start: the main form runs the whole contest log.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
