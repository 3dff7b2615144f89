/*
 * Compiles a project and uploads it to a controller while keeping the caller's thread busy as a
 * message pump. CompileAndLoadToDevice starts a worker thread in CompileThreadStart that prepares,
 * checks and compiles the project, then runs an asynchronous stop, send and start chain through
 * the callbacks. Progress reports go through Delegation into a named queue, where Dispatch turns
 * them into calls to the registered progress handlers on the calling thread. A handler that
 * returns Cancel sets a shared flag, so later Delegation calls return Cancel. The worker posts
 * Finalize when it ends, which ends the pump and lets the collected errors be returned.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Common;
using Common.CheckCompileAndLoad;
using DaliCommunication;
using RenteLor;
using AEK.Compiler;
using Bralatix;
using OEL2;

namespace Professional
{
    /// <summary>
    /// Config implementation using new concept
    /// </summary>
    public class SyrovioConfiguration : ISyrovioConfiguration
    {
        #region --- Receiving queue IDs

        /// <summary>
        /// Message posted to the communication queue.
        /// </summary>
        public class Message
        { 
            /// <summary>
            /// Id holds either an Ids value or a DaliProject.DelegateType value cast to int, and
            /// Data carries the payload that goes with it: a progress maximum or index boxed as
            /// int, a cancel text, or null.
            /// </summary>
            int m_id;
            object m_data;


            public Message(int id, object data)
            {
                m_id = id;
                m_data = data; 
            }

            public int Id
            {
                get { return m_id;  }
            }

            public object Data
            {
                get { return m_data; }
            }
        }

        /// <summary>
        /// Communication queue IDs
        /// </summary>
        public enum Ids
        {
            /// <summary>
            /// Finish processing and terminate the queue.
            /// </summary>
            Finalize = 9,
            /// <summary>
            /// Cancel the configuration.
            /// </summary>
            Cancel = 10,
            /// <summary>
            /// Timer tick.
            /// </summary>
            Timer = 11,
            /// <summary>
            /// Timeout while uploading configuration into device.
            /// </summary>
            Timeout = 12
        }


        #endregion

        #region --- Internal managment

        const int TIMEOUT = 20000;		// 20 secs
        /// <summary>
        /// Used both as the timer period in milliseconds and, in ConfigurationStopped, as the
        /// upload's progress maximum, which matches ProgressUpload scaling percent by 10 (100
        /// percent gives 1000).
        /// </summary>
        const int TIMERTICK = 1000;		// 1 sec
        /// <summary>
        /// Initialize creates the queue and Terminate closes it by this name, so both calls use the
        /// same queue.
        /// </summary>
        const string QUEUE_NAME = "SyrovioConfiguration.Q_Decoupler";
        /// <summary>
        /// Handed to ThreadEx.StopThread whenever the worker thread is stopped.
        /// </summary>
        object decouplerLock = new object();
        const bool allowCancel = false;


        #endregion

        #region --- Private members

        /// <summary>
        /// Set by Initialize and supplies DaliUnit, Cfg and oelData to every compile and upload
        /// step.
        /// </summary>
        private SyrovioControllerDevice parent;

        /// <summary>
        /// Communication queue.
        /// </summary>
        private Common.Message.Queue queue;
        /// <summary>
        /// Communication queue's thread.
        /// </summary>
        private ThreadEx decouplerThread;
        /// <summary>
        /// Timer. Expired after every second.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Timeout. Used when process can't be terminated from some reasons.
        /// </summary>
        private Timer timeout;
        /// <summary>
        /// Set when the running process has been canceled.
        /// </summary>
        private bool m_bCancel;
        /// <summary>
        /// Set when the communication queue has terminated.
        /// </summary>
        private bool m_bTerminate;
        /// <summary>
        /// Progress handlers called while the process is running.
        /// </summary>
        private ProgressInfoDelegate currentProgressInfo;
        /// <summary>
        /// Progress handlers registered for compile and upload.
        /// </summary>
        private ProgressInfoDelegate compileProgressInfo;
        /// <summary>
        /// When something went wrong, error is filled and delegation will be called with ProgressInfoResult.Cancel.
        /// </summary>
        public SyrovioProjectError error;

        
        #endregion


        #region --- Public members

        /// <summary>
        /// Event will be fired during configuration compile/upload process. Delegate parameters are described in RenteLor.ISyrovioConfiguration.cs
        /// </summary>
        public event ProgressInfoDelegate CurrentDelegate
        {
            // Synchronized accessors lock on the instance, so handlers added or removed from
            // different threads do not overwrite each other's delegate combination.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { currentProgressInfo += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { currentProgressInfo -= value; }
        }
        /// <summary>
        /// Signalled when loading configuration into device has finished.
        /// </summary>
        public EventWaitHandle Finished { get { return uploadFinished; } }

        #endregion



        
        #region --- Public methods

        /// <summary>
        /// Initialize must be called before use configuration. Object can not be initialized for more than 1 controller.
        /// </summary>
        /// <param name="parent">Reference to parent configuration object.</param>
        public void Initialize(SyrovioControllerDevice parent)
        {
            // Every other method uses queue and parent without creating them, so Initialize must
            // run before CompileAndLoadToDevice or Terminate posts anything.
            this.parent = parent;

            queue = Common.Message.Queue.Create(QUEUE_NAME);

            // get configuration resourses
            Common.Resource.Connect("", "ISyrovioInterface.Resource.ISyrovioInterface_Text", "ResText");

            // Called on every Initialize, before any Check or Compile can run.
            DaliItemDescriptionCenter.InitClass();
        }

       
        /// <summary>
        /// Terminate compilation and upload process in a safe manner.
        /// </summary>
        public void Terminate()
        {
            // Finalize is posted before the thread is stopped, so a running message pump gets the
            // chance to end its loop through Dispatch.
            if (queue != null)
                queue.PostMessage(new Message((int)Ids.Finalize, null));

            if (decouplerThread != null)
                Common.ThreadEx.StopThread(ref decouplerThread, decouplerLock);

            // The named queue is closed even when queue is already null, and the field is cleared
            // afterwards so later posts here are skipped.
            Common.Message.Queue.Close(QUEUE_NAME);
            queue = null;
        }


        #region ---- Compile & Upload


        /// <summary>
        /// Compile configuration and upload to device/driver 
        /// </summary>
        /// <param name="errors">Potential errors will be returned here.</param>
		public void CompileAndLoadToDevice(out ISyrovioProjectError[] errors)
		{
            // Blocks until the whole compile and upload run has ended, because
            // StartDecouplerThread pumps messages on this thread until the worker posts Finalize.
            try
            {
                List<SyrovioProjectError> generateErrorList = new List<SyrovioProjectError>();

                // errors stays null when parent is null or when the run produced no errors, so
                // callers must treat null as success.
                errors = null;

                if (parent != null)
                {
                    parent.Check();

                    // The worker fills generateErrorList. It is read only after this call returns,
                    // once the pump has ended and the worker thread has been stopped.
                    StartDecouplerThread(new ThreadEx.ThreadStartEx(CompileThreadStart), generateErrorList);
               
                    if (generateErrorList.Count != 0)
                    {
                        errors = new SyrovioProjectError[generateErrorList.Count];

                        for (int e = 0; e < generateErrorList.Count; e++)
                        {
                            errors[e] = generateErrorList[e];
                        }
                    }
                }

            }
            catch (AlnoRa oex)
            {
                throw oex;
            }
            catch (Exception ex)
            {
                throw ex;
            }	
		}


        /// <summary>
        /// Starts the worker with the error list as its data, then runs the message pump on the
        /// calling thread until a Termination message arrives.
        /// </summary>
        void StartDecouplerThread(ThreadEx.ThreadStartEx starter, List<SyrovioProjectError> generateErrorList)
        {
            // The flags and the queue are reset so that a cancel or stale message from an earlier
            // run does not cut this run short.
            // Cancel and error are cleared together under cancelLock, where a late progress
            // callback of the earlier run checks the flag before it writes its error.
            lock (cancelLock)
            {
                m_bCancel = false;
                error = null;
            }
            m_bTerminate = false;
            queue.Clear();


            ThreadEx.StartThread(ref decouplerThread, new ThreadEx.ThreadStartEx(starter.Invoke), generateErrorList);

            decouplerThread.Name = "SolrodorInterface.SyrovioConfiguration";

            // Ticks every second. TimerCallback posts a Timer message that reaches the handlers
            // even when no progress arrives, so the user can still cancel.
            timer = new Timer(TimerCallback, null, TIMERTICK, TIMERTICK);

            try
            {
                // One message is read and dispatched, then every queued message is drained with
                // PollMessage, which returns null when the queue is empty. The inner loop stops as
                // soon as a dispatch has set m_bTerminate.
                while (!m_bTerminate)
                {
                    object obj;
                    obj = queue.ReadMessage();
                    Dispatch(obj);

                    obj = queue.PollMessage();
                    while (obj != null && !m_bTerminate)
                    {
                        Dispatch(obj);
                        obj = queue.PollMessage();
                    }
                }
            }
            finally
            {
                // After termination, cancel is forced under cancelLock and the queue is cleared.
                // Any later Delegation call from the worker then returns Cancel and posts nothing.
                if (m_bTerminate)
                {
                    lock (cancelLock)
                    {
                        m_bCancel = true;
                        queue.Clear();
                    }
                }

                // The timer is disposed before the worker is stopped, so no more Timer messages
                // arrive after the pump has ended.
                timer.Dispose();
                if (timeout != null)
                    timeout.Dispose();

                Common.ThreadEx.StopThread(ref decouplerThread, decouplerLock);
            }

        }

        /// <summary>
		/// Call delegation without overiding Cancel value.
		/// </summary>
		private void CallDelegationCheckedSave()
        {
            // The handler result is ORed into m_bCancel, so a Continue never clears an earlier
            // cancel. On cancel the queue is cleared under the same lock that Delegation uses for
            // posting.
            bool retValue = CallDelegationChecked(m_progressBarStyle, m_progressBarIndex, m_progressBarMaximum, m_progressBarMessage, false) == ProgressInfoResult.Cancel;
            lock (cancelLock)
            {
                m_bCancel |= retValue;
                if (m_bCancel)
                    queue.Clear();
            }
        }

        #endregion

        #region ---- Process Message Queue

        /// <summary>
        /// Runs only on the pumping thread, so the progress-bar fields it changes are set from this
        /// thread, apart from the message text that the worker and callbacks also write.
        /// </summary>
        private void Dispatch(object msg)
		{
			// The queue delivers its own Termination object after Terminate, which is the only way
			// the pump loop ends.
			if (msg.GetType() == typeof(Common.Message.Queue.Termination))
			{
				m_bTerminate = true;
				return;
			}

            // Every other message is expected to be a Message posted by this class.
            Message message = msg as Message;

			switch (message.Id)
			{
				case (int)Ids.Finalize:
					queue.Terminate();
					break;

				// The cancel text travels as Data. It becomes null if Data is not a string,
				// because of the as cast.
				case (int)DaliProject.DelegateType.EventInfoCancel:
                    error = new SyrovioProjectError(SolrodorProjectError.UploadError, message.Data as string);
                    queue.Terminate();
					break;

                // The timeout is reported as an incomplete configuration rather than as a cancel.
                case (int)Ids.Timeout:
                    error = new SyrovioProjectError(SolrodorProjectError.ConfigurationError, "Timeout");
                    queue.Terminate();
					break;

				// Starts a block bar at index 0. For example, InitProgress with 1000 followed by
				// UpdateProgress with 424 reports 424 of 1000.
				case (int)DaliProject.DelegateType.InitProgress:
                    m_progressBarStyle = SyrovioProgressBarStyle.Blocks;
                    m_progressBarMaximum = (int)message.Data;
                    m_progressBarIndex = 0;
                    CallDelegationCheckedSave();
					break;

				case (int)DaliProject.DelegateType.UpdateProgress:
                    m_progressBarIndex = (int)message.Data;
                    CallDelegationCheckedSave();
					break;

				// Only the style changes, and the last index and maximum are passed along with it.
				case (int)DaliProject.DelegateType.StopProgress:
                    m_progressBarStyle = SyrovioProgressBarStyle.Hidden;
                    CallDelegationCheckedSave();
					break;

				// Timer ticks and any other delegate types only repeat the current progress state,
				// which still lets the handler answer Cancel.
				default:
                    CallDelegationCheckedSave();
					break;
			}
		}

		/// <summary>
		/// Runs on a timer thread, so it only posts and leaves all handler calls to the pump.
		/// </summary>
		private void TimerCallback(object sender)
		{
			queue.PostMessage(new Message((int)Ids.Timer, null));
		}

		private void TimeoutCallback(object sender)
		{
            queue.PostMessage(new Message((int)Ids.Timeout, null));
		}

        #endregion

        
        /// <summary>
        /// Sends a device configuration of size 1 to bring the device out of a half-finished
        /// upload. This only happens when the project data, unit, adapter and port container all
        /// exist.
        /// </summary>
        private void CancelUpload()
        {
            if ((parent.oelData != null) && (parent.DaliUnit != null) && (parent.DaliUnit.adapter != null) && (parent.DaliUnit.daliPortContainer != null))
            {
                // An existing ProgressUpload is reused with Size set to 1, and a new one is
                // created only when none exists yet.
                if (progress == null)
                    progress = new ProgressUpload(this);
                else
                    progress.Size = 1;

                parent.oelData.SendDeviceConfiguration(parent.DaliUnit.daliPortContainer, progress, 1, null);
            }   

        }


		#region UPLOAD CONFIGURATION TO DEVVICE CALLBACKS

		//////////////////////////////////////////////////////////////////////////
		// UPLOAD CONFIGURATION TO DEVVICE CALLBACKS
		///////////////////////////////////////////////////////////////////////////

        private ProgressUpload progress;
        /// <summary>
        /// First callback of the upload chain, called once the device has stopped. On success it
        /// starts sending the data with ConfigurationSent as the next step.
        /// </summary>
        private void ConfigurationStopped(bool ok, TypeConfigurationError err)
		{
            // The upload progress is reset to a maximum of TIMERTICK. If the user has already
            // cancelled, the chain stops here.
            if (Delegation(DaliProject.DelegateType.InitProgress, TIMERTICK) == ResultType.Cancel)
            {
                // Upload canceled
                DaliProject.CheckDelegation -= new DaliProject.Step(Delegation);
                // Every failure branch unhooks Delegation, sends the cancel configuration, records
                // error and sets uploadFinished. This releases the worker waiting in
                // CompileThreadStart.
                CancelUpload();
                error = new SyrovioProjectError(SolrodorProjectError.UploadError, "", Common.Resource.GetString("UploadCanceledUnstable"));
                uploadFinished.Set();
            }
            else
            {
                // A fresh ProgressUpload reports send progress through Delegation as
                // UpdateProgress messages.
                progress = new ProgressUpload(this);
                // The branch is taken when the stop failed or SendAllData_2 refused to start. In
                // both cases no further callback will come.
                if (!ok || !parent.oelData.SendAllData_2(parent.DaliUnit, progress, new DlgConfigurationResult(ConfigurationSent)))
                {
                    // Upload canceled
                    DaliProject.CheckDelegation -= new DaliProject.Step(Delegation);
                    CancelUpload();
                    error = new SyrovioProjectError(SolrodorProjectError.UploadError, "", Common.Resource.GetString(string.Format("Error: Can not stop device - {0}", err.ToString())));
                    uploadFinished.Set();
                }
            }
		}

		/// <summary>
		/// Second step: once all data is sent, it asks the device to read and start the
		/// configuration, with ConfigurationStarted as the last callback.
		/// </summary>
		private void ConfigurationSent(bool ok, TypeConfigurationError err)
		{
            if (!ok || !parent.oelData.ReadAndStart(parent.DaliUnit.adapter, new DlgConfigurationResult(ConfigurationStarted)))
			{
				// Upload canceled
                DaliProject.CheckDelegation -= new DaliProject.Step(Delegation);
                CancelUpload();                
                error = new SyrovioProjectError(SolrodorProjectError.UploadError, "", Common.Resource.GetString(string.Format("Error: Write configuration - {0}", err.ToString())));
		        uploadFinished.Set();
			}
		}

		/// <summary>
		/// Last step of the chain. Every path through it ends by setting uploadFinished.
		/// </summary>
		private void ConfigurationStarted(bool ok, TypeConfigurationError err)
		{
            m_progressBarMessage = Common.Resource.GetStringFromText("");
            // Hides the progress bar. A cancel at this point still leads to CancelUpload, because
            // the device state is treated as unstable.
            if (Delegation(DaliProject.DelegateType.StopProgress, 0) == ResultType.Cancel)
			{
				// Upload canceled
				DaliProject.CheckDelegation -= new DaliProject.Step(Delegation);
                CancelUpload();
                error = new SyrovioProjectError(SolrodorProjectError.UploadError, "", Common.Resource.GetString("UploadCanceledUnstable"));
                uploadFinished.Set();
			}

			// Delegation is checked also with state Done
			DaliProject.CheckDelegation -= new DaliProject.Step(Delegation);

			// Check Status
			if (!ok)
			{
				// Upload canceled
                CancelUpload();                
                error = new SyrovioProjectError(SolrodorProjectError.UploadError, "", Common.Resource.GetString(string.Format("Error: Can not start configuration - {0}", err.ToString())));
			}

            // uploadFinished is AutoReset, so this signal is taken by the worker's single WaitOne.
            uploadFinished.Set();
        }

		#endregion


		/// <summary>
		/// Thread to compile etc.
		/// </summary>
		/// <param name="data">Arbitrarty object might be used for thread.</param>
		private void CompileThreadStart(object data)
		{

			AnaylzeResult outputLst = null;
            // The thread receives its ThreadEx as the argument, and that object's Data holds the
            // error list passed to StartDecouplerThread.
            List<SyrovioProjectError> errorLst = (data as ThreadEx).Data as List<SyrovioProjectError>;

            try
            {
                // Handlers registered through CompileAndLoadToDeviceProgressInfo become the active
                // progress handlers only for this run, and the finally block clears them.
                currentProgressInfo = compileProgressInfo;
                m_progressBarStyle = SyrovioProgressBarStyle.Hidden;
                m_progressBarMessage = Common.Resource.GetString("IDS_Prepare");
                // Hooks Delegation so that DaliProject reports its steps through the queue, and it
                // is unhooked in the finally block.
                DaliProject.CheckDelegation += new DaliProject.Step(Delegation);
				
				// 1: Prepare
                DaliProject.Prepare(parent.DaliUnit, parent.Cfg);
				
				// 2: Check
				m_progressBarMessage = Common.Resource.GetString("IDS_Check");
				// oelData is cleared before Check fills it. Errors that Check finds are added to
				// errorLst and skip the compile step.
				parent.oelData.Clear();
				configGenerator cfg = DaliProject.Check(parent.DaliUnit, parent.oelData, errorLst);
				
				if (errorLst.Count == 0)
				{
					// 3: Compile
					m_progressBarMessage = Common.Resource.GetString("IDS_Compile");
					try
					{
                        // On failure, errorGlobal decides whether each global output line becomes
                        // its own COMPILE_ERROR or one generic error is added.
                        if (!DaliProject.Compile(cfg, parent.DaliUnit, ref parent.oelData, out outputLst))
						{
                            if (outputLst.errorGlobal)
                            {
                                foreach (string param in outputLst.outputLstGlobal)
                                    errorLst.Add(new SyrovioProjectError(SolrodorProjectError.CompilationError, param));
                            }
                            else
                                errorLst.Add(new SyrovioProjectError(SolrodorProjectError.CompilationError, Common.Resource.GetString("CompileError")));
						}
						else
						{
                            m_progressBarMessage = Common.Resource.GetString("IDS_Create");
							// 4; Create DALI Application
							m_progressBarMessage = Common.Resource.GetString("IDS_Upload");
							// Clears any earlier signal so WaitOne waits for this upload's
							// callbacks only.
							uploadFinished.Reset();

							// 5: Load Application to Device
							if (!parent.oelData.Stop(parent.DaliUnit.adapter, new DlgConfigurationResult(ConfigurationStopped)))
							{
                                throw new Exception(Common.Resource.GetString("E_StartingProcess"));
							}
							// Blocks until one of the callbacks sets uploadFinished.
							uploadFinished.WaitOne();
						}

                        // error is set by the upload callbacks or by Dispatch for Cancel or
                        // Timeout messages, and it is reported with the other errors.
                        if (error != null)
                            errorLst.Add(error);
					}
					catch (DaliProject.CompileException cmpEx)
					{
						// Each output line of a CompileException becomes its own COMPILE_ERROR
						// entry.
						foreach(string output in cmpEx.Output)
						{
							errorLst.Add(new SyrovioProjectError(SolrodorProjectError.CompilationError, "", output));
						}
					}
				}
			}
			catch (DaliProject.CancelException cancellation)
			{
                // Sends the cancel configuration first. Then only the unsafe states are raised as
                // AlnoRa with their resource text, and SAVE is ignored.
                CancelUpload();
				switch (cancellation.State)
				{
					case DaliProject.CancelException.StateType.POTENTIALLY_UNSAVE:
						throw new AlnoRa(Common.Resource.GetString("UpdateCanceledPotentialUnstable"), Common.Resource.GetString("UpdateCanceledPotentialUnstable"), "UpdateCanceledPotentialUnstable");
					case DaliProject.CancelException.StateType.UNSAVE:
                        throw new AlnoRa(Common.Resource.GetString("UploadCanceledUnstable"), Common.Resource.GetString("UploadCanceledUnstable"), "UploadCanceledUnstable");
					case DaliProject.CancelException.StateType.SAVE:
						// Nothing to do
						break;
				}
			}
			catch (CancelException)
			{
				// Nothing to do
			}
			finally
			{
				// Runs on every exit path. Posting Finalize is what ends the pump in
				// StartDecouplerThread, so CompileAndLoadToDevice returns even after an exception.
				DaliProject.CheckDelegation -= new DaliProject.Step(Delegation);

                m_progressBarMessage = Common.Resource.GetStringFromText("");
				currentProgressInfo = null;
				queue.PostMessage(new Message((int)Ids.Finalize, null));
				((ThreadEx)data).Terminate = true;
            }

		}


        /// <summary>
		/// Used by configCompiler
		/// </summary>
		/// <param name="type">Delegate type</param>
		/// <param name="obj">Delegate data</param>
		/// <returns>Return result</returns>
		public ResultType Delegation(DaliProject.DelegateType type, object obj)
		{
            // Checking the flag and posting happen under cancelLock, so a message can never be
            // posted just after CallDelegationCheckedSave has cleared the queue for a cancel.
            lock (cancelLock)
            {
                if (!m_bCancel)
                    queue.PostMessage(new Message((int)type, obj));
            }

            // The flag is read again outside the lock, so DaliProject and the callbacks see Cancel
            // as soon as any handler has returned it.
            if (!m_bCancel)
				return ResultType.Continue;
			else
				return ResultType.Cancel;
		}

		
		/// <summary>
		/// Check delegation
		/// </summary>
		/// <param name="style">Operation to do</param>
		/// <param name="current">Parameter current</param>
		/// <param name="maximum">Parameter maximum</param>
		/// <param name="message">Parameter message</param>
		/// <param name="cancel">Parameter cancel</param>
		/// <returns>Status of the delegation function</returns>
        private ProgressInfoResult CallDelegationChecked(SyrovioProgressBarStyle style, int current, int maximum, string message, bool cancel)
		{
            // Returns None when no handler is registered or when a handler throws, because the
            // exception is swallowed, so neither case ever cancels.
            ProgressInfoResult pir = ProgressInfoResult.Continue;
			try
			{
				if (currentProgressInfo != null)
				{
					pir = currentProgressInfo(style, current, maximum, message, cancel);
				}
			}
			catch
			{
			}
			return pir;
		}

        #endregion


        #region --- Public delegates

        /// <summary>
        /// Handlers added here are copied into currentProgressInfo when a run starts, so adding one
        /// during a run has no effect until the next run.
        /// </summary>
        public event ProgressInfoDelegate CompileAndLoadToDeviceProgressInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { compileProgressInfo += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { compileProgressInfo -= value; }
        }

        #endregion

        /// <summary>
        /// Lock guarding the cancel flag.
        /// </summary>
        object cancelLock = new object();
        /// <summary>
        /// Determines progress bar's status.
        /// </summary>
        private SyrovioProgressBarStyle m_progressBarStyle = SyrovioProgressBarStyle.Hidden;
        /// <summary>
        /// Textual status processing.
        /// </summary>
        string m_progressBarMessage = "";
        /// <summary>
        /// The maximum and index are set only by Dispatch, from InitProgress and UpdateProgress
        /// payloads.
        /// </summary>
        int m_progressBarMaximum;
        int m_progressBarIndex;
        /// <summary>
        /// AutoReset, and shared through Finished, so the first Set releases the waiting worker and
        /// is then consumed.
        /// </summary>
        EventWaitHandle uploadFinished = new EventWaitHandle(false, EventResetMode.AutoReset);

        /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Progress call back
        /// </summary>
        private class ProgressUpload : Progress
        {
            /// <summary>
            /// The configuration that receives UpdateProgress reports. It is never null when built
            /// by the owning class.
            /// </summary>
            private SyrovioConfiguration oc;
            /// <summary>
            /// Construktor
            /// </summary>
            public ProgressUpload(SyrovioConfiguration oc)
                : base(0)
            {
                this.oc = oc;
            }
            
            /// <summary>
            /// Here we override the update progress function!!
            /// </summary>
            /// <param name="percent">Percent value how much is done</param>
            public override void UpdateProgress(double percent)
            {
                base.UpdateProgress(percent);

                if (oc != null)
                {
                    // Scales percent by 10 and rounds to even, so 42.35 percent gives 423.5, which
                    // rounds to 424 on a scale of 1000. A Cancel result records the error; the
                    // worker's wait is ended by the upload's own last callback, which sees the
                    // cancel. Ended here, the upload went on and its last callback ended the wait
                    // of the next upload before that one's ballast settings were written.
                    if (oc.Delegation(DaliProject.DelegateType.UpdateProgress, System.Convert.ToInt32(Math.Round(percent * 10))) == ResultType.Cancel)
                    {
                        // Upload canceled
                        lock (oc.cancelLock)
                            if (oc.m_bCancel)
                                oc.error = new SyrovioProjectError(SolrodorProjectError.UploadError, "", Common.Resource.GetString("UploadCanceledUnstable"));
                    }
                }
            }
        }

    }
}
