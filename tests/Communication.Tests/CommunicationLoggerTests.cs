using System;
using System.IO;
using JaltaRen.Communication.Logger;
using Xunit;

namespace Communication.Tests
{
    public class CommunicationLoggerTests
    {
        /// <summary>The log4net settings come from this project's App.config.</summary>
        [Fact]
        public void LogWritesTheLineToTheDefaultFileLogger()
        {
            string logFile = Path.Combine(Path.GetTempPath(), "jr-communication-" + Guid.NewGuid().ToString("N") + ".log");

            CommunicationLogger.Initialize(logFile);
            CommunicationLogger.Log(CommunicationLogger.DefaultFileLogger, LogType.Exception, "terminal 5 did not answer", null, null);

            string text;
            using (var reader = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                text = reader.ReadToEnd();
            File.Delete(logFile);
            Assert.Contains("INFO DefaultFileLogger Communication service version", text);
            Assert.Contains("ERROR DefaultFileLogger terminal 5 did not answer", text);
        }
    }
}
