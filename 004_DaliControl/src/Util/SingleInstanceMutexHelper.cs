/*
 * Holds the named mutex that keeps a second program instance from starting. The first instance
 * creates and owns it; a later one finds it taken and GotMutex is false. With multiple instances
 * allowed no mutex is taken and GotMutex is always true. Dispose releases the mutex.
 */
using System;
using System.Threading;

namespace DaliControl.Util
{
    internal sealed class SingleInstanceMutexHelper : IDisposable
    {
        private Mutex mutex;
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
            gotMutex = createdNew;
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
        }
    }
}
