/*
 * Writes every formatted message straight to a log file as UTF-8, after rotating any existing file
 * to a ".old" backup. The stream stays open for the listener's lifetime, and other processes may
 * only read it. After Close, the next Log reopens the file and rotates it again. If the first
 * attempt fails with an IOException, the process id is appended to the base name and a second file
 * is tried. Failures go to the trace output and are never thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Log
{
    public class FileLogListener : LogListenerBase
    {
        /// <summary>
        /// Null until the file is opened and again after Close; CreateLogfile treats null as "not
        /// open".
        /// </summary>
        private FileStream _logFile;

        private string _filePath;
        private readonly string _ext;
        private readonly string _name;
        private readonly string _dir;
        private string _oldFilePath;

        private bool _flushAlways;

        /// <summary>
        /// flushAllways makes every Log flush the stream, so each message reaches the file as soon
        /// as it is written.
        /// </summary>
        public FileLogListener( string filePath, bool flushAllways )
        {
            try
            {
                _filePath = filePath;
                _flushAlways = flushAllways;
                _ext = Path.GetExtension(filePath);
                _name = Path.GetFileNameWithoutExtension(filePath);
                _dir = Path.GetDirectoryName(filePath);
                CreateLogfile();
            }
            catch (IOException)
            {
                try
                {
                    // Example: base name "app" in process 4120 becomes "app4120", which gives
                    // "app4120.log" and "app4120.old.log".
                    _name += Process.GetCurrentProcess().Id;
                    CreateLogfile();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("exception in FileLogListener.FileLogListener.catch " + ex);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("exception in FileLogListener.FileLogListener " + ex);
            }
        }

        [DebuggerStepThrough]
        private void CreateLogfile()
        {
            // Returns early while a stream is open, so Log can call this every time without
            // reopening the file or rotating it.
            if (_logFile != null)
            {
                return;
            }

            _oldFilePath = Path.Combine(_dir, _name + ".old" + _ext);
            _filePath = Path.Combine(_dir, _name + _ext);

            FileInfo fileInfoLogFile = new FileInfo(_filePath);
            if (fileInfoLogFile.Exists)
            {
                FileInfo fileInfoLogFileOld = new FileInfo(_oldFilePath);
                if (fileInfoLogFileOld.Exists)
                {
                    fileInfoLogFileOld.Delete();
                }
                fileInfoLogFile.MoveTo(_oldFilePath);
            }
            // CreateNew throws if a file has reappeared at the path since the move; that
            // IOException, like one from a file another process holds open, is what the
            // constructor's retry catches. FileShare.Read lets others read the file but not write
            // to it.
            _logFile = File.Open(_filePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
        }

        private void Open()
        {
            CreateLogfile();
        }

        /// <summary>
        /// After Close, the next message reopens the file, so the file just closed becomes the
        /// backup and replaces the previous backup.
        /// </summary>
        public override void Log(LogMessage logMessage)
        {
            try
            {
                Open();
                byte[] buffer = Encoding.UTF8.GetBytes(CreateLogMessage(logMessage));
                _logFile.Write(buffer, 0, buffer.Length);
                if (_flushAlways)
                {
                    _logFile.Flush();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("exception in FileLogListener.Log " + ex);
            }
        }

        /// <summary>
        /// Pushes buffered bytes to the file; it matters only when flushAllways is false.
        /// </summary>
        public override void Flush()
        {
            try
            {
                _logFile.Flush();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("exception in FileLogListener.Flush " + ex);
            }
        }

        public override void Close()
        {
            try
            {
                _logFile.Close();
                _logFile = null;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("exception in FileLogListener.Close " + ex);
            }
        }

        public override string LogFilePath
        {
            get { return _filePath; }
        }
    }
}
