/*
 * Shared base for on/off identification of a single device. Start opens identify mode on the
 * controller, subclasses switch the device on, off or start blinking, and Stop ends any blinking
 * before closing identify mode. Blinking is stopped by signalling _stopedEvent and joining _thread
 * for up to five seconds.
 */
using System;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using System.Diagnostics;
using RenteLor;
using System.Threading;

namespace DaliControl.Core.Identify
{
    public abstract class OnOffIdentfication : IdentificationBase, IOnOffIdentfication
    {
        #region private values

        /// <summary>
        /// Milliseconds; BlinkInterval reads and writes it in whole seconds.
        /// </summary>
        protected int _blinkInterval = 2000;

        protected bool _isBlinking;

        protected AutoResetEvent _stopedEvent = new AutoResetEvent(false);

        protected Thread _thread;

        #endregion private values

        protected OnOffIdentfication()
        {

        }

        #region properties

        public int BlinkInterval
        {
            get
            {
                return this._blinkInterval / 1000;
            }
            set
            {
                // Volatile write so a running blink thread sees the new period; 3 is stored as
                // 3000.
                Thread.VolatileWrite(ref _blinkInterval, value * 1000);
            }
        }

        


        public bool IsBlinking
        {
            get
            {
                return _isBlinking;
            }
        }

        #endregion properties

        #region methods
        public abstract void StartBlink();

        public void StopBlink()
        {
            // StopBlink relies on _thread being set whenever _isBlinking is true, and it does not
            // clear _isBlinking itself.
            if (!_isBlinking)
                return;

            _stopedEvent.Set();
            // Waits at most 5000 ms; a thread still running after that is only logged, and Stop
            // carries on.
            if (!this._thread.Join(5000))
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\OnOff.cs", 57, "OnOff", "Thread join failed, thread still running!");
            }

        }

        public abstract void On();

        public abstract void Off();

        public override void Start()
        {
            // A second Start or a missing controller is ignored. If StartIdentify throws,
            // _isStarted stays false and the abort event is raised.
            if (this._isStarted || this._ISyrovioControllerDevice == null )
                return;
            try
            {
                this._ISyrovioControllerDevice.Identify.StartIdentify();
                this._isStarted = true;
            }
            catch (AlnoRa e)
            {
                CommandInfrastructure.CommandManager.Instance.Environment.HelpMessage(e.UserMessage, null, e.HelpId);
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\OnOff.cs", 81, "", e, e.Message);
                this.RaiseAbortEvent();
            }
            catch (Exception e)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\OnOff.cs", 87, "", e, e.Message);
                this.RaiseAbortEvent();
            }

        }

        public override void Stop()
        {
            if (!this._isStarted)
                return;

            try
            {
                // Blinking ends before _isStarted is cleared and identify mode is closed.
                this.StopBlink();
                this._isStarted = false;

                this._ISyrovioControllerDevice.Identify.StopIdentify();
            }
            catch (AlnoRa e)
            {
                CommandInfrastructure.CommandManager.Instance.Environment.HelpMessage(e.UserMessage, null, e.HelpId);
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\OnOff.cs", 109, "", e, e.Message);
                this.RaiseAbortEvent();
            }
            catch (Exception e)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\OnOff.cs", 115, "", e, e.Message);
                this.RaiseAbortEvent();
            }
        }

        protected override void RaiseAbortEvent()
        {
            // An abort also clears the blinking flag, so a later StopBlink returns without
            // signalling or joining.
            this._isBlinking = false;

            base.RaiseAbortEvent();
        }

        #endregion methods
    }
}
