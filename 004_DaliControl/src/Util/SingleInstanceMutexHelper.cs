/*
 * Holds the named mutex that keeps a second program instance from starting. The first instance
 * creates and owns it; a later one finds it taken and GotMutex is false. With multiple instances
 * allowed no mutex is taken and GotMutex is always true. Dispose releases the mutex.
 * Under Mono a named mutex is seen by its own process only, so there the first instance also
 * holds a lock on a file of the mutex's name in the user's local application data folder.
 */
using System;
using System.IO;
using System.Threading;

namespace DaliControl.Util
{
    internal sealed class SingleInstanceMutexHelper : IDisposable
    {
        private Mutex mutex;
        private FileStream lockFile;
        private readonly bool gotMutex;

        public SingleInstanceMutexHelper(bool allowMultipleInstances)
        {
            if (allowMultipleInstances)
            {
                gotMutex = true;
                return;
            }
            bool createdNew;
            mutex = new Mutex(true, Globals.SingleInstanceMutexName, out createdNew);
            gotMutex = createdNew && LockFile();
        }

        private bool LockFile()
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                return true;
            }
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Directory.CreateDirectory(dir);
            lockFile = new FileStream(Path.Combine(dir, Globals.SingleInstanceMutexName + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                lockFile.Lock(0, 1);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public bool GotMutex
        {
            get { return gotMutex; }
        }

        public void Dispose()
        {
            if (mutex != null)
            {
                if (gotMutex)
                {
                    mutex.ReleaseMutex();
                }
                mutex.Close();
                mutex = null;
            }
            if (lockFile != null)
            {
                lockFile.Close();
                lockFile = null;
            }
        }
    }
}
