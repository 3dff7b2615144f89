/*
 * Holds global settings for finding units and for logging: the log file name, the log directory
 * (the temp path by default) and two group numbers. Logging appends one line per call to the file
 * made of directory plus name, holding timestamp, port and formatted text separated by semicolons.
 * LoggingWhere adds the caller's file, line and method to that line.
 */
using System;
using System.Text;

using System.IO;
using RenteLor;

namespace Common.FindUnits
{
    public static class FindUnitsGlobals
    {
        /// <summary>
        /// Logging uses LogPathName exactly as given and never fills the {0} placeholder itself.
        /// </summary>
        public const string LOGNAME = "_Syrovio{0}.csv";
        public const string DATETIME_FORMAT = "yyyy_MM_dd-HH_mm_ss";
        private static string logPathName = LOGNAME;
        public static string LogPathName
        {
            get
            {
                return logPathName; 
            }
            set
            {
                logPathName = value;
            }
        }
    }

    public static class DaliGlobals
    {
        public static int groupAssigned = 15;
        public static int groupNotAssigned = 14;
        private static string logPathDirectory = Path.GetTempPath();

        public static ResultType dummy(object obj)
        {
            return ResultType.Continue;
        }

        /// <summary>
        /// Only an existing directory is accepted; otherwise the previous value stays and no error
        /// is raised. A trailing separator is added so that plain concatenation with the file name
        /// in Logging forms a path, e.g. C:\logs becomes C:\logs\.
        /// </summary>
        public static string LogPathDirectory
        {
            get
            {
                return logPathDirectory;
            }
            set
            {
                if (Directory.Exists(value))
                {
                    logPathDirectory = value;
                    if (!logPathDirectory.EndsWith(String.Format("{0}", Path.DirectorySeparatorChar)))
                    {
                        logPathDirectory += String.Format("{0}", Path.DirectorySeparatorChar);
                    }
                }
            }
        }

        // Log in die gewünschte Datei
        public static void Logging(byte port, string format, params object[] what)
        {
            // An empty directory turns logging off. A missing newline is appended so each call
            // writes exactly one line. With port 2, format "{0} found" and what {"x"}, the line is
            // the round-trip ("o") timestamp, ";2;x found" and a newline.
            if (logPathDirectory.Length != 0)
            {
                if (!format.EndsWith(System.Environment.NewLine))
                {
                    format += System.Environment.NewLine;
                }
                string what2Log = DateTime.Now.ToString("o") + ";" + port.ToString() + ";" + String.Format(format, what);
                // FileStream benutzen
                // dann findet ein OS-Flush jedesmal statt
                using (FileStream fs = new FileStream(LogPathDirectory + FindUnitsGlobals.LogPathName, FileMode.Append))
                {
                    // The file is opened in Append mode, which creates it if missing, and is closed
                    // after each call, so every line reaches the file before Logging returns.
                    fs.Write(Encoding.UTF8.GetBytes(what2Log), 0, Encoding.UTF8.GetByteCount(what2Log));
                    fs.Close();
                }
            }
        }

        // Logge mit Angaben zur aufrufenden Code-Stelle
        public static void LoggingWhere(byte port, string format, params object[] what)
        {
            if (logPathDirectory.Length != 0)
            {
                // Frame 1 is the method that called LoggingWhere. Its file name and line are only
                // available when debug symbols are present; otherwise GetFileName gives null and
                // GetFileLineNumber 0.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
                System.Diagnostics.StackFrame sf = st.GetFrame(1);
                string w = String.Format(";File:{0}, Line:{1}, Method:{2}", sf.GetFileName(), sf.GetFileLineNumber(), sf.GetMethod());
                Logging(port, format + w, what);
            }
        }
    }
}
