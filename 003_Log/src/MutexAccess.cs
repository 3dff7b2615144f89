/*
 * Scoped ownership of a Mutex: the constructor waits for it and Dispose releases it, so a using
 * block holds the lock for exactly its body. A wait that times out throws
 * ExceptionMutexAccessTiemout. An abandoned mutex counts as acquired, because WaitOne grants
 * ownership even when it throws AbandonedMutexException.
 */
using System;
using System.Threading;

namespace Log
{
    public class ExceptionMutexAccessTiemout : Exception {

        public ExceptionMutexAccessTiemout( string msg ) : base( msg )
        {
        }
    }

	public class MutexAccess : IDisposable
    {
        private readonly Mutex _mutex;

        public MutexAccess( Mutex mutex, int waitTime )
        {                      
            _mutex = mutex;

            try
            {
                if (!_mutex.WaitOne(waitTime))
                {
                    throw new ExceptionMutexAccessTiemout("timeout of mutex ");
                }
            }
            catch( AbandonedMutexException )
            {
            }
        }

         public MutexAccess(Mutex mutex)
        {
            _mutex = mutex;

            try
            {
                // The default wait is 10000 milliseconds, that is, ten seconds.
                if (!_mutex.WaitOne(10000))
                {
                    throw new ExceptionMutexAccessTiemout("timeout of mutex ");
                }
            }
            catch (AbandonedMutexException)
            {}
         }

        #region IDisposable Members

        /// <summary>
        /// Must run on the thread that acquired the mutex, since ReleaseMutex throws on any other
        /// thread. If the constructor threw on timeout, the using block never received an object,
        /// so no release happens.
        /// </summary>
        public void Dispose()
        {
            _mutex.ReleaseMutex();
        }
        #endregion
    }
}
