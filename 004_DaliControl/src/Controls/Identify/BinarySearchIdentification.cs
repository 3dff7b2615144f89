/*
 * Binary-search identification tab (ballasts or sensors): drives an IBinarySearchIdentfication
 * instance handed in once through BinarySearchInstance. Start lights half of the candidate
 * devices; the installer answers with "On" or "Off" whether the wanted device is lit, until one
 * device is left as the selected device and the search ends. "Device found" marks it identified
 * and links it to the single planned device selected in the plan. The search settings choose the port and whether
 * only unidentified devices take part. Start and Stop take and release the main form's identify
 * lock; every event of the instance ends in EnableOrDisableControls.
 */
using System;
using System.Windows.Forms;
using DaliControl.Core.Identify;
using DaliControl.Forms;
using DevExpress.XtraEditors;
using IdentifyResources = DaliControl.Resources.Controls.Identify.IdentificationUserControlBase;

namespace DaliControl.Controls.Identify
{
    public class BinarySearchIdentification : IdentificationUserControlBase
    {
        private IBinarySearchIdentfication _binarySearchIdentification;
        private readonly IdentificationSummaryUserControl summary = new IdentificationSummaryUserControl();
        private readonly IdentificationSelectedDeviceUserControl selectedDevice = new IdentificationSelectedDeviceUserControl();
        private readonly IdentificationSearchSettingsUserControl searchSettings = new IdentificationSearchSettingsUserControl();
        private readonly SimpleButton _btnStart = new SimpleButton { Text = IdentifyResources.PanelStart };
        private readonly SimpleButton _btnStop = new SimpleButton { Text = IdentifyResources.PanelStop };
        private readonly SimpleButton _btnIsOn = new SimpleButton { Text = IdentifyResources.PanelIsOn };
        private readonly SimpleButton _btnIsOff = new SimpleButton { Text = IdentifyResources.PanelIsOff };
        private readonly SimpleButton _btnDeviceFound = new SimpleButton { Text = IdentifyResources.PanelDeviceFound };

        public BinarySearchIdentification()
        {
            IdentifyPanelLayout.Stack(this, summary, selectedDevice,
                IdentifyPanelLayout.Group(IdentifyResources.PanelDeviceFound, _btnDeviceFound),
                IdentifyPanelLayout.Group(IdentifyResources.PanelIsDeviceOn, _btnIsOn, _btnIsOff),
                searchSettings,
                IdentifyPanelLayout.Group(IdentifyResources.PanelSearch, _btnStart, _btnStop));
            _btnStart.Click += delegate { IdentifyPanelLayout.Start(_binarySearchIdentification); EnableOrDisableControls(null, null); };
            _btnStop.Click += delegate { IdentifyPanelLayout.Stop(_binarySearchIdentification); EnableOrDisableControls(null, null); };
            _btnIsOn.Click += delegate { _binarySearchIdentification.IsOn(); EnableOrDisableControls(null, null); };
            _btnIsOff.Click += delegate { _binarySearchIdentification.IsOff(); EnableOrDisableControls(null, null); };
            _btnDeviceFound.Click += delegate
            {
                selectedDevice.SetIndentifiedIfNeccessary();
                DeviceFound(_binarySearchIdentification.SelectedDevice);
            };
            EnableOrDisableControls(null, null);
        }

        public IBinarySearchIdentfication BinarySearchInstance
        {
            get { return _binarySearchIdentification; }
            set
            {
                if (_binarySearchIdentification == null && value != null)
                {
                    _binarySearchIdentification = value;
                    _binarySearchIdentification.DeviceListChangedEvent += summary.UpdateData;
                    _binarySearchIdentification.DeviceListChangedEvent += searchSettings.UpdateData;
                    _binarySearchIdentification.DeviceListChangedEvent += EnableOrDisableControls;
                    _binarySearchIdentification.SelectedChangedEvent += selectedDevice.DisplayDeviceData;
                    _binarySearchIdentification.SelectedChangedEvent += EnableOrDisableControls;
                    _binarySearchIdentification.SelectedChangedEvent += SearchEnded;
                    _binarySearchIdentification.DisplayNameChangedEvent += selectedDevice.DisplayDeviceData;
                    _binarySearchIdentification.OnOffFinishedEvent += EnableOrDisableControls;
                    _binarySearchIdentification.AbortErrorEvent += Abort;
                    _binarySearchIdentification.RefreshTreeEvent += RefreshTree;
                    _binarySearchIdentification.RaiseDeviceListChangedEvent();
                }
            }
        }

        /// <summary>
        /// The last answer ends the search by itself; the identify lock that Start took is then
        /// released.
        /// </summary>
        private void SearchEnded(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(SearchEnded), sender, e);
                return;
            }
            if (!_binarySearchIdentification.IsStarted && MainForm.Instance.IsIdentifyLocked)
            {
                MainForm.Instance.EndIdentifyLock();
            }
        }

        protected override void EnableOrDisableControls(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(EnableOrDisableControls), sender, e);
                return;
            }
            bool ready = _binarySearchIdentification != null && _binarySearchIdentification.SyrovioControllerDevice != null;
            bool started = ready && _binarySearchIdentification.IsStarted;
            bool found = ready && _binarySearchIdentification.SelectedDevice != null;
            _btnStart.Enabled = ready && !started;
            _btnStop.Enabled = started;
            _btnIsOn.Enabled = _btnIsOff.Enabled = started;
            _btnDeviceFound.Enabled = found;
            searchSettings.Enabled = ready && !started;
            if (ready)
            {
                summary.UpdateData(_binarySearchIdentification, null);
            }
        }
    }

    /// <summary>
    /// Layout and start/stop steps the binary-search, blinking-chain and receive-event tabs share.
    /// </summary>
    internal static class IdentifyPanelLayout
    {
        /// <summary>
        /// Docks the parts one below the other, the first at the bottom; the panel scrolls.
        /// </summary>
        public static void Stack(ScrollableControl panel, params Control[] parts)
        {
            panel.SuspendLayout();
            panel.AutoScroll = true;
            foreach (Control part in parts)
            {
                part.Dock = DockStyle.Top;
                panel.Controls.Add(part);
            }
            panel.ResumeLayout(true);
        }

        public static GroupControl Group(string caption, params Control[] buttons)
        {
            GroupControl group = new GroupControl { Text = caption, Height = 60 };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetBounds(8 + i * 110, 26, 100, 24);
                group.Controls.Add(buttons[i]);
            }
            return group;
        }

        public static void Start(IIdentificationBase identification)
        {
            Application.UseWaitCursor = true;
            identification.Start();
            Application.UseWaitCursor = false;
            if (identification.IsStarted)
            {
                MainForm.Instance.BeginIdentifyLock();
            }
        }

        public static void Stop(IIdentificationBase identification)
        {
            Application.UseWaitCursor = true;
            identification.Stop();
            Application.UseWaitCursor = false;
            if (!identification.IsStarted && MainForm.Instance.IsIdentifyLocked)
            {
                MainForm.Instance.EndIdentifyLock();
            }
        }
    }
}
