using System.Diagnostics;
using System.IO;
using Log;
using Xunit;

namespace DaliControl.Tests.Log
{
    // L1: a message at or below the threshold reaches the file listener; one above it does not.
    public class LoggerTests
    {
        [Fact]
        public void FileListenerGetsMessagesUpToTheThreshold()
        {
            string path = Path.Combine(Path.GetTempPath(), "DaliControlTests", "log-" + System.Guid.NewGuid() + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var listener = new FileLogListener(path, true);
            var saved = Logger.Listeners;
            Logger.Listeners = new System.Collections.Generic.List<ILogListener> { listener };
            Logger.TraceLevelToLog = TraceLevel.Warning;
            try
            {
                Logger.SLogByLine(TraceLevel.Error, "Test.cs", 12, "Module", "broken {0}", 42);
                Logger.SLogByLine(TraceLevel.Info, "Test.cs", 13, "Module", "chatter");
                Logger.Close();
            }
            finally
            {
                Logger.Listeners = saved;
            }
            string text = File.ReadAllText(path);
            Assert.Contains("broken 42", text);
            Assert.DoesNotContain("chatter", text);
        }
    }
}
