using System;
using System.Windows.Forms;

namespace FR_MC_OS_Updater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Form_Main());
        }
    }
}
