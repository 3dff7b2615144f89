/*
 * Routes the standard Trace output to a log file for as long as the object lives. The constructor
 * rotates an existing file to a ".old" backup, opens a fresh file and registers a
 * TextWriterTraceListener on it. Dispose removes that listener and then flushes and closes the
 * file. With createLogfile false nothing is set up, both paths stay null, and Dispose does
 * nothing.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Log
{
    public class InitTraceLogging: IDisposable
    {
        private FileStream _stream;
        private string _dir;
        private string _ext;
        private string _name;
        private string _oldLogfilePath;
        private string _logfilePath;

        private TextWriterTraceListener _listener;

        public string OldLogfilePath
        {
            get { return _oldLogfilePath; }
        }

        public string LogfilePath
        {
            get { return _logfilePath; }
        }

        /// <summary>
        /// An IOException on the first attempt leads to a retry with the process id appended to the
        /// name; if both attempts fail, no listener is added.
        /// </summary>
        public InitTraceLogging( string logfilePath, bool createLogfile )
        {
            if (!createLogfile)
            {
                return;    
            }

            _dir = Path.GetDirectoryName(logfilePath);
            _ext = Path.GetExtension(logfilePath);
            _name = Path.GetFileNameWithoutExtension(logfilePath);

            try
            {
                CreateLogfile();
            }
            catch (IOException)
            {
                try
                {
                    _name += Process.GetCurrentProcess().Id;
                    CreateLogfile();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("exception in InitTraceLogging.InitTraceLogging.catch " + ex);
                }
            }
            catch (Exception ex )
            {
                Trace.WriteLine("exception in InitTraceLogging.InitTraceLogging " + ex);
            }

            // The listener is registered only when a stream was opened, so a failed setup leaves
            // Trace output as it was.
            if (_stream != null)
            {
                _listener = new TextWriterTraceListener(_stream);
                Trace.Listeners.Add(_listener);
            }
        }

        private void CreateLogfile()
        {
            _oldLogfilePath = Path.Combine(_dir, _name + ".old" + _ext);
            _logfilePath = Path.Combine(_dir, _name + _ext);

            FileInfo fileInfoLogfile = new FileInfo(_logfilePath);
            if (fileInfoLogfile.Exists)
            {
                FileInfo fileInfoLogfileOld = new FileInfo(_oldLogfilePath);
                if (fileInfoLogfileOld.Exists)
                {
                    fileInfoLogfileOld.Delete();
                }
                fileInfoLogfile.MoveTo(_oldLogfilePath);
            }
            // FileMode.Create overwrites a file that has reappeared since the move, so an
            // IOException here comes from the file being in use rather than from it existing.
            _stream = File.Open(_logfilePath, FileMode.Create, FileAccess.Write, FileShare.Read);
        }

        /// <summary>
        /// The listener is removed before the stream is closed, so no later Trace call writes into
        /// a closed stream.
        /// </summary>
        public void Dispose()
        {
            if (_listener != null)
            {
                Trace.Listeners.Remove(_listener);
                _listener.Flush();
            }
            if (_stream != null)
            {
                _stream.Flush();
                _stream.Close();
            }
        }
    }
}
