/*
 * Starts a hidden tray application only when given exactly two arguments whose first is "senha" in
 * any letter case, otherwise showing an error box and returning. The form is created hidden and
 * minimized; the tray's "Abrir" item or a double-click reveals it through the shared static form1,
 * while "Sair" hides the icon and exits.
 */
using System;
using System.Windows.Forms;

namespace pdfContrato
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                MessageBox.Show("Este aplicativo requer parâmetros para iniciar.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (args.Length == 2 && args[0].ToLower() == "senha")
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Configurar o ícone na bandeja do sistema
                System.Windows.Forms.NotifyIcon notifyIcon = new System.Windows.Forms.NotifyIcon();
                notifyIcon.Icon = System.Drawing.SystemIcons.Information;
                notifyIcon.Visible = true;
                notifyIcon.Text = "Aplicativo em segundo plano";
                System.Windows.Forms.ContextMenuStrip contextMenu = new System.Windows.Forms.ContextMenuStrip();
                contextMenu.Items.Add("Abrir", null, (s, e) => AbrirAplicativo());
                contextMenu.Items.Add("Sair", null, (s, e) => FecharAplicativo(notifyIcon));
                notifyIcon.ContextMenuStrip = contextMenu;

                // Kept in a static field so the tray handlers, which run later inside the message
                // loop, can reach the form.
                form1 = new Form1(args);
                form1.ShowInTaskbar = false;
                form1.WindowState = FormWindowState.Minimized;
                form1.Visible = false;

                notifyIcon.DoubleClick += (s, e) => AbrirAplicativo();

                // Blocks until Application.Exit runs or the form is closed; the next line then
                // removes the icon from the tray.
                Application.Run(form1);

                notifyIcon.Visible = false;
            }
            else
            {
                MessageBox.Show("Parâmetros incorretos.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static Form1 form1;

        private static void AbrirAplicativo()
        {
            // Restores the window from minimized before putting it back in the taskbar and showing
            // it (under Mono, the other order rebuilds the window still minimized).
            form1.WindowState = FormWindowState.Normal;
            form1.ShowInTaskbar = true;
            form1.Visible = true;
        }

        private static void FecharAplicativo(System.Windows.Forms.NotifyIcon notifyIcon)
        {
            // Hidden before exiting so the icon does not linger in the tray.
            notifyIcon.Visible = false;
            Application.Exit();
        }
    }
}
