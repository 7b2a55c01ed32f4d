using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PdfContrato.Tests
{
    public class ProgramTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void StartsInTheTrayWithForm1HiddenThenAbrirAndTheDoubleClickShowItRestored()
        {
            // A window manager with a tray, as on the desktop: without one X minimizes nothing, and a
            // Form1 left minimized would look shown.
            var windowManager = Process.Start(new ProcessStartInfo("sh", "-c 'exec icewm 2>/dev/null'") { UseShellExecute = false });
            Thread.Sleep(2000);
            Form form1 = null;
            bool visible = true, inTaskbar = true;
            int shown = -1;
            var states = new List<string>();
            // Runs once Program's message loop is idle: look at the loop's form, press the tray menu's
            // Abrir, minimize Form1, double-click the icon, then end the loop as the tray's Sair does
            // (under Mono the quit goes to the form's window, so that is made first).
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Application.Idle -= idle;
                shown = Application.OpenForms.Count;
                var thread = typeof(Application).GetNestedType("MWFThread", BindingFlags.NonPublic).GetProperty("Current", Any).GetValue(null);
                form1 = ((ApplicationContext)thread.GetType().GetProperty("Context", Any).GetValue(thread)).MainForm;
                visible = form1.Visible;
                inTaskbar = form1.ShowInTaskbar;

                var menu = ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", Any).GetValue(null))
                    .Select(w => w.Target).OfType<ContextMenuStrip>().Single(m => m.Items.Count == 2 && m.Items[0].Text == "Abrir");
                // Pressing a menu item with the mouse makes Form1's window, still minimized.
                form1.Handle.ToString();
                menu.Items[0].PerformClick();
                states.Add(State(form1));

                form1.WindowState = FormWindowState.Minimized;
                states.Add(State(form1));
                var windows = (Hashtable)typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd").GetField("windows", Any).GetValue(null);
                var iconWindow = windows.Values.Cast<object>().Select(h => Control.FromHandle((IntPtr)h.GetType().GetProperty("Handle").GetValue(h)))
                    .First(c => c != null && c.GetType().Name == "NotifyIconWindow");
                var icon = (NotifyIcon)iconWindow.GetType().GetField("owner", Any).GetValue(iconWindow);
                typeof(NotifyIcon).GetMethod("OnDoubleClick", Any).Invoke(icon, new object[] { EventArgs.Empty });
                states.Add(State(form1));

                Application.Exit();
            };
            Application.Idle += idle;
            try
            {
                Assembly.Load("pdfContrato").GetType("pdfContrato.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new[] { "senha", "1234" } });
            }
            finally
            {
                windowManager.Kill();
            }
            Assert.Equal("Form1", form1.GetType().Name);
            Assert.False(visible);
            Assert.Equal(0, shown);
            Assert.False(inTaskbar);
            Assert.Equal(new[] { "on screen, Normal, in the taskbar", "not on screen, Minimized, in the taskbar", "on screen, Normal, in the taskbar" }, states);
        }

        /// <summary>What the form says of itself and whether X shows its window (mapped, not iconified).</summary>
        private static string State(Form form)
        {
            for (int i = 0; i < 20; i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            var hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            var window = hwnd.GetProperty("WholeWindow").GetValue(hwnd.GetMethod("ObjectFromHandle", Any).Invoke(null, new object[] { form.Handle }));
            var xwininfo = Process.Start(new ProcessStartInfo("xwininfo", "-id " + window) { UseShellExecute = false, RedirectStandardOutput = true });
            bool onScreen = xwininfo.StandardOutput.ReadToEnd().Contains("IsViewable");
            return (form.Visible && onScreen ? "on screen, " : "not on screen, ") + form.WindowState + (form.ShowInTaskbar ? ", in the taskbar" : "");
        }
    }
}
