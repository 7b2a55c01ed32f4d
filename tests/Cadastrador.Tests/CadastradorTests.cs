using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using UNIONCOMM.SDK.UCBioBSP;
using Xunit;

namespace Cadastrador.Tests
{
    // One class: both tests set the reader's environment variable and share proveu_fir.txt.
    public class CadastradorTests
    {
        static readonly Assembly Exe = Assembly.Load("Cadastrador");
        // The path Program writes to (it joins the exe folder with a backslash).
        static readonly string FirFile = Path.GetDirectoryName(Exe.Location) + @"\proveu_fir.txt";
        static readonly string IniFile = Path.GetDirectoryName(Exe.Location) + @"\SwitchCV.ini";

        static int RunMain(params string[] args)
        {
            // Closes the program's message boxes (modal, on this thread) and counts them.
            int shown = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) { shown++; f.Close(); }
                };
                timer.Start();
                // As the exe's own start: CadastradorVrd finds its folder through the entry assembly.
                AppDomain.CurrentDomain.ExecuteAssembly(Exe.Location, args);
            }
            return shown;
        }

        [Fact]
        public void EnrolWritesTheTextFirOfTheFinger()
        {
            string finger = Path.GetTempFileName();
            File.WriteAllBytes(finger, Encoding.ASCII.GetBytes("finger ridges of badge 123"));
            Environment.SetEnvironmentVariable(UCBioAPI.ReaderVariable, finger);
            try
            {
                Assert.Equal(0, RunMain("123", "CAMA"));
                Assert.Equal("TIPO_LEITOR:CAMA", File.ReadAllText(IniFile).Trim());

                var sdk = new UCBioAPI();
                sdk.EnumerateDevice(out uint n, out short[] ids, out UCBioAPI.Type.DEVICE_INFO_EX[] info);
                sdk.OpenDevice(ids[0]);
                sdk.Enroll(null, out UCBioAPI.Type.HFIR fir, null, -1, null, null);
                sdk.GetTextFIRFromHandle(fir, out UCBioAPI.Type.FIR_TEXTENCODE text, true);
                Assert.Equal(text.TextFIR, File.ReadAllText(FirFile, Encoding.GetEncoding("ISO-8859-1")));
            }
            finally
            {
                Environment.SetEnvironmentVariable(UCBioAPI.ReaderVariable, null);
                File.Delete(finger);
            }
        }

        [Fact]
        public void NoReaderWritesNoFile()
        {
            File.WriteAllText(FirFile, "from an earlier run");
            Environment.SetEnvironmentVariable(UCBioAPI.ReaderVariable, null);
            Assert.Equal(1, RunMain("123", "VIRDI"));
            Assert.False(File.Exists(FirFile));
        }
    }
}
