using System;
using System.Windows.Forms;

namespace TallePageVE
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the message loop until MainForm closes. The two calls before it must come
            // before any window is created.
            Application.Run(new MainForm());
        }
    }
}
