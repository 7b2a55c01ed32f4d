using System;
using System.Windows.Forms;

namespace pdfContrato
{
    public partial class Form1 : Form
    {
        public Form1(string[] args)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Application.Run shows its form; Program starts Form1 minimized for the tray, so it stays
        /// hidden while minimized until the tray's double-click restores it.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value && WindowState != FormWindowState.Minimized);
        }
    }
}
