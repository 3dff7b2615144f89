/*
 * Runs a caller-supplied delegate over and over on its own thread, passing the ThreadEx itself so
 * the delegate can read Data and check Terminate. Suspend and Resume gate each pass through a
 * manual-reset event. A named mutex that Run holds for its whole life lets ThreadExUtil.Stop wait
 * for the loop to end before it falls back to Thread.Abort. The static StartThread and StopThread
 * helpers create and tear down an instance through a ref variable, and they swallow any exception.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace Common
{
	/// <summary>
	/// Summary description for ThreadEx.
	/// </summary>
	public class ThreadEx
	{
		#region delegates
		/// <summary>
		/// One pass of the loop; sender is the owning ThreadEx.
		/// </summary>
		public delegate void ThreadStartEx(object sender);
		#endregion
		#region variablen
		public string Name
		{
			get { return _Thread.Name; }
			set { _Thread.Name = value; }
		}
		/// <summary>
		/// Start Thread 
		/// </summary>
		/// <param name="parThread">gestarteter Thread</param> 
		/// <param name="parStart">StartFunktion des Threads</param> 
		public static void StartThread( ref ThreadEx parThread, ThreadEx.ThreadStartEx parStart)
		{
			StartThread( ref parThread, parStart, null, ThreadPriority.Normal); 
		}
		public static void StartThread( ref ThreadEx parThread, ThreadEx.ThreadStartEx parStart, object data )
		{
			StartThread( ref parThread, parStart, data, ThreadPriority.Normal); 
		}
		public static void StartThread( ref ThreadEx parThread, ThreadEx.ThreadStartEx parStart, ThreadPriority priority )
		{
			StartThread( ref parThread, parStart, null, priority); 
		}
		/// <summary>
		/// The overloads above pass null data and normal priority. Any failure while creating or
		/// starting is swallowed.
		/// </summary>
		public static void StartThread( ref ThreadEx parThread, ThreadEx.ThreadStartEx parStart, object data, ThreadPriority priority )
		{
			try
			{
				parThread = new ThreadEx(parStart);
				parThread.data = data;
				parThread.Start();
				parThread.Priority = priority;
			}
			catch(Exception )
			{
			}
		}
		/// <summary>
		/// Thread beenden
		/// </summary>
		/// <param name="parThread"></param>
		public static void StopThread( ref ThreadEx parThread, object parLocker )
		{
			// Terminate is set under parLocker, and PulseAll wakes a delegate blocked in
			// Monitor.Wait on that same object so it can see the flag. Stop then allows 200 ms per
			// wait, and the reference is cleared so a later StartThread begins fresh.
			try
			{
				if (parThread != null)
				{
					lock (parLocker)
					{
						if (parThread != null) parThread.Terminate = true;
						Monitor.PulseAll(parLocker);
					}
					if (parThread != null) ThreadExUtil.Stop(parThread, 200);
					parThread = null;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Thread Ablaufeverhalten änderen
		/// true damit Thread Ewigkeitslooper nur über CPU-Last bremst
		/// </summary>
		public bool DoSleep
		{
			set { doSleep = value; }
		}
		public string MutexName
		{
			get { return mutexName; }
		}
		/// <summary>
		/// The event starts signalled, so a new thread runs without Resume. Suspend holds the loop
		/// only at the start of the next pass, never inside a delegate call.
		/// </summary>
		System.Threading.ManualResetEvent wait = new ManualResetEvent(true);
		/// <summary>
		/// When true, each pass yields for 1 ms, so a delegate that never blocks doesn't take a
		/// full core.
		/// </summary>
		bool doSleep = true;
		/// <summary>
		/// Thread fortsetzen
		/// </summary>
		public void Resume()
		{
			wait.Set();
		}
		/// <summary>
		/// Thread anhalten
		/// </summary>
		public void Suspend()
		{
			wait.Reset();
		}
		/// <summary>
		/// Liefert den Thread
		/// </summary>
		public System.Threading.Thread GetThread
		{
			get
			{
				return _Thread;
			}
		}
		/// <summary>
		/// gewünschtes Terminierungsverhalten des Threads
		/// </summary>
		public bool Terminate
		{
			get
			{
				return terminate;
			}
			set
			{
				terminate = true;
			}
		}
		/// <summary>
		/// Thread Status
		/// </summary>
		public System.Threading.ThreadState State
		{
			get
			{
				if (_Thread != null) return _Thread.ThreadState;
				return System.Threading.ThreadState.Unstarted;
			}
		}
		/// <summary>
		/// Priority eines Threads auslesen oder verändern
		/// </summary>
		public ThreadPriority Priority
		{
			get
			{
				if (_Thread != null) return _Thread.Priority;
				return ThreadPriority.Normal;
			}
			set
			{
				if (_Thread != null) _Thread.Priority = value;
			}
		}
		/// <summary>
		/// Daten des Threads Auslesen
		/// </summary>
		public object Data
		{
			get
			{
				return data;
			}
		}
		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="start">StartFkt des Threads</param>
		public ThreadEx(ThreadEx.ThreadStartEx start)
		{
			_ThreadFct = start;
			terminate = false;
		}
		/// <summary>
		/// Thread starten
		/// </summary>
		public void Start()
		{
			// A new thread is made only when none exists or the previous one has ended; on a live
			// thread Start does nothing.
			if (_Thread == null || (_Thread != null && !_Thread.IsAlive))
			{
				DateTime t = System.DateTime.Now;
				// The delegate's method signature plus the start time to seven fractional digits
				// gives each start its own mutex name, which Stop later reopens.
				mutexName = _ThreadFct.Method.ToString() + t.ToString(" yyyy.MM.dd HH.mm.ss.FFFFFFF");
				mutexRunning = new Mutex(false, mutexName);
				terminate = false;
				_Thread = new Thread(new ThreadStart(Run));
				_Thread.Start();
			}
		}
		/// <summary>
		/// Thread Run Fuktion
		/// </summary>
		protected void Run()
		{
			// The mutex is released in finally, so a successful wait in Stop means this thread has
			// left Run.
			mutexRunning.WaitOne(-1, true);
			try
			{
				while(!terminate)
				{
					try
					{
						if( _ThreadFct != null)
						{
							wait.WaitOne();
							_ThreadFct(this); 
							if (doSleep) Thread.Sleep(1);
						}
					}
					catch (System.Threading.ThreadAbortException)
					{
					}
					catch(Exception e)
					{
						// Exceptions from the delegate are reported and the loop goes on. A
						// ThreadAbortException is raised again by the runtime after its catch, so
						// it still ends the loop.
						errorOut.Report(e, errorOut.ShowType.ErrorDebug, "Thread: Run Exeption (" + MutexName + ")" );
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
			}
			catch (Exception e)
			{
				errorOut.Report(e, errorOut.ShowType.ErrorDebug, "Thread: Run Exeption (" + MutexName + ")" );
			}
			finally
			{
				mutexRunning.ReleaseMutex();
			}
		}
		protected bool terminate;
		protected Thread _Thread;
		protected ThreadStartEx _ThreadFct;
		System.Threading.Mutex mutexRunning; // Semaphore für RUN-Schleife innerhalb des Threads in der eine Terminierung gewünscht wird
		private object data;
		private string mutexName;
	}
	#region UTILS
	public static class ThreadExUtil
	{
		public static void Stop(ThreadEx thread, int timeout)
		{
			try
			{
				if (thread != null)
				{
					// This opens the mutex Run holds; getting it within timeout milliseconds means
					// the loop has exited.
					System.Threading.Mutex mutex = new Mutex(false, thread.MutexName);
					thread.Terminate = true;
					if (mutex.WaitOne(timeout, false))
					{
						mutex.ReleaseMutex();
						mutex.Close();
					}
					else
					{
						// If the loop didn't finish in time, the thread is aborted, and the mutex
						// is awaited once more so the abort can reach Run's finally.
						thread.GetThread.Abort();
						if (mutex.WaitOne(timeout, false)) mutex.ReleaseMutex();
						mutex.Close();

					}
				}
			}
			catch {}
		}
	}
	#endregion
}
