/*
 * Drives a device search through an IOnOffIdentfication instance and mirrors its state in the
 * panel's buttons, summary and selected-device view. The instance is handed in once through
 * OnOffSearchInstance, which subscribes this control to its events. Each of those events, and each
 * button action, ends in EnableOrDisableControls, which recomputes every control's state from the
 * instance. Start must succeed before the switch, blink and found buttons can be used, and a
 * successful start or stop also takes or releases the main form's identify lock.
 */
using System;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Forms;
using DaliControl.Forms.Main;
using DaliControl.Core.Identify;
using System.Windows.Forms;
using DaliControl.Core;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.VirtualDevices;
using DevExpress.XtraEditors;
using DaliControl.Core.Devices;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace DaliControl.Controls.Identify
{
  public partial class OnOffIdentification : IdentificationUserControlBase
  {
    #region Fields

    /// <summary>
    /// Set only once, by the OnOffSearchInstance setter, and never cleared here.
    /// </summary>
    private IOnOffIdentfication _OnOffIdentification;

    #endregion

    /// <summary>
    /// Constructor for the OnOffIdentification
    /// </summary>
    public OnOffIdentification()
    {
      InitializeComponent();
      // With no instance yet, this leaves every action control disabled.
      EnableOrDisableControls(null, null);
    }

    /// <summary>
    /// Load data and register on events.
    /// </summary>
    public IOnOffIdentfication OnOffSearchInstance
    {
      set
      {
        // Only the first non-null assignment is accepted, so handlers are never subscribed twice;
        // later assignments are silently ignored.
        if (_OnOffIdentification == null && value != null)
        {
          _OnOffIdentification = value;
          _OnOffIdentification.DeviceListChangedEvent += OnOffSummary.UpdateData;
          _OnOffIdentification.SelectedChangedEvent += OnOffSelectedDevice.DisplayDeviceData;
          _OnOffIdentification.SelectedChangedEvent += EnableOrDisableControls;
          _OnOffIdentification.DeviceListChangedEvent += EnableOrDisableControls;
          // Raised right after subscribing so the summary and button states fill in at once.
          _OnOffIdentification.RaiseDeviceListChangedEvent();
          _OnOffIdentification.AbortErrorEvent += Abort;
          _OnOffIdentification.RefreshTreeEvent += RefreshTree;
          _OnOffIdentification.DisplayNameChangedEvent += OnOffSelectedDevice.DisplayDeviceData;
          // Setting the spin value fires spinEditBlinkInterval_EditValueChanged, which writes the
          // same value back to the instance.
          spinEditBlinkInterval.Value = _OnOffIdentification.BlinkInterval;
        }
      }
      get { return _OnOffIdentification; }
    }

    /// <summary>
    /// Enables or disables controls.
    /// </summary>
    protected override void EnableOrDisableControls(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        // Handlers may be raised off the UI thread, so the call is queued back onto it.
        BeginInvoke(new EventHandler(EnableOrDisableControls), sender, e);
      }
      else
      {
        // Without an instance or a SyrovioControllerDevice, nothing can be searched, so every
        // action control is disabled.
        if (_OnOffIdentification == null || _OnOffIdentification.SyrovioControllerDevice == null)
        {
          this._btnSwitchOnOnOff.Enabled = false;
          this._btnSwitchOffOnOff.Enabled = false;
          this._btnDeviceFoundOnOff.Enabled = false;
          this._btnStartBlinkOnOff.Enabled = false;
          this._btnStart.Enabled = false;
          this._btnStop.Enabled = false;
          this.labelControlBlinkInterval.Enabled = false;
          this.spinEditBlinkInterval.Enabled = false;
        }
        else
        {
          // Start and Stop are mutually exclusive: exactly one is enabled, depending on IsStarted.
          this._btnStart.Enabled = !_OnOffIdentification.IsStarted;
          this._btnStop.Enabled = _OnOffIdentification.IsStarted;

          // The per-device actions need both a selected device and a running search.
          this._btnSwitchOnOnOff.Enabled = _OnOffIdentification.SelectedDevice != null && _OnOffIdentification.IsStarted;
          this._btnSwitchOffOnOff.Enabled = _OnOffIdentification.SelectedDevice != null && _OnOffIdentification.IsStarted;
          this._btnDeviceFoundOnOff.Enabled = _OnOffIdentification.SelectedDevice != null && _OnOffIdentification.IsStarted;
          this._btnStartBlinkOnOff.Enabled = _OnOffIdentification.SelectedDevice != null && _OnOffIdentification.IsStarted;
          if (_OnOffIdentification.SelectedDevice != null)
          {
            // The handler is detached while Checked is synced to IsBlinking; otherwise the
            // assignment would fire it and toggle blinking again.
            _btnStartBlinkOnOff.CheckedChanged -= _btnStartBlinkOnOff_CheckedChanged;
            _btnStartBlinkOnOff.Checked = _OnOffIdentification.IsBlinking;
            _btnStartBlinkOnOff.CheckedChanged += _btnStartBlinkOnOff_CheckedChanged;
          }
          this.labelControlBlinkInterval.Enabled = true;

          this.spinEditBlinkInterval.Enabled = true;
          OnOffSummary.UpdateData(this._OnOffIdentification, null);
        }
        // Every refresh hides these again; only the found click re-enables them.
        this.OnOffSelectedDevice.Enabled = false;
        this._labelUserHintDragToPlanOnOff.Visible = false;
      }
    }

    /// <summary>
    /// Switch on the selected devices.
    /// </summary>
    private void _btnSwitchOnOnOff_Click(object sender, EventArgs e)
    {
      if (_OnOffIdentification == null)
        return;
      _OnOffIdentification.On();
      EnableOrDisableControls(null, null);
    }

    /// <summary>
    /// Switch off the selected devices.
    /// </summary>
    private void _btnSwitchOffOnOff_Click(object sender, EventArgs e)
    {
      if (_OnOffIdentification == null)
        return;
      _OnOffIdentification.Off();
      EnableOrDisableControls(null, null);
    }

    /// <summary>
    /// Marks the selected device as found and selects it in the device tree.
    /// </summary>
    private void _btnDeviceFoundOnOff_Click(object sender, EventArgs e)
    {
      if (_OnOffIdentification == null)
        return;
      // Blinking is stopped before the device is marked as found.
      if (_OnOffIdentification.IsBlinking)
      {
        _OnOffIdentification.StopBlink();
        EnableOrDisableControls(null, null);
      }

      // Clears the "Default" selection through the command manager before the tree node is
      // selected.
      CommandManager.Instance.Add(new ClearSelectionCommand {Selection = SelectionManager.Instance.Get("Default")});

      OnOffSelectedDevice.SetIndentifiedIfNeccessary();

      OnOffSelectedDevice.Enabled = true;

      switch (MainForm.Instance.WorkflowView)
      {
        case WorkflowView.ReadInAndIdentify:
          // In the read-in-and-identify view, the drag hint shows only when the selected device
          // has no virtual device yet.
          _labelUserHintDragToPlanOnOff.Visible = _OnOffIdentification.SelectedDevice.VirtualDevice == null;
          break;
      }

      var tree = MainForm.Instance.StructureTree.GetTreeControl(TreeType.Device);
      var dev = _OnOffIdentification.SelectedDevice;
      // A device whose template is hidden in the plan is replaced by the last device in its group,
      // walking user to bottom, that is visible in the plan.
      if (!dev.VirtualDeviceTemplate.IsVisibleInPlan)
        dev = dev.GetDeviceGroup(TraverseGroupTreeDirection.UserToBottom).LastOrDefault(a => a.VirtualDeviceTemplate.IsVisibleInPlan);
      // Selects the node without raising selection events.
      tree.SetSelectedNodeNoRaiseEvent(tree.RootNode.FindNodeByData(dev, true), true);
    }

    /// <summary>
    /// Start or stop blinking
    /// </summary>
    private void _btnStartBlinkOnOff_CheckedChanged(object sender, EventArgs e)
    {
      if (_OnOffIdentification == null)
        return;
      // The toggle follows the instance's IsBlinking rather than the button's Checked value.
      if (_OnOffIdentification.IsBlinking)
      {
        _OnOffIdentification.StopBlink();
      }
      else
      {
        _OnOffIdentification.StartBlink();
      }
      EnableOrDisableControls(null, null);
    }

    private void spinEditBlinkInterval_EditValueChanged(object sender, EventArgs e)
    {
      // The designer limits the spin edit to whole numbers from 1 to 10, so the cast loses
      // nothing.
      _OnOffIdentification.BlinkInterval = (int)spinEditBlinkInterval.Value;
    }

    /// <summary>
    /// Start the search.
    /// </summary>
    private void _btnStart_Click(object sender, EventArgs e)
    {
      if (_OnOffIdentification == null)
        return;

      // show wait cursor
      Application.UseWaitCursor = true;
      // Start blocks the UI thread, so the wait cursor is shown around it.
      _OnOffIdentification.Start();
      // show normal cursor
      Application.UseWaitCursor = false;
      // The identify lock is taken only if the search really started.
      if (_OnOffIdentification.IsStarted)
      {
        MainForm.Instance.BeginIdentifyLock();
        this.EnableOrDisableControls(null, null);
      }
    }

    /// <summary>
    /// Stop the search by user input.
    /// </summary>
    private void _btnStop_Click(object sender, EventArgs e)
    {
      if (_OnOffIdentification == null)
        return;

      // show wait cursor
      Application.UseWaitCursor = true;
      _OnOffIdentification.Stop();
      // show normal cursor
      Application.UseWaitCursor = false;
      // The lock is released only if the search really stopped and the lock is still held.
      if (!_OnOffIdentification.IsStarted)
      {
        if (MainForm.Instance.IsIdentifyLocked)
          MainForm.Instance.EndIdentifyLock();
        this.EnableOrDisableControls(null, null);
      }
    }
  }
}
