using System;
using System.Windows.Forms;

namespace ConfigBrivevan
{
    static class Program
    {
        /// <summary>
        /// FormTest reads the device address and remote number from the command line itself:
        /// ConfigBrivevan.exe &lt;device ip&gt; &lt;remote address&gt;.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormTest());
        }
    }
}
