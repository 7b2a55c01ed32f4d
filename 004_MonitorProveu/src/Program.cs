using System;
using System.Windows.Forms;

namespace MonitorProveu
{
    static class Program
    {
        /// <summary>
        /// Opens the monitor window. /min and /debug are read by the form from the command line.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
