using System;
using System.Windows.Forms;

namespace Tc3LicReqGen
{
    static class Program
    {
        /// <summary>
        /// main entry point of the application
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
