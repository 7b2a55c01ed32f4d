using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using JaltaRen.SharedTypes.ExportInFile;
using JaltaRen.SharedTypes.Util;
using Xunit;

namespace SharedTypes.Tests
{
    public class ExportRecordsTests
    {
        private static string NewTempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "sharedtypes-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void LocalFolder_WriteReadListMoveDelete()
        {
            var dir = NewTempDir();
            try
            {
                var export = new ExportRecords(dir, "records.txt");
                export.Write(new StringBuilder("1;Ana\r\n"));
                export.Write(new StringBuilder("2;Bob\r\n"));
                Assert.Equal("1;Ana" + Environment.NewLine + "2;Bob" + Environment.NewLine, export.Read());

                // Listing and moving act on the folder, so the current path is set to it.
                export.SetFileFullPath(dir);
                Assert.True(export.FileExists("records.txt"));
                Assert.Equal(new[] { "records.txt" }, export.GetFileListInCurrentDirectory().Select(x => x.FileName));
                export.Move("records.txt", "done.txt");
                Assert.False(export.FileExists("records.txt"));
                Assert.True(export.FileExists("done.txt"));

                export.SetFileName("done.txt");
                export.Delete();
                Assert.False(File.Exists(dir + "done.txt"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LocalFolder_ListOfMissingFolderThrows()
        {
            var export = new ExportRecords(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/", "");
            var ex = Assert.Throws<Exception>(() => export.GetFileListInCurrentDirectory());
            Assert.Contains("not exists", ex.Message);
        }

        [Fact]
        public void Ftp_ExportsWithTheEncryptedPassword()
        {
            var dir = NewTempDir();
            int port = FreePort();
            var python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
            var server = Process.Start(new ProcessStartInfo(python,
                $"-m pyftpdlib -i 127.0.0.1 -p {port} -w -d {dir} -u syncuser -P s3cret!")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            try
            {
                WaitForPort(port);
                // The constructor takes the password Base64-encoded over Functions.Crip, as the
                // code's own Base64Decode + Decrypt expect.
                var encrypted = Functions.Base64Encode(Functions.Crip("s3cret!"));
                var export = new ExportRecords($"ftp://127.0.0.1:{port}/", "records.txt", "syncuser", encrypted);
                export.Write(new StringBuilder("1;Ana\r\n"));

                Assert.Equal("1;Ana\r\n", File.ReadAllText(dir + "records.txt"));
                Assert.Equal("1;Ana\r\n", export.Read());
            }
            finally
            {
                if (!server.HasExited) server.Kill();
                server.WaitForExit(5000);
                Directory.Delete(dir, true);
            }
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, port); return; }
                }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("FTP server did not start on port " + port);
        }
    }
}
