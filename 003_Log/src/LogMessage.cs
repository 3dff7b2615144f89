/*
 * Holds one log entry as Logger passes it to the listeners, together with the text formatted from
 * it. All properties are settable. CreatedMessage is filled by LogListenerBase.CreateLogMessage
 * the first time the entry is formatted and is reused after that.
 */
using System;
using System.Diagnostics;

namespace Log
{
    public class LogMessage
    {
        public LogBy LogType { get; set; }
        public DateTime LogTime { get; set; }

        public TraceLevel Level { get; set; }
        public string File { get; set; }
        /// <summary>
        /// For LogBy.Line entries this is the source line; for LogBy.Id entries the formatter
        /// prints the same value as the id.
        /// </summary>
        public uint Line { get; set; }
        public uint ThreadId { get; set; }
        
        public string Modul { get; set; }
        
        public string Message { get; set; }
        public Exception Exception { get; set; }
        public object[] Args { get; set; }

        public string CreatedMessage { get; set; }


        public LogMessage(LogBy logType, DateTime logTime, TraceLevel traceLevel, string file, uint line, uint threadId, string modul, string message, Exception ex, params object[] args )
        {
            LogType = logType;
            LogTime = logTime;
            Level = traceLevel;
            File = file;
            Line = line;
            ThreadId = threadId;
            Modul = modul;
            Message = message;
            Exception = ex;
            Args = args;

        }


        /// <summary>
        /// Selects the header form: Line prints "file(line)" and Id prints "file Id(line)".
        /// </summary>
        public enum LogBy
        {
            Id,
            Line
        }
    }
}
