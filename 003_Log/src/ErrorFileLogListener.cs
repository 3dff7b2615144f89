/*
 * Keeps recent messages in memory and writes them to a file only when an Error-level message
 * arrives, so the file shows what led up to each error. On construction, an existing file is
 * rotated to a ".old" copy under a named mutex. Each Error appends the whole buffer and then
 * clears it. Between errors the buffer is capped at maxCount by dropping the oldest entry and
 * remembering that a drop happened. The mutex name is built from the file name and extension only,
 * so listeners in other processes using the same name share the lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Log
{
    public class ErrorFileLogListener : LogListenerBase
    {
        /// <summary>
        /// Pending messages, oldest first; the list has no locking of its own and depends on Logger
        /// calling Log under its lock.
        /// </summary>
        private readonly LinkedList<LogMessage> _list = new LinkedList<LogMessage>();

        private readonly string _ext;
        private readonly string _name;
        private readonly string _dir;
        private readonly string _oldFilePath;
        private readonly string _filePath;

        private readonly uint _maxCount;

        private readonly Mutex _fileAccessMutex;

        /// <summary>
        /// Set when the buffer has overflowed since the last write, so that the next error block
        /// carries a note that earlier messages are missing.
        /// </summary>
        private bool _itemsDeleted;

        public ErrorFileLogListener( string filePath, uint maxCount )
        {
            try
            {
                _maxCount = maxCount;
                _ext = Path.GetExtension(filePath);
                _name = Path.GetFileNameWithoutExtension(filePath);
                _dir = Path.GetDirectoryName(filePath);
                // Example: "C:\logs\app.log" gives "C:\logs\app.old.log" as the backup and
                // "C:\logs\app.log" again as the log path.
                _oldFilePath = Path.Combine(_dir, _name + ".old" + _ext);
                _filePath = Path.Combine(_dir, _name + _ext);
                _fileAccessMutex = new Mutex(false, "ErrorFileLogListener-" + _name + "-" + _ext);
                // Any earlier backup is deleted first because MoveTo fails when its target already
                // exists; the current file then takes the backup's name.
                using( MutexAccess ma = new MutexAccess( _fileAccessMutex ) )
                {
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
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including a mutex wait timeout, only goes to the trace output,
                // and construction still completes.
                Trace.WriteLine("exception in FileLogListener.FileLogListener " + ex);
            }
        }

        /// <summary>
        /// The message is added before the level check, so an error is included in the block it
        /// triggers. Example with maxCount 3: after four non-error messages a, b, c, d, the list
        /// holds b, c, d and _itemsDeleted is true.
        /// </summary>
        public override void Log( LogMessage logMessage )
        {
            _list.AddLast( logMessage );
            if (logMessage.Level == TraceLevel.Error)
            {
                WriteMessages();
            }

            if( _list.Count > _maxCount )
            {
                _list.RemoveFirst();
                _itemsDeleted = true;
            }
        }

        /// <summary>
        /// Messages reach the file only through WriteMessages, so there is nothing here to flush.
        /// </summary>
        public override void Flush()
        {
        }

        /// <summary>
        /// Discards the buffered messages without writing them.
        /// </summary>
        public override void Close()
        {
            try
            {
                _list.Clear();
                _itemsDeleted = false;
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

        public string LogFilePathOld
        {
            get { return _oldFilePath; }
        }

        /// <summary>
        /// Writes a header, the overflow note if needed, and then every buffered message, all under
        /// the mutex so that writers in other processes using the same name don't interleave. The
        /// buffer is cleared only after a successful write; if the write fails, the messages are
        /// kept and go out with the next error.
        /// </summary>
        private void WriteMessages()
        {
            try
            {
                using( MutexAccess ma = new MutexAccess( _fileAccessMutex ) )
                {
                    // AppendText creates the file if it is missing, so after the rotation no new
                    // file exists until the first error.
                    using( TextWriter tw = File.AppendText( _filePath ) )
                    {
                        tw.Write(Environment.NewLine + Environment.NewLine + "start of error log" + Environment.NewLine + Environment.NewLine);
                        if( _itemsDeleted )
                        {
                            tw.Write("Some items are deleted" + Environment.NewLine + Environment.NewLine);
                        }
                        foreach( LogMessage lm in _list )
                        {                          
                            tw.Write( CreateLogMessage( lm ) );
                        }
                        tw.Flush();
                    }    
                }
                
                _list.Clear();
                _itemsDeleted = false;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("exception in FileLogListener.Close " + ex);
            }
        }
    }
}
