/*
 * Receive-event identification tab (push buttons or sensors): drives the
 * IReceiveEventIdentification instance handed in once through ReceiveEventInstance. Start opens
 * the session and switches receiving on; the device whose button or sensor then sends an allowed
 * event becomes the selected device. "LED" switches the selected sensor's LED, and "Device found"
 * marks the device identified and links it to the single planned device selected in the plan.
 * The search settings choose the port and the event that counts.
 */
using System;
using DaliControl.Core.Identify;
using DaliControl.Forms;
using DevExpress.XtraEditors;
using IdentifyResources = DaliControl.Resources.Controls.Identify.IdentificationUserControlBase;

namespace DaliControl.Controls.Identify
{
    public class ReceiveSensorEventIdentification : IdentificationUserControlBase
    {
        /// <summary>
        /// Stays null until ReceiveEventInstance is set. While it is null, EnableOrDisableControls
        /// disables every button, so the click handlers below never run against a missing session.
        /// </summary>
        private IReceiveEventIdentification _receiveEventIdentification;
        private readonly IdentificationSummaryUserControl summary = new IdentificationSummaryUserControl();
        private readonly IdentificationSelectedDeviceUserControl selectedDevice = new IdentificationSelectedDeviceUserControl();
        private readonly IdentificationSearchSettingsUserControl searchSettings = new IdentificationSearchSettingsUserControl();
        private readonly SimpleButton _btnStart = new SimpleButton { Text = IdentifyResources.PanelStart };
        private readonly SimpleButton _btnStop = new SimpleButton { Text = IdentifyResources.PanelStop };
        private readonly CheckButton _btnLed = new CheckButton { Text = IdentifyResources.PanelLed };
        private readonly SimpleButton _btnDeviceFound = new SimpleButton { Text = IdentifyResources.PanelDeviceFound };

        public ReceiveSensorEventIdentification()
        {
            IdentifyPanelLayout.Stack(this, summary, selectedDevice,
                IdentifyPanelLayout.Group(IdentifyResources.PanelDeviceFound, _btnDeviceFound, _btnLed),
                searchSettings,
                IdentifyPanelLayout.Group(IdentifyResources.PanelReceiveEvents, _btnStart, _btnStop));
            _btnStart.Click += delegate
            {
                IdentifyPanelLayout.Start(_receiveEventIdentification);
                // IdentifyPanelLayout.Start may leave the session unstarted. Receiving is switched
                // on only when IsStarted has turned true, and the button states are recomputed in
                // either case.
                if (_receiveEventIdentification.IsStarted)
                {
                    _receiveEventIdentification.StartReceiving();
                }
                EnableOrDisableControls(null, null);
            };
            _btnStop.Click += delegate
            {
                // Receiving is switched off before the session itself is stopped. StopReceiving is
                // skipped when nothing is being received.
                if (_receiveEventIdentification.IsReceiving)
                {
                    _receiveEventIdentification.StopReceiving(this);
                }
                // The stop finishes later, off this call. StopEnded, reached through
                // RefreshTreeEvent, then releases the identify lock.
                IdentifyPanelLayout.Stop(_receiveEventIdentification);
                EnableOrDisableControls(null, null);
            };
            // The LED button is enabled only when a device is selected, so SetSensorLed always
            // targets the current selection.
            _btnLed.CheckedChanged += delegate { _receiveEventIdentification.SetSensorLed(_btnLed.Checked); };
            _btnDeviceFound.Click += delegate
            {
                // The shown device is marked identified first. DeviceFound then links the
                // session's selected device to the plan.
                selectedDevice.SetIndentifiedIfNeccessary();
                DeviceFound(_receiveEventIdentification.SelectedDevice);
            };
            EnableOrDisableControls(null, null);
        }

        public IReceiveEventIdentification ReceiveEventInstance
        {
            get { return _receiveEventIdentification; }
            set
            {
                // Only the first non-null instance is wired up, and this control never removes the
                // handlers it adds. Any later assignment, including null, is ignored, so the
                // instance can't be swapped.
                if (_receiveEventIdentification == null && value != null)
                {
                    _receiveEventIdentification = value;
                    _receiveEventIdentification.DeviceListChangedEvent += summary.UpdateData;
                    _receiveEventIdentification.DeviceListChangedEvent += searchSettings.UpdateData;
                    _receiveEventIdentification.DeviceListChangedEvent += EnableOrDisableControls;
                    _receiveEventIdentification.SelectedChangedEvent += selectedDevice.DisplayDeviceData;
                    _receiveEventIdentification.SelectedChangedEvent += EnableOrDisableControls;
                    _receiveEventIdentification.DisplayNameChangedEvent += selectedDevice.DisplayDeviceData;
                    _receiveEventIdentification.StartStopReceiveThreadFinished += EnableOrDisableControls;
                    _receiveEventIdentification.AbortErrorEvent += Abort;
                    _receiveEventIdentification.RefreshTreeEvent += RefreshTree;
                    // StopEnded is added after RefreshTree, so the tree is refreshed before the
                    // lock check runs on the same event.
                    _receiveEventIdentification.RefreshTreeEvent += StopEnded;
                    // Raising the event once fills the summary, the search settings and the button
                    // states from the new instance straight away.
                    _receiveEventIdentification.RaiseDeviceListChangedEvent();
                }
            }
        }

        /// <summary>
        /// Stop ends the session on a worker thread, after Stop has returned; the identify lock
        /// that Start took is released once it has ended.
        /// </summary>
        private void StopEnded(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // RefreshTreeEvent may be raised off the UI thread, so the call is re-posted with
                // BeginInvoke and the lock is checked on the UI thread.
                BeginInvoke(new EventHandler(StopEnded), sender, e);
                return;
            }
            if (!_receiveEventIdentification.IsStarted && MainForm.Instance.IsIdentifyLocked)
            {
                MainForm.Instance.EndIdentifyLock();
            }
        }

        protected override void EnableOrDisableControls(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Several subscribed events may fire off the UI thread, so the call is re-posted
                // with BeginInvoke and this pass returns without touching any control.
                BeginInvoke(new EventHandler(EnableOrDisableControls), sender, e);
                return;
            }
            // Each flag builds on the one before it. For example, with a controller present, the
            // session started and no device selected: Start is off, Stop is on unless
            // ThreadRunning, LED and Device found are off, and the settings are locked.
            bool ready = _receiveEventIdentification != null && _receiveEventIdentification.SyrovioControllerDevice != null;
            bool started = ready && _receiveEventIdentification.IsStarted;
            bool found = started && _receiveEventIdentification.SelectedDevice != null;
            _btnStart.Enabled = ready && !started;
            // Stop stays disabled while the start/stop thread is running. The
            // StartStopReceiveThreadFinished handler recomputes the state once it ends.
            _btnStop.Enabled = started && !_receiveEventIdentification.ThreadRunning;
            _btnLed.Enabled = _btnDeviceFound.Enabled = found;
            // Port and event choices can't change while a session is started. They are enabled
            // again only after the stop.
            searchSettings.Enabled = ready && !started;
            if (ready)
            {
                // The summary is refreshed on every recompute, not only on device list changes,
                // but only once a controller device exists.
                summary.UpdateData(_receiveEventIdentification, null);
            }
        }
    }
}
