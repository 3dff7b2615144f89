/*
 * Shows the device selected in an identification source, with read-only address and port fields,
 * an editable name and an identified check box, and turns the user's edits into commands added to
 * the command manager. DisplayDeviceData is the refresh entry point: it moves itself onto the UI
 * thread, takes the sender as the identification source on the first call that supplies one, fills
 * the fields, selects the matching node in the device tree and enables the editors by user level.
 * The check box handler and the name Validating handler read the same stored source. They do
 * nothing until a DisplayDeviceData call has supplied a sender that is an IIdentificationBase.
 * Each accepted change adds its commands and then sets a marker.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Common;
using DaliControl.Core.Devices;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Identify;
using DaliControl.Core.Names;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DaliControl.Resources.Controls.Identify;
using DaliControl.Util;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IdentificationSelectedDeviceUserControlRes = DaliControl.Resources.Controls.Identify.IdentificationSelectedDeviceUserControl;

namespace DaliControl.Controls
{
    public partial class IdentificationSelectedDeviceUserControl : XtraUserControl
    {
        /// <summary>
        /// Set only once, from the first sender that is an IIdentificationBase. Later senders are
        /// ignored, so the control keeps following that one source.
        /// </summary>
        private IIdentificationBase _identificationBase = null;
        public void DisplayDeviceData(object sender, EventArgs e)
        {
            // Callers may raise this from other threads. BeginInvoke queues the same call on the
            // UI thread and returns at once, so the display updates after this call returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(DisplayDeviceData), new object[] { sender, e });
                return;
            }
            if (_identificationBase == null)
            {
                // The cast yields null for any other sender, including the constructor's null, so
                // capture is tried again on later calls.
                _identificationBase = sender as IIdentificationBase;
            }
            // A selection that is not a DaliDevice is shown the same way as no selection.
            DaliDevice device = _identificationBase != null ? (_identificationBase.SelectedDevice as DaliDevice) : null;
            if (device == null)
            {
                textBoxDeviceName.Text = "";
                textBoxDeviceAddress.Text = "";
                textBoxDevicePort.Text = "";
                checkBoxDeviceIdentified.CheckState = CheckState.Indeterminate;
            }
            else
            {
                textBoxDeviceName.Text = device.Name;
                textBoxDeviceAddress.Text = device.SolrodorAddress.ToString();
                IDevice solrodorPortDevice = device.SolrodorPortDevice;
                // Shows the port device's display name when one is linked, otherwise the raw port
                // number.
                if(object.ReferenceEquals(solrodorPortDevice,null))
                    textBoxDevicePort.Text = device.SolrodorPort.ToString();
                else
                    textBoxDevicePort.Text = solrodorPortDevice.DisplayName;
                // If this assignment raises CheckedChanged, the handler finds the value equal to
                // device.Identified and adds no command.
                checkBoxDeviceIdentified.Checked = device.Identified;
                StructureTreeBaseControl treeView = MainForm.Instance.StructureTree.GetTreeControl(TreeType.TreeTypeDevice);
                // Finds the device tree node holding this device, passing true to FindNodeBy, so
                // the tree selection follows the device shown here.
                BaseStructureTreeNode foundNode = treeView.RootNode.FindNodeBy((BaseStructureTreeNode node) =>
                {
                    return node is DeviceStructureTreeNode && (node as DeviceStructureTreeNode).Device == device;
                }
                , true);
                if (foundNode != null)
                    treeView.SelectedNode = foundNode;
            }
            // Each editor is enabled only when a device is shown and the user's level meets the
            // level required by the command that the edit would issue.
            checkBoxDeviceIdentified.Enabled = device != null && UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(IdentifiedDeviceCommand)));
            textBoxDeviceName.Enabled = device != null && UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetCommonNameCommand)));
        }
        public IdentificationSelectedDeviceUserControl()
        {
            InitializeComponent();
            // The null sender clears the fields and disables the editors until a source shows a
            // device.
            DisplayDeviceData(null, null);
        }
        /// <summary>
        /// Marks the device by ticking the box instead of adding a command directly. The change
        /// then takes the CheckedChanged path, which includes the group handling there. Nothing
        /// happens if the device is already identified.
        /// </summary>
        public void SetIndentifiedIfNeccessary()
        {
            if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(IdentifiedDeviceCommand))))
                return;
            DaliDevice device = _identificationBase != null ? (_identificationBase.SelectedDevice as DaliDevice) : null;
            if (device != null && !device.Identified)
                checkBoxDeviceIdentified.Checked = true;
        }
        private void checkBoxDeviceIdentified_CheckedChanged(object sender, EventArgs e)
        {
            // The user level is checked again here because the handler also runs when Checked is
            // set from code.
            if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(IdentifiedDeviceCommand))))
                return;
            DaliDevice device = _identificationBase != null ? (_identificationBase.SelectedDevice as DaliDevice) : null;
            if (device != null)
            {
                bool newIdentified = checkBoxDeviceIdentified.Checked;
                // Skips the work when the box only mirrors the device's current state.
                if (newIdentified != device.Identified)
                {
                    // Looks for the first parent group whose template has AutoIdentMyChildren set.
                    // If one is found, every child of that parent gets the new state, not only the
                    // selected device. For example, a parent with three children yields three
                    // commands.
                    IDevice parentDevice = device.GetDeviceGroup(TraverseGroupTreeDirection.Parent).FirstOrDefault(a => a.VirtualDeviceTemplate.AutoIdentMyChildren);
                    if (parentDevice != null)
                    {
                        IEnumerable<IDevice> childDevices = parentDevice.GetDeviceGroup(TraverseGroupTreeDirection.Children);
                        foreach(IDevice childDevice in childDevices)
                        {
                            CommandManager.Instance.Add(new IdentifiedDeviceCommand()
                            {
                                Device = childDevice,
                                Identified = newIdentified,
                            });
                        }
                    }
                    else
                    {
                        CommandManager.Instance.Add(new IdentifiedDeviceCommand()
                        {
                            Device = device,
                            Identified = newIdentified,
                        });
                    }
                    // One marker follows all the commands added for this change, however many
                    // there are.
                    CommandManager.Instance.SetMarker(IdentificationSelectedDeviceUserControlRes.IdentifiedDevice);
                    // Other views are told about the change so the list, the tree and the planning
                    // drawing show the new state.
                    _identificationBase.RaiseDeviceListChangedEvent();
                    MainForm.Instance.StructureTree.Refresh();
                    MainForm.Instance.PlanningView.InvalidateDrawing();
                    MainForm.Instance.PlanningView.UpdateDrawing();
                }
            }
        }
        private void textBoxDeviceName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DaliDevice device = _identificationBase != null ? (_identificationBase.SelectedDevice as DaliDevice) : null;
            string newName = textBoxDeviceName.EditValue.ToString();
            if (device != null && newName != device.Name)
            {
                // Cancel keeps the edit open when the device's own CheckName rejects the name or
                // NamingService reports it is taken. NamingService is only consulted after
                // CheckName passes.
                e.Cancel = !device.CheckName(newName) || !NamingService.IsNameAvailable(newName, device);
                if (!e.Cancel && newName != device.Name)
                {
                    CommandManager.Instance.Add(new SetCommonNameCommand()
                    {
                        Common = device,
                        NewName = newName
                    });
                    CommandManager.Instance.SetMarker(IdentificationSelectedDeviceUserControlRes.IdentifiedDeviceName);
                }
            }
        }
    }
}
