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
    }
}
