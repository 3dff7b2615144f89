/*
 * Base user control for identification screens that link a physically found device to a planned
 * virtual device. The constructor hooks the identification service's ControllerChanged event to
 * the virtual EnableOrDisableControls hook, which derived controls override to update their state.
 * Abort and RefreshTree may be raised off the UI thread, so they re-post themselves onto it before
 * touching the structure tree and planning view. DeviceFound reads the plan selection and, when
 * exactly one virtual device is selected, runs a link command through the command manager and
 * reports the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.Identify;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DaliControl.Resources.Controls.Identify;
using DevExpress.XtraEditors;
using DaliControl.HelpMessageBox;
using DaliControl.Util;
using IdentifyResources = DaliControl.Resources.Controls.Identify.IdentificationUserControlBase;

namespace DaliControl.Controls.Identify
{
    public class IdentificationUserControlBase : XtraUserControl
    {
        public IdentificationUserControlBase()
        {
            InitializeComponent();
            IdentificationService.ControllerChanged += EnableOrDisableControls;
        }
        /// <summary>
        /// When called off the UI thread, the method re-posts itself asynchronously with the same
        /// arguments through BeginInvoke and returns, so the body below runs only on the control's
        /// thread.
        /// </summary>
        protected virtual void Abort(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler(Abort), new object[] { sender, e });
                return;
            }
            EnableOrDisableControls(sender, e);
            // The device lists are re-initialised before the tree and plan view are redrawn below.
            IdentificationService.InitAllDeviceLists();
          
            MainForm.Instance.StructureTree.Refresh();
            MainForm.Instance.PlanningView.InvalidateDrawing();
            MainForm.Instance.PlanningView.UpdateDrawing();
            // The identify lock is released only if it is held, so Abort also works when no lock
            // was taken.
            if (MainForm.Instance.IsIdentifyLocked)
            {
                MainForm.Instance.EndIdentifyLock();
            }

        }

        /// <summary>
        /// Uses the same thread marshalling as Abort but only redraws the tree and plan view; it
        /// neither resets the device lists nor releases the identify lock.
        /// </summary>
        protected virtual void RefreshTree(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler(RefreshTree), new object[] { sender, e });
                return;
            }

            MainForm.Instance.StructureTree.Refresh();
            MainForm.Instance.PlanningView.InvalidateDrawing();
            MainForm.Instance.PlanningView.UpdateDrawing();

        }

        /// <summary>
        /// Empty hook called on every ControllerChanged event and at the start of Abort; derived
        /// controls override it.
        /// </summary>
        protected virtual void EnableOrDisableControls(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true only when the link command passed CanExecute and CommandManager.Add
        /// reported success; every other path shows a help message.
        /// </summary>
        protected bool DeviceFound(IDevice Device)
        {
            bool successfull = false;
            // The rights check passes only when the required user level of all three command types
            // is satisfied.
            bool allowed = UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(LinkVirtualDeviceToDeviceCommand)))
                 && UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(CopyParameterFormDeviceToVirtualDeviceProxyCommand)))
                          && UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(LinkVirtualDeviceToDeviceProxyCommand)));

            if (!allowed)
            {
                CommandManager.Instance.Environment.HelpMessage(
                    IdentifyResources.NoUserRights,
                    IdentifyResources.ConnectDeviceWithVirtualDevice,
                    "ConnectNotPossibleId");
                return successfull;
            }

            //suche das ausgewählte planelement 
            IEnumerable<IPlanElement> pe = MainForm.Instance.PlanningView.GetSelectedPlanElements();
            //teste , ob nur ein planElement ausgewählt wurde und ob es ein virtuelles Gerät ist.
            if ((pe.Count() == 1) && pe.ElementAt(0) is IVirtualDevice)
            {
                // This point is reached only when exactly one plan element is selected and it is
                // an IVirtualDevice, so the as-cast below cannot produce null.
                LinkVirtualDeviceToDeviceProxyCommand cmd = new LinkVirtualDeviceToDeviceProxyCommand();
                cmd.Device = Device;
                cmd.VirtualDevice = pe.ElementAt(0) as IVirtualDevice;
                //Bei einer virtuellen Verbindung ist die Duplikat-Adress-Problematik nicht relevant, daher CommandManager.Instance.Environment nichts zuweisen
                if (cmd.CanExecute(CommandManager.Instance.Environment))
                {
                    bool result = CommandManager.Instance.Add(cmd);
                    if (result)
                    {
                        // After a successful add, the tree and plan are redrawn and a marker named
                        // by the resource text is set on the command manager before the success
                        // message is shown.
                        MainForm.Instance.StructureTree.Refresh();
                        MainForm.Instance.PlanningView.InvalidateDrawing();
                        MainForm.Instance.PlanningView.UpdateDrawing();
                        CommandManager.Instance.SetMarker(IdentifyResources.MarkerLinkDeviceToVirtualDevice);
                        HelpMessageBoxWrapper.ShowInfo(
                            IdentifyResources.DeviceToVirtualDeviceLinkSuccessfull,
                            IdentifyResources.ConnectDeviceWithVirtualDevice,
                            "");
                    }
                    else
                        CommandManager.Instance.Environment.HelpMessage(
                            IdentifyResources.DeviceToVirtualDeviceLinkError,
                            IdentifyResources.ConnectDeviceWithVirtualDevice,
                            "ConnectNotPossibleId");

                    successfull = result;
                }
                else
                {
                    // ErrorReason holds the command's own explanation of why CanExecute refused.
                    CommandManager.Instance.Environment.HelpMessage(
                        cmd.ErrorReason,
                        IdentifyResources.ConnectDeviceWithVirtualDevice,
                        "ConnectNotPossibleId");                    
                }
            }
            else
            {
                // Shown when nothing is selected, several elements are selected, or the selected
                // element is not a virtual device.
                CommandManager.Instance.Environment.HelpMessage(      
                         IdentifyResources.NoSuitableVirtualDeviceSelected,
                        IdentifyResources.ConnectDeviceWithVirtualDevice,
                        "ConnectNotPossibleId");
            }
            return successfull;
        }

        #region Designer generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IdentificationService.ControllerChanged -= EnableOrDisableControls;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentificationUserControlBase));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "IdentificationUserControlBase";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This field is never assigned in this class, which is why Dispose checks it for null.
        /// </summary>
        private IContainer components;

        #endregion
    }

}
