/*
 * Drives the static Logger of the Log library. Each test swaps Logger.Listeners for file listeners
 * in a fresh temp location and sets the TraceLevelToLog threshold. It then logs through the
 * SLogByLine and SLog overloads and calls Logger.Close. The saved listener list is restored in a
 * finally block, and only after that are the files read back. A separate test checks that
 * InitTraceLogging's file holds traced text once it is disposed.
 */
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
            // A Guid in the name keeps separate runs from writing into the same file.
            string path = Path.Combine(Path.GetTempPath(), "DaliControlTests", "log-" + System.Guid.NewGuid() + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var listener = new FileLogListener(path, true);
            var saved = Logger.Listeners;
            // Listeners is global static state, so the previous list is kept here and put back in
            // the finally block.
            Logger.Listeners = new System.Collections.Generic.List<ILogListener> { listener };
            // With the Warning threshold, Error messages pass and Info messages are held back,
            // following the System.Diagnostics.TraceLevel order Off, Error, Warning, Info,
            // Verbose.
            Logger.TraceLevelToLog = TraceLevel.Warning;
            try
            {
                // This overload takes source file, line and module before a format string; "broken
                // {0}" with 42 is expected in the file as "broken 42".
                Logger.SLogByLine(TraceLevel.Error, "Test.cs", 12, "Module", "broken {0}", 42);
                Logger.SLogByLine(TraceLevel.Info, "Test.cs", 13, "Module", "chatter");
                // An argument that is null does not keep the message out of the file.
                Logger.SLogByLine(TraceLevel.Error, "Test.cs", 14, "Module", "no answer from", "port 1", null);
                // Close comes before the file is read, because the assertions expect every
                // accepted message to be in the file by then.
                Logger.Close();
            }
            finally
            {
                Logger.Listeners = saved;
            }
            string text = File.ReadAllText(path);
            Assert.Contains("broken 42", text);
            Assert.DoesNotContain("chatter", text);
            Assert.Contains("no answer from", text);
        }

        // The trace log file holds what was traced once the program closes it.
        [Fact]
        public void TraceLogHoldsTheTracedTextAfterDispose()
        {
            string path = Path.Combine(Path.GetTempPath(), "DaliControlTests", "trace-" + System.Guid.NewGuid() + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The file is read only after the using block has disposed the InitTraceLogging
            // object.
            using (new InitTraceLogging(path, true))
            {
                Trace.WriteLine("project closed");
            }
            Assert.Contains("project closed", File.ReadAllText(path));
        }

        // L3/L4: an existing log file becomes name.old.ext; an error writes the buffered messages
        // that led to it (the oldest dropped past the limit) into the error file.
        [Fact]
        public void RotationAndErrorContext()
        {
            string dir = Path.Combine(Path.GetTempPath(), "DaliControlTests", "log-" + System.Guid.NewGuid());
            Directory.CreateDirectory(dir);
            // Creating full.txt before its listener is constructed is what makes the listener move
            // the old content to full.old.txt.
            File.WriteAllText(Path.Combine(dir, "full.txt"), "previous run");
            var full = new FileLogListener(Path.Combine(dir, "full.txt"), true);
            // A limit of 2 keeps two earlier messages for the error file. Three Info lines come
            // before the error, so "first" is dropped, "second 2" and "third" remain, and a "Some
            // items are deleted" note is expected.
            var errors = new ErrorFileLogListener(Path.Combine(dir, "errors.txt"), 2u);
            var saved = Logger.Listeners;
            Logger.Listeners = new System.Collections.Generic.List<ILogListener> { full, errors };
            // Verbose lets all three Info messages reach both listeners, so the error listener has
            // something to buffer.
            Logger.TraceLevelToLog = TraceLevel.Verbose;
            try
            {
                Logger.SLogByLine(TraceLevel.Info, "first");
                Logger.SLogByLine(TraceLevel.Info, "second {0}", 2);
                // The uint overload writes its value into the full log as " Id(7) ".
                Logger.SLogByLine(TraceLevel.Info, 7u, "third");
                // Logging an exception is what triggers the error file write, including the
                // exception's type name and message.
                Logger.SLog("boom", new System.InvalidOperationException("bad state"));
                Logger.Close();
            }
            finally
            {
                Logger.Listeners = saved;
            }
            Assert.Equal("previous run", File.ReadAllText(Path.Combine(dir, "full.old.txt")));
            Assert.Contains(" Id(7) ", File.ReadAllText(Path.Combine(dir, "full.txt")));
            string text = File.ReadAllText(Path.Combine(dir, "errors.txt"));
            Assert.Contains("Some items are deleted", text);
            Assert.DoesNotContain("first", text);
            Assert.Contains("second 2", text);
            Assert.Contains("third", text);
            Assert.Contains("InvalidOperationException: bad state", text);
        }
    }
}
