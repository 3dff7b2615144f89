/*
 * Defines the contract every log sink implements, plus a shared formatter that turns a LogMessage
 * into text. CreateLogMessage builds a header from source file, line or id, module, level and
 * timestamp, then adds the message body through CreateMessage and finally the exception text. The
 * result is cached on the message, so several listeners handed the same LogMessage format it only
 * once.
 */
using System;
using System.Text;

namespace Log
{
    /// <summary>
    /// Logger hands each message to every sink through Log, and it also calls Flush and Close on
    /// all of them; LogFilePath gives the file being written, or an empty string where there is
    /// none.
    /// </summary>
    public interface ILogListener
    {
        void Log(LogMessage logMessage);
        void Flush();
        void Close();

        string LogFilePath
        {
            get;
        }
    }

    public abstract class LogListenerBase:ILogListener
    {
        public abstract void Log( LogMessage logMessage );
        public abstract void Flush();
        public abstract void Close();

        public abstract string LogFilePath { get; }

        /// <summary>
        /// Returns the cached text when there is one; the cache is never cleared, so fields changed
        /// after the first formatting no longer affect the output.
        /// </summary>
        protected string CreateLogMessage( LogMessage lm )
        {
            if( !string.IsNullOrEmpty( lm.CreatedMessage ) )
            {
                return lm.CreatedMessage;
            }

            // Shows the seconds with a single fractional digit, which is tenths of a second.
            const string dateTimeFormat = "dd.MM.yyyy HH:mm:ss.f";
            StringBuilder sb = new StringBuilder();
            // Line entries show the location as "file(line)", while Id entries reuse Line as the
            // id and print "file Id(line)". The newline inside the header puts level, time and
            // message on a second, indented line.
            if (lm.LogType == LogMessage.LogBy.Line)
            {
                sb.AppendFormat( "{0}({1}) {2} {3}   {4} {5} ", lm.File, lm.Line, lm.Modul, Environment.NewLine, lm.Level, lm.LogTime.ToString(dateTimeFormat) );
            }
            else
            {
                sb.AppendFormat("{0} Id({1}) {2} {3}   {4} {5} ", lm.File, lm.Line, lm.Modul, Environment.NewLine, lm.Level, lm.LogTime.ToString(dateTimeFormat));
            }

            CreateMessage(sb, lm);

            sb.Append(Environment.NewLine);
            if (lm.Exception != null)
            {
                sb.Append(lm.Exception.ToString());
                sb.Append(Environment.NewLine);
            }

            lm.CreatedMessage = sb.ToString();
            return sb.ToString();
        }
 
        /// <summary>
        /// A message containing "{" is used as a format string, for example "copy {0}" with the
        /// argument "a.log" gives "copy a.log". Without a brace, each argument is appended after
        /// the message, preceded by four spaces. If formatting throws, for example because a
        /// placeholder index is beyond the arguments, the exception text is written once per
        /// argument, together with that argument.
        /// </summary>
        private void CreateMessage(StringBuilder sb, LogMessage lm)
        {
            if (lm.Args != null)
            {
                if (lm.Message.Contains("{"))
                {
                    try
                    {
                        sb.AppendFormat(lm.Message, lm.Args);
                    }
                    catch (Exception ex)
                    {
                        foreach( object o in lm.Args )
                        {
                            sb.Append("exception in CreateMessage " + ex);
                            sb.Append("    ");
                            sb.Append(o);
                        }
                    }
                }
                else
                {
                    sb.Append(lm.Message);
                    sb.Append("   ");
                    foreach (object o in lm.Args)
                    {
                        sb.Append("    ");
                        sb.Append(o);
                    }
                }
            }
            else
            {
                sb.Append(lm.Message);
            }
        }
    }
}
