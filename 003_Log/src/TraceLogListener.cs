/*
 * Sends each formatted message to the Trace output, where Trace's own listeners decide where it
 * ends up; with nothing to buffer or close, Flush and Close do nothing and LogFilePath is empty.
 */
using System.Diagnostics;

namespace Log
{
    public class TraceLogListener : LogListenerBase
    {
        public override void Close() { }
        public override void Flush() { }

        public override void Log(LogMessage logMessage)
        {
            Trace.Write(CreateLogMessage(logMessage));
        }

        public override string LogFilePath 
        {
            get
            {
                return "";
            }
        }
    }
}
