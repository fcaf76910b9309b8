using System;
using System.Windows.Forms;

namespace GoHMI_Example_Statistics
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // WinForms requires these calls before the first window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new GoHMI_Example_Statistics());
        }
    }
}
