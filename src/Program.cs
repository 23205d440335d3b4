using System;
using System.Windows.Forms;

namespace DorveTro
{
    internal static class Program
    {
        /// <summary>
        /// The start of the program: opens the main window
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DrareTra());
        }
    }
}
