using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PdfContrato.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartsInTheTrayWithForm1Hidden()
        {
            Form form1 = null;
            bool visible = true;
            int shown = -1;
            // Runs once Program's message loop is idle: look at the loop's form, then end the loop as the
            // tray's Sair does (under Mono the quit goes to the form's window, so that is made first).
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Application.Idle -= idle;
                shown = Application.OpenForms.Count;
                var thread = typeof(Application).GetNestedType("MWFThread", BindingFlags.NonPublic)
                    .GetProperty("Current", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
                var context = (ApplicationContext)thread.GetType().GetProperty("Context", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(thread);
                form1 = context.MainForm;
                visible = form1.Visible;
                form1.Handle.ToString();
                Application.Exit();
            };
            Application.Idle += idle;
            Assembly.Load("pdfContrato").GetType("pdfContrato.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new[] { "senha", "1234" } });
            Assert.Equal("Form1", form1.GetType().Name);
            Assert.False(visible);
            Assert.Equal(0, shown);
            Assert.False(form1.ShowInTaskbar);
        }
    }
}
