/*
 * Central entry point that turns a call site's level, file, line, module and message into a
 * LogMessage and hands it to every registered listener. All state is static and shared by every
 * instance: the listener list (by default a single TraceLogListener), the level threshold, and a
 * lock that serialises logging, flushing and closing across threads. An instance only carries a
 * module name, which its LogByLine overloads pass on to the static methods.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Log
{
    public class Logger
    {
        /// <summary>
        /// Prefix placed in front of each reported file path while AddStaticPath is true, which it
        /// is from the start; relative names such as @"Log\Logger.cs" then appear as full paths.
        /// </summary>
        private static readonly string SolutionPathForLoggingOnly = @"C:\DaliControl.Subversion\DaliControlRev1\trunk\DaliControl\";

        private static object _lock= new object();
        private static bool _addStaticPath = true;

        private string _name;
        private static TraceLevel _traceLevelToLog;
        private static List<ILogListener> _listeners = new List<ILogListener> { new TraceLogListener() };

        private static bool AddStaticPath
        {
            get { return _addStaticPath; }
            set { _addStaticPath = value; }
        }

        /// <summary>
        /// The setter replaces the whole list without closing the listeners in the old one.
        /// </summary>
        public static List<ILogListener> Listeners
        {
            get { return _listeners; }
            set { _listeners = value; }
        }

        static Logger()
        {
            // With Error as the default threshold, only errors are logged until TraceLevelToLog is
            // raised.
            _traceLevelToLog = TraceLevel.Error;
        }

        public Logger( string sName )
        {
            Name = sName;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// TraceLevel runs Off, Error, Warning, Info, Verbose from low to high, and a message
        /// passes when its level is at or below this value. Example: with Warning, Error and
        /// Warning pass and Info is dropped.
        /// </summary>
        public static TraceLevel TraceLevelToLog
        {
            get { return _traceLevelToLog; }
            set { _traceLevelToLog = value; }
        }

        public void LogByLine(TraceLevel traceLevel, string file, uint line, string message, params object[] args)
        {
            SLogByLine(traceLevel, @file, line, _name, message, args);
        }

        public void LogByLine(TraceLevel traceLevel, string file, uint line, Exception ex, string message, params object[] args)
        {
            SLogByLine(traceLevel, @file, line, _name, ex, message, args);
        }

        public static void SLogByLine(TraceLevel traceLevel, string file, uint line, string modulName, string message, params object[] args)
        {
            SLogByLine(traceLevel, file, line, modulName, null, message, args);
        }

        /// <summary>
        /// Both filters run before the LogMessage is built, so a call that is filtered out
        /// allocates nothing further. The time and thread id are taken before the lock, so with
        /// several threads, listeners may receive messages slightly out of timestamp order.
        /// </summary>
        public static void SLogByLine(TraceLevel traceLevel, string file, uint line, string modulName, Exception ex, string message, params object[] args)
        {
            SLogBy(LogMessage.LogBy.Line, traceLevel, file, line, modulName, ex, message, args);
        }

        // The shorter forms of the call sites: no file and line, or an id in place of the line.
        public void LogByLine(TraceLevel traceLevel, string message, params object[] args)
        {
            SLogBy(LogMessage.LogBy.Line, traceLevel, "", 0, _name, null, message, args);
        }

        public void LogByLine(TraceLevel traceLevel, Exception ex, string message, params object[] args)
        {
            SLogBy(LogMessage.LogBy.Line, traceLevel, "", 0, _name, ex, message, args);
        }

        public static void SLogByLine(TraceLevel traceLevel, string message, params object[] args)
        {
            SLogBy(LogMessage.LogBy.Line, traceLevel, "", 0, "", null, message, args);
        }

        public static void SLogByLine(TraceLevel traceLevel, Exception ex, string message, params object[] args)
        {
            SLogBy(LogMessage.LogBy.Line, traceLevel, "", 0, "", ex, message, args);
        }

        public static void SLogByLine(TraceLevel traceLevel, uint id, string message, params object[] args)
        {
            SLogBy(LogMessage.LogBy.Id, traceLevel, "", id, "", null, message, args);
        }

        public static void SLogByLine(TraceLevel traceLevel, uint id, Exception ex, string message, params object[] args)
        {
            SLogBy(LogMessage.LogBy.Id, traceLevel, "", id, "", ex, message, args);
        }

        public static void SLog(TraceLevel traceLevel, string message, params object[] args)
        {
            SLogByLine(traceLevel, message, args);
        }

        public static void SLog(TraceLevel traceLevel, Exception ex, string message, params object[] args)
        {
            SLogByLine(traceLevel, ex, message, args);
        }

        public static void SLog(string message, Exception ex)
        {
            SLogByLine(TraceLevel.Error, ex, message, null);
        }

        /// <summary>
        /// Logs a call as "methodName(p1, p2)" at Verbose.
        /// </summary>
        public static void SLogParameters(string methodName, object[] parameters)
        {
            SLogByLine(TraceLevel.Verbose, methodName + "(" + string.Join(", ", parameters ?? new object[0]) + ")", null);
        }

        private static void SLogBy(LogMessage.LogBy logBy, TraceLevel traceLevel, string file, uint line, string modulName, Exception ex, string message, object[] args)
        {
            if (Listeners.Count == 0)
            {
                return;
            }
            
            if (TraceLevelToLog < traceLevel)
            {
                return;
            }

            string filepath = file;
            if (AddStaticPath)
            {
                filepath = SolutionPathForLoggingOnly + file;
            }
            
            LogMessage lm = new LogMessage(logBy, DateTime.Now, traceLevel, filepath, line, (uint)Thread.CurrentThread.ManagedThreadId, modulName, message, ex, args);

            // Every listener gets the same LogMessage instance, which lets LogListenerBase format
            // it once and reuse the cached text. A listener that throws ends the loop, and the
            // exception reaches the caller.
            lock( _lock )
            {
                foreach (ILogListener listener in Listeners)
                {
                    listener.Log(lm);
                }
            }
        }

        public static void Flush()
        {
            lock( _lock )
            {
                foreach( ILogListener listener in Listeners )
                {
                    listener.Flush();
                }
            }
        }

        /// <summary>
        /// Unlike Flush, exceptions from a listener's Close are caught and traced here; listeners
        /// after the failing one are not closed.
        /// </summary>
        public static void Close()
        {
            try
            {
                lock (_lock)
                {
                    foreach (ILogListener listener in Listeners)
                    {
                        listener.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("exception in Logger.Close" + Environment.NewLine + ex);
            }
        }
    }
}
