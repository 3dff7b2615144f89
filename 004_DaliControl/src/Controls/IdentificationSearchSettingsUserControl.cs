/*
 * Lets the user choose which bus port a multi-device identification searches on and which devices
 * or sensor events it accepts. UpdateData is the entry point. It is raised with the identification
 * as sender, caches it, rebuilds both combo boxes from its port list and mode, and preselects the
 * current values. The two SelectedIndexChanged handlers then write the user's choice straight back
 * into the cached identification. Until a non-null identification arrives, both boxes stay empty
 * and disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DaliControl.Core.Identify;
using RenteLor;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SearchSettingsStrings = DaliControl.Resources.Controls.Identify.IdentificationSearchSettingsUserControl;

namespace DaliControl.Controls
{
  public class IdentificationSearchSettingsUserControl : DevExpress.XtraEditors.XtraUserControl
  {
    private class PortItem
    {
      public int Port;
      private readonly string DefaultPrefix = SearchSettingsStrings.DefaultPortPrefix;
      public string Prefix = SearchSettingsStrings.DefaultPortPrefix;
      public PortItem(int port)
      {
        this.Port = port;
      }

      public PortItem(int port, string prefix)
      {
        this.Port = port;
        this.Prefix = prefix;
      }

      public override string ToString()
      {
        // Only items built with the default prefix show a number, one higher than Port: Port 0
        // shows the prefix followed by "1", and Port 2 shows it followed by "3". The all-ports
        // item carries its own caption as prefix and shows just that.
        if (Prefix == DefaultPrefix)
          return Prefix + " " + (char) ('1' + Port);

        return Prefix;
      }
    }

    /// <summary>
    /// Combo entry that pairs a sensor event value with its caption, so the mode handler can read
    /// the value back from SelectedItem.
    /// </summary>
    private class EventReceiveSearchMode
    {
      public int SensorEvent;
      public string Caption;
      public EventReceiveSearchMode(int e, string c)
      {
        this.SensorEvent = e;
        this.Caption = c;
      }
      public override string ToString()
      {
        return Caption;
      }
    }

    /// <summary>
    /// Set from the sender of the first UpdateData call whose sender is an
    /// IMultiDeviceIdentification. Later calls never replace it, so any sender after that only
    /// triggers a rebuild from the cached object.
    /// </summary>
    IMultiDeviceIdentification _multiDeviceIdentification;

    private IContainer components;
    private GroupControl groupBoxSearchSettings;
    private LabelControl labelSearchMode;
    private ComboBoxEdit comboBoxSearchMode;
    private ComboBoxEdit comboBoxSearchOnPort;
    private LabelControl LabelSearchOnPort;

    /// <summary>
    /// Captions keyed by the integer value of each ReceiveSensorEvent. Every value in
    /// ListOfAllowedEvents must be a key here, or the indexer in UpdateData throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<int, string> _eventCaptions = new Dictionary<int, string>();
    public IdentificationSearchSettingsUserControl()
    {
      InitializeComponent();

      _eventCaptions.Add((int)SensorEvent.ShortPress, SearchSettingsStrings.SensorEventShortPress);
      _eventCaptions.Add((int)SensorEvent.LongPress, SearchSettingsStrings.SensorEventLongPress);
      _eventCaptions.Add((int)SensorEvent.DoublePress, SearchSettingsStrings.SensorEventDoublePress);
      _eventCaptions.Add((int)SensorEvent.SelectButtonIsPressed, SearchSettingsStrings.SensorEventSelectButtonIsPressed);
      _eventCaptions.Add((int)SensorEvent.Movement, SearchSettingsStrings.SensorEventMovement);
    }

    public void UpdateData(object sender, EventArgs e)
    {
      // Rebuilding touches controls, so a call from another thread is queued to the UI thread with
      // the same arguments and returns at once.
      if (InvokeRequired)
      {
        base.BeginInvoke(new System.EventHandler(UpdateData), new object[] {sender, e});
        return;
      }

      if (null == _multiDeviceIdentification)
        _multiDeviceIdentification = sender as IMultiDeviceIdentification;

      comboBoxSearchOnPort.Properties.Items.Clear();
      comboBoxSearchMode.Properties.Items.Clear();

      if (null != _multiDeviceIdentification)
      {
        // The handler is detached while items are added and SelectedIndex is set from the
        // identification, so filling the box does not write SearchOnPort back into it.
        comboBoxSearchOnPort.Properties.SelectedIndexChanged -= comboBoxSearchOnPort_Properties_SelectedIndexChanged;

        var portList = _multiDeviceIdentification.PortList;

        // The all-ports entry is offered, at index 0, only when the port list has at least one
        // port.
        if (portList.GetEnumerator().MoveNext())
        {
          comboBoxSearchOnPort.Properties.Items.Add(new PortItem(_multiDeviceIdentification.SearchOnAllPorts, SearchSettingsStrings.AllPorts));
          if (_multiDeviceIdentification.SearchOnPort == _multiDeviceIdentification.SearchOnAllPorts)
            comboBoxSearchOnPort.SelectedIndex = 0;
        }

        int idx;

        foreach (int devicePort in portList)
        {
          idx = comboBoxSearchOnPort.Properties.Items.Add(new PortItem(devicePort));

          if (devicePort == _multiDeviceIdentification.SearchOnPort)
            comboBoxSearchOnPort.SelectedIndex = idx;
        }
        comboBoxSearchOnPort.Properties.SelectedIndexChanged += comboBoxSearchOnPort_Properties_SelectedIndexChanged;

        comboBoxSearchMode.Properties.SelectedIndexChanged -= comboBoxSearchMode_SelectedIndexChanged;
        if (_multiDeviceIdentification is IReceiveEventIdentification)
        {

          var receiveMultiDeviceIdentification = _multiDeviceIdentification as IReceiveEventIdentification;
          comboBoxSearchMode.Properties.Items.Add(new EventReceiveSearchMode(receiveMultiDeviceIdentification.AllowAllSensorEvents, SearchSettingsStrings.AllEvents));
          if (receiveMultiDeviceIdentification.AllowedSensorEvent == receiveMultiDeviceIdentification.AllowAllSensorEvents)
            comboBoxSearchMode.SelectedIndex = 0;

          var eventList = receiveMultiDeviceIdentification.ListOfAllowedEvents;

          foreach (int eventItem in eventList)
          {
            idx = comboBoxSearchMode.Properties.Items.Add( new EventReceiveSearchMode(eventItem, _eventCaptions[eventItem]));
            if (receiveMultiDeviceIdentification.AllowedSensorEvent == eventItem)
              comboBoxSearchMode.SelectedIndex = idx;
          }
        }
        else
        {
          // Fixed two-entry list: index 0 means all devices and index 1 means only unidentified
          // ones. comboBoxSearchMode_SelectedIndexChanged relies on this order.
          comboBoxSearchMode.Properties.Items.Add(SearchSettingsStrings.AllDevices);
          if (!_multiDeviceIdentification.OnlyUnIdentifed)
            comboBoxSearchMode.SelectedIndex = 0;

          comboBoxSearchMode.Properties.Items.Add(SearchSettingsStrings.UnidentifiedDevicesOnly);
          if (_multiDeviceIdentification.OnlyUnIdentifed)
            comboBoxSearchMode.SelectedIndex = 1;
        }
        comboBoxSearchMode.Properties.SelectedIndexChanged += comboBoxSearchMode_SelectedIndexChanged;

      }
      else
      {
        comboBoxSearchOnPort.Text = "";
        comboBoxSearchMode.Text = "";
      }

      comboBoxSearchOnPort.Enabled = !(null == _multiDeviceIdentification);
      comboBoxSearchMode.Enabled = !(null == _multiDeviceIdentification);
    }

    private void comboBoxSearchOnPort_Properties_SelectedIndexChanged(object sender, EventArgs e)
    {
      var portItem = comboBoxSearchOnPort.SelectedItem as PortItem;
      if (null != portItem && null != _multiDeviceIdentification)
      {
        _multiDeviceIdentification.SearchOnPort = portItem.Port;
      }
    }

    private void comboBoxSearchMode_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (null == _multiDeviceIdentification)
        return;

      // A receive-event identification takes the selected item's event value, for example
      // AllowAllSensorEvents when index 0 is chosen. Any other identification maps index 0 to all
      // devices and every other index to only unidentified devices.
      if (_multiDeviceIdentification is IReceiveEventIdentification)
      {
        (_multiDeviceIdentification as IReceiveEventIdentification).AllowedSensorEvent = (comboBoxSearchMode.SelectedItem as EventReceiveSearchMode).SensorEvent;
      }
      else
        _multiDeviceIdentification.OnlyUnIdentifed = !(comboBoxSearchMode.SelectedIndex == 0);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// The items loaded here from resources are cleared and replaced on every UpdateData call.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(IdentificationSearchSettingsUserControl));
      groupBoxSearchSettings = new GroupControl();
      labelSearchMode = new LabelControl();
      comboBoxSearchMode = new ComboBoxEdit();
      comboBoxSearchOnPort = new ComboBoxEdit();
      LabelSearchOnPort = new LabelControl();
      ((ISupportInitialize)groupBoxSearchSettings).BeginInit();
      groupBoxSearchSettings.SuspendLayout();
      ((ISupportInitialize)comboBoxSearchMode.Properties).BeginInit();
      ((ISupportInitialize)comboBoxSearchOnPort.Properties).BeginInit();
      SuspendLayout();

      groupBoxSearchSettings.Controls.Add(labelSearchMode);
      groupBoxSearchSettings.Controls.Add(comboBoxSearchMode);
      groupBoxSearchSettings.Controls.Add(comboBoxSearchOnPort);
      groupBoxSearchSettings.Controls.Add(LabelSearchOnPort);
      resources.ApplyResources(groupBoxSearchSettings, "groupBoxSearchSettings");
      groupBoxSearchSettings.Name = "groupBoxSearchSettings";

      resources.ApplyResources(labelSearchMode, "labelSearchMode");
      labelSearchMode.Name = "labelSearchMode";

      resources.ApplyResources(comboBoxSearchMode, "comboBoxSearchMode");
      comboBoxSearchMode.Name = "comboBoxSearchMode";
      comboBoxSearchMode.Properties.Buttons.AddRange(new EditorButton[] {
        new EditorButton((ButtonPredefines)resources.GetObject("comboBoxSearchMode.Properties.Buttons"))});
      comboBoxSearchMode.Properties.Items.AddRange(new object[] {
        resources.GetString("comboBoxSearchMode.Properties.Items"),
        resources.GetString("comboBoxSearchMode.Properties.Items1")});
      comboBoxSearchMode.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
      comboBoxSearchMode.SelectedIndexChanged += comboBoxSearchMode_SelectedIndexChanged;

      resources.ApplyResources(comboBoxSearchOnPort, "comboBoxSearchOnPort");
      comboBoxSearchOnPort.EditValue = DaliControl.Resources.Util.CustomBarLocalizer.Bar_None;
      comboBoxSearchOnPort.Name = "comboBoxSearchOnPort";
      comboBoxSearchOnPort.Properties.Buttons.AddRange(new EditorButton[] {
        new EditorButton((ButtonPredefines)resources.GetObject("comboBoxSearchOnPort.Properties.Buttons"))});
      comboBoxSearchOnPort.Properties.Items.AddRange(new object[] {
        resources.GetString("comboBoxSearchOnPort.Properties.Items"),
        resources.GetString("comboBoxSearchOnPort.Properties.Items1"),
        resources.GetString("comboBoxSearchOnPort.Properties.Items2"),
        resources.GetString("comboBoxSearchOnPort.Properties.Items3"),
        resources.GetString("comboBoxSearchOnPort.Properties.Items4")});
      comboBoxSearchOnPort.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
      comboBoxSearchOnPort.Properties.SelectedIndexChanged += comboBoxSearchOnPort_Properties_SelectedIndexChanged;

      resources.ApplyResources(LabelSearchOnPort, "LabelSearchOnPort");
      LabelSearchOnPort.Name = "LabelSearchOnPort";

      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(groupBoxSearchSettings);
      Name = "IdentificationSearchSettingsUserControl";
      ((ISupportInitialize)groupBoxSearchSettings).EndInit();
      groupBoxSearchSettings.ResumeLayout(false);
      groupBoxSearchSettings.PerformLayout();
      ((ISupportInitialize)comboBoxSearchMode.Properties).EndInit();
      ((ISupportInitialize)comboBoxSearchOnPort.Properties).EndInit();
      ResumeLayout(false);
    }
  }
}
