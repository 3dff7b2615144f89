/*
 * Blinking-chain identification tab: drives the IBlinkingChainIdentification instance handed in
 * once through BlinkingChainInstance. Start sets every device to its identified or unidentified
 * level and then makes one device after the other show the selected option, on a timer or with
 * "Previous" and "Next". "Device found" marks the shown device identified and links it to the
 * single planned device selected in the plan. The chain settings (levels, options, intervals)
 * write straight to the instance.
 */
using System;
using DaliControl.Core.Identify;
using DevExpress.XtraEditors;
using IdentifyResources = DaliControl.Resources.Controls.Identify.IdentificationUserControlBase;

namespace DaliControl.Controls.Identify
{
    /// <summary>
    /// The controls are built in the constructor but the instance arrives later, so each button
    /// handler relies on EnableOrDisableControls keeping the buttons disabled while no instance is
    /// set.
    /// </summary>
    public class BlinkingChainIdentification : IdentificationUserControlBase
    {
        /// <summary>
        /// Null until BlinkingChainInstance receives its first non-null value; later assignments
        /// are ignored.
        /// </summary>
        private IBlinkingChainIdentification _blinkingChainIdentification;
        private readonly IdentificationSummaryUserControl summary = new IdentificationSummaryUserControl();
        private readonly IdentificationSelectedDeviceUserControl selectedDevice = new IdentificationSelectedDeviceUserControl();
        private readonly IdentificationBlinkingChainUserControl chainSettings = new IdentificationBlinkingChainUserControl();
        private readonly IdentificationSearchSettingsUserControl searchSettings = new IdentificationSearchSettingsUserControl();
        private readonly SimpleButton _btnStart = new SimpleButton { Text = IdentifyResources.PanelStart };
        private readonly SimpleButton _btnStop = new SimpleButton { Text = IdentifyResources.PanelStop };
        private readonly SimpleButton _btnPrevious = new SimpleButton { Text = IdentifyResources.PanelPrevious };
        private readonly SimpleButton _btnNext = new SimpleButton { Text = IdentifyResources.PanelNext };
        private readonly SimpleButton _btnDeviceFound = new SimpleButton { Text = IdentifyResources.PanelDeviceFound };

        public BlinkingChainIdentification()
        {
            // Stack docks each part at the top in turn, so the summary ends at the bottom and the
            // Start/Stop group at the top.
            IdentifyPanelLayout.Stack(this, summary, selectedDevice,
                IdentifyPanelLayout.Group(IdentifyResources.PanelDeviceFound, _btnDeviceFound),
                IdentifyPanelLayout.Group(IdentifyResources.PanelChain, _btnPrevious, _btnNext),
                chainSettings, searchSettings,
                IdentifyPanelLayout.Group(IdentifyResources.PanelBlinkingChain, _btnStart, _btnStop));
            // Start takes the main form's identify lock only if IsStarted is true afterwards; the
            // buttons are refreshed here directly. No handler in this tab releases the lock when
            // the chain ends; it is released through Stop.
            _btnStart.Click += delegate { IdentifyPanelLayout.Start(_blinkingChainIdentification); EnableOrDisableControls(null, null); };
            _btnStop.Click += delegate { IdentifyPanelLayout.Stop(_blinkingChainIdentification); EnableOrDisableControls(null, null); };
            // Previous and Next do not refresh the buttons themselves; the displayed device and
            // the button state change when the instance raises SelectedChangedEvent.
            _btnPrevious.Click += delegate { _blinkingChainIdentification.Previous(); };
            _btnNext.Click += delegate { _blinkingChainIdentification.Next(); };
            _btnDeviceFound.Click += delegate
            {
                // The selected-device view marks the device identified before the base class links
                // the instance's current SelectedDevice.
                selectedDevice.SetIndentifiedIfNeccessary();
                DeviceFound(_blinkingChainIdentification.SelectedDevice);
            };
            // The instance is still null here, so every button and the search settings start out
            // disabled.
            EnableOrDisableControls(null, null);
        }

        public IBlinkingChainIdentification BlinkingChainInstance
        {
            get { return _blinkingChainIdentification; }
            set
            {
                // Only the first non-null value is wired, which keeps each handler from being
                // subscribed twice. Handlers are never removed.
                if (_blinkingChainIdentification == null && value != null)
                {
                    _blinkingChainIdentification = value;
                    _blinkingChainIdentification.DeviceListChangedEvent += summary.UpdateData;
                    _blinkingChainIdentification.DeviceListChangedEvent += chainSettings.UpdateData;
                    _blinkingChainIdentification.DeviceListChangedEvent += searchSettings.UpdateData;
                    _blinkingChainIdentification.DeviceListChangedEvent += EnableOrDisableControls;
                    _blinkingChainIdentification.SelectedChangedEvent += selectedDevice.DisplayDeviceData;
                    _blinkingChainIdentification.SelectedChangedEvent += EnableOrDisableControls;
                    _blinkingChainIdentification.DisplayNameChangedEvent += selectedDevice.DisplayDeviceData;
                    _blinkingChainIdentification.AbortErrorEvent += Abort;
                    _blinkingChainIdentification.RefreshTreeEvent += RefreshTree;
                    // Raised once so that the summary, both settings panels and the buttons show
                    // the current device list straight away.
                    _blinkingChainIdentification.RaiseDeviceListChangedEvent();
                }
            }
        }

        protected override void EnableOrDisableControls(object sender, EventArgs e)
        {
            // Instance events can arrive off the UI thread; the call is re-posted asynchronously
            // with BeginInvoke and this pass returns.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(EnableOrDisableControls), sender, e);
                return;
            }
            // A controller device is required as well as the instance. Without it, everything
            // stays disabled.
            bool ready = _blinkingChainIdentification != null && _blinkingChainIdentification.SyrovioControllerDevice != null;
            bool started = ready && _blinkingChainIdentification.IsStarted;
            _btnStart.Enabled = ready && !started;
            _btnStop.Enabled = started;
            // Stepping by hand is allowed only in manual mode: when the chain is started and
            // IsAutomatic is true, the timer advances and both buttons are disabled.
            _btnPrevious.Enabled = _btnNext.Enabled = started && !_blinkingChainIdentification.IsAutomatic;
            _btnDeviceFound.Enabled = started && _blinkingChainIdentification.SelectedDevice != null;
            // The search settings are locked while the chain runs and unlocked again after Stop.
            searchSettings.Enabled = ready && !started;
            if (ready)
            {
                // The summary is refreshed on every call, not only when the device list changes.
                summary.UpdateData(_blinkingChainIdentification, null);
            }
        }
    }
}
