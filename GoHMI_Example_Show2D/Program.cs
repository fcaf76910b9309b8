using System;
using System.Windows.Forms;

namespace GoHMI_Example_Show2D
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both settings must come before any window is created; Run returns once the form
            // closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new GoHMI_Example_Show2D());
        }
    }
}
