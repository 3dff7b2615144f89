/*
 * Places virtual devices on the current floor. A ghost device follows the mouse and is checked at
 * each position. Activate saves cursors, locks the current tool and context menu, and asks for a
 * name and count through FormAddDevice, which holding Shift skips. It then creates the ghost.
 * UpdateGhostEditElement moves the ghost, runs the geometry and arrow checks and records the
 * result in the ghost's Error flag, which IsGhostEditElementValid reads. Reset and Deactivate
 * remove the ghost and recolour the plan. An undo or redo while this tool is current pops it.
 * NewVirtualDeviceTemplate must be set before activation.
 */
namespace DaliControl.Controls.PlanningView.Tools.NewDeviceTool
{
    #region Namespaces

    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using DaliControl.Controls;
    using DaliControl.Controls.PlanningView.EditElements;
    using DaliControl.Controls.PlanningView.Tools.NewDeviceTool.States;
    using DaliControl.Core;
    using DaliControl.Core.Buildings;
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.GeometryCheck;
    using DaliControl.Core.LightFixtures;
    using DaliControl.Core.Shapes;
    using DaliControl.Core.VirtualDevices;
    using DaliControl.Core.VirtualDevices.Commands;
    using DaliControl.Forms;
    using DaliControl.Resources.Controls.PlanningView;
    using DaliControl.Util;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    using GeometryLib;

    using XmlLibraryMappingFunctions;

    using NamingService = DaliControl.Core.Names.NamingService;
    using PlanningViewStrings = DaliControl.Resources.Controls.PlanningViewControl;

    #endregion Namespaces

    /// <summary>
    /// Defines a tool to add new devices or virtual devices.
    /// </summary>
    [Tool(null, null, null, null, null, null, ToolGroupEnum.StandAlone, SortKey = "NewDeviceTool", BeginGroup=false, Invisible = true)]
    internal class NewDeviceTool : BaseStateTool
    {
        #region Private variables

        /// <summary>
        /// Created on the first read of Instance; the constructor runs only once, so the undo and
        /// redo handlers are subscribed only once.
        /// </summary>
        private static NewDeviceTool instance;

        /// <summary>
        /// Read by ShowAddDeviceDialog and CreateGhostEditElement during Activate, so it must be
        /// assigned before the tool is pushed.
        /// </summary>
        private IVirtualDeviceTemplate newVirtualDeviceTemplate;

        /// <summary>
        /// Planning view cursor saved in Activate and restored in Deactivate.
        /// </summary>
        private Cursor previousCursor;
        /// <summary>
        /// Structure tree cursor, saved and restored the same way.
        /// </summary>
        private Cursor previousStructureTreeCursor;
        
        /// <summary>
        /// Set from the dialog's Count. Reset and Deactivate set it back to zero and pass it to
        /// SetDevicePlacementHint.
        /// </summary>
        private int placementCounter;

        /// <summary>
        /// Null until CreateGhostEditElement runs and set back to null by RemoveGhostEditElement;
        /// IsGhostEditElementValid treats null as invalid.
        /// </summary>
        private DeviceEditElement ghostDeviceEditElement;
        /// <summary>
        /// The device drawn as the mouse cursor; it is never added through a command.
        /// </summary>
        private IVirtualDevice ghostVirtualDevice;

        #endregion Private variables

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        private NewDeviceTool()
        {
            // setup state machine
            this.RegisterState(Default.Instance);

            // register to CommandManager
            CommandManager.Instance.AfterUndo += this.CommandManager_UndoPerformed;
            // Undo and redo share the same reaction: the tool is closed if it is the current one.
            CommandManager.Instance.AfterRedo += this.CommandManager_RedoPerformed;
        }

        #endregion Constructor

        #region Command Events

        /// <summary>
        /// Event handler for command manager.
        /// </summary>
        /// <param name="sender">Command sender.</param>
        /// <param name="e">Event argument.</param>
        private void CommandManager_UndoPerformed(object sender, EventArgs e)
        {
            // Placement ends when any undo happens while this tool is current.
            if (this.PlanningView != null && this.PlanningView.CurrentTool == this)
            {
                this.PlanningView.PopTool();
            }
        }

        /// <summary>
        /// Event handler for command manager.
        /// </summary>
        /// <param name="sender">Command sender.</param>
        /// <param name="e">Event argument.</param>
        private void CommandManager_RedoPerformed(object sender, EventArgs e)
        {
            // Same as for undo.
            if (this.PlanningView != null && this.PlanningView.CurrentTool == this)
            {
                this.PlanningView.PopTool();
            }
        }

        #endregion Command Events

        #region IPlanElementTool implementation

        /// <summary>
        /// Activate the tool.
        /// </summary>
        public override void Activate()
        {
            this.GotoState(Default.Instance);

            // The cursor is saved before it is replaced so Deactivate can restore it.
            this.previousCursor = this.PlanningView.Cursor;
            this.PlanningView.Cursor = CustomCursors.NewDeviceTool_Default;

            this.previousStructureTreeCursor = MainForm.Instance.StructureTree.Cursor;
            MainForm.Instance.StructureTree.Cursor = CustomCursors.NewDeviceTool_Default;

            // Cleared first; the dialog sets the real count only if it is confirmed.
            this.placementCounter = 0;            

            // lock current tool until tool is reset
            this.PlanningView.LockCurrentTool();

            // lock context menu until tool is reset
            this.PlanningView.LockContextMenu();

            // The planning view takes focus so that following input goes to it.
            this.PlanningView.Select();

            // On cancel the tool is popped before any ghost is created.
            if (!this.ShowAddDeviceDialog())
            {
                // cancel function
                this.PlanningView.PopTool();
                return;
            }

            // The ghost is created only after the dialog is confirmed, so the chosen template is
            // final.
            this.CreateGhostEditElement();
        }

        /// <summary>
        /// Deactivate the tool.
        /// </summary>
        public override void Deactivate()
        {
            this.GotoState(null);

            // Restores the cursors saved in Activate.
            this.PlanningView.Cursor = this.previousCursor;
            MainForm.Instance.StructureTree.Cursor = this.previousStructureTreeCursor;

            this.placementCounter = 0;
            // The hint is cleared by sending it the count zero.
            this.PlanningView.SetDevicePlacementHint(this.placementCounter);

            this.PlanningView.UnlockContextMenu();

            this.PlanningView.UnlockCurrentTool();

            // Removing the ghost also recomputes the plan's highlighting without it.
            this.RemoveGhostEditElement();
        }

        /// <summary>
        /// Reset the tool.
        /// </summary>
        public override void Reset()
        {
            this.GotoState(Default.Instance);

            this.placementCounter = 0;
            this.PlanningView.SetDevicePlacementHint(this.placementCounter);

            // Reset removes the ghost but keeps the tool, the cursors and the locks.
            this.RemoveGhostEditElement();
        }

        /// <summary>
        /// Updates the position of the edit element that serves as a mouse cursor.
        /// </summary>
        /// <param name="position">The new logical position.</param>
        public void UpdateGhostEditElement(Vec2 position)
        {
            // Without forcing, a call at the ghost's current position does nothing.
            this.UpdateGhostEditElement(position, false);
        }

        /// <summary>
        /// Updates the position of the edit element that serves as a mouse cursor.
        /// </summary>
        /// <param name="position">The new logical position.</param>
        /// <param name="forceUpdate">If true, the update gets performed when the new position equals the old position.</param>
        public void UpdateGhostEditElement(Vec2 position, bool forceUpdate)
        {
            // Requires a ghost, so it is only valid after Activate has created one; a device that
            // is not point-shaped is never moved.
            var pointShape = this.ghostVirtualDevice.Shape as IPointShape;
            if (pointShape == null)
            {
                return;
            }

            // forceUpdate reruns the checks and redraw even when the position is unchanged.
            if (pointShape.Position != position || forceUpdate)
            {
                // invalidate old position
                this.ghostDeviceEditElement.Invalidate();

                // update ghost element
                pointShape.Position = position;

                bool valid = true;
                var type = this.ghostVirtualDevice.VirtualDeviceTemplate.LightFixtureType;
                // Arrow devices add a rule: a light fixture may carry at most one arrow.
                if (type == LightFixtureType.LIGHT_FIXTURE_TYPE_ARROW)
                {
                    // hit test light fixture: if it already has an arrow, fail
                    var physPos = this.PlanningView.LogicalToPhysical(position);
                    // The hit test takes pixels, so the logical position is converted back and
                    // truncated to integers; only light-fixture edit elements are considered.
                    var hitTestInfo = this.PlanningView.CalcHitTestInfo(new Point((int)physPos.X, (int)physPos.Y), ClickTolerance.Tolerance, delegate(IEditElement editElement) { return editElement is LightFixtureEditElement; }, true);

                    if (hitTestInfo.Type == HitTestType.PlanElement && hitTestInfo.EditElement is LightFixtureEditElement)
                    {
                        var lightFixtureEditElement = (LightFixtureEditElement)hitTestInfo.EditElement;
                        var lightFixture = lightFixtureEditElement.LightFixture;
                        var count = lightFixture.Placement.Building.GetPlanElementsForFloorRoomAndLightFixture(lightFixture.Placement.Floor, lightFixture.Placement.Room, lightFixture, PlanElementVisibility.AllVisibleObjects).Cast<IPlanElement>()
                            .Select(planElement => new {planElement, device = planElement as IVirtualDevice})
                            .Where(a => a.device != null && a.device.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.LIGHT_FIXTURE_TYPE_ARROW)
                            .Select(a => a.device)
                            .Count();
                        // If no fixture is hit, valid stays true and the geometry check alone
                        // decides.
                        valid = (count == 0);
                    }
                }

                using (var updateLock = new UpdateLock(this.PlanningView))
                {
                    // Only the ghost is passed as an affected element.
                    GeometryChecker2 gc2 = new GeometryChecker2(this.PlanningView, new[] { this.ghostVirtualDevice });

                    var result = gc2.Check();
                    gc2.HighlightGeometryErrors();
                    gc2.HighlightPlacementChanges();

                    // Both the geometry check and the arrow rule must pass.
                    result = result && valid;

                    this.PlanningView.Cursor = result ? CustomCursors.NewDeviceTool_Default : CustomCursors.NewDeviceTool_Default_Invalid;

                    foreach (var ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.ghostVirtualDevice))
                    {
                        // The Error flag stores the outcome that IsGhostEditElementValid reports
                        // later.
                        ee.Error = !result;
                    }

                    this.ghostDeviceEditElement.Invalidate();
                    // The drawing is updated inside the lock, after the ghost is invalidated at
                    // its new position.
                    this.PlanningView.UpdateDrawing();
                }
            }
        }

        /// <summary>
        /// Indicates whether this element can be placed or not.
        /// </summary>
        /// <returns>True if the new device is valid.</returns>
        public bool IsGhostEditElementValid()
        {
            // False when there is no ghost, for example after Reset.
            return this.ghostDeviceEditElement != null ? !this.ghostDeviceEditElement.Error : false;
        }

        /// <summary>
        /// Cancels the tool.
        /// </summary>
        public void CancelTool()
        {
            // Reset removes the ghost first, then DeviceName is cleared and the tool popped.
            this.Reset();
            this.DeviceName = null;
            this.PlanningView.PopTool();
        }

        /// <summary>
        /// Creates the edit element / device that serves as a mouse cursor.
        /// </summary>
        private void CreateGhostEditElement()
        {
            // The device and its subdevices are created at the origin with an empty name; the
            // device is returned through the out field.
            AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(string.Empty, this.newVirtualDeviceTemplate, null,
                this.PlanningView.CurrentBuilding, this.PlanningView.CurrentFloor, new Vec2(0, 0),
                out this.ghostVirtualDevice, null);

            this.ghostVirtualDevice.Name = string.Empty;
            // The placement is replaced with building and floor only, with no room.
            this.ghostVirtualDevice.Placement = new Placement(this.PlanningView.CurrentBuilding,
                this.PlanningView.CurrentFloor, null, null);

            this.ghostDeviceEditElement = new DeviceEditElement(this.PlanningView, this.ghostVirtualDevice);
            // Registering the ghost in the DOM tree makes it drawn and reachable by hit tests.
            this.PlanningView.PVDomTree.Add(this.ghostVirtualDevice, this.ghostDeviceEditElement);
        }

        /// <summary>
        /// Removes the edit element / device that serves as a mouse cursor.
        /// </summary>
        private void RemoveGhostEditElement()
        {
            if (this.ghostDeviceEditElement != null)
            {
                // Removed by its edit element rather than by the device.
                this.PlanningView.PVDomTree.Remove(this.ghostDeviceEditElement);
            }

            this.ghostVirtualDevice = null;
            this.ghostDeviceEditElement = null;

            // redo the colorings
            using (var updateLock = new UpdateLock(this.PlanningView))
            {
                // With no affected elements, the check recolours the plan as it stands without the
                // ghost.
                GeometryChecker2 gc2 = new GeometryChecker2(this.PlanningView, null);
                gc2.Check();
                gc2.HighlightGeometryErrors();
                gc2.HighlightPlacementChanges();
            }
        }

        /// <summary>
        /// Opens the first dialog where the user specifies the name and the count.
        /// </summary>
        /// <returns>True if the dialog has been confirmed, false otherwise.</returns>
        private bool ShowAddDeviceDialog()
        {
            string defaultName = this.NewVirtualDeviceTemplate.DefaultDeviceName;

            IVirtualDevice vd = new VirtualDevice(this.NewVirtualDeviceTemplate);
            // The temporary device, which is never placed, gets a generated name and is passed to
            // the form as Common; the form's NewName starts from the plain default name.
            vd.Name = NamingService.CreateNewName(defaultName, vd.NamespaceID);
            vd.Placement = new Placement(this.PlanningView.CurrentBuilding, this.PlanningView.CurrentFloor, null, null);

            int maxAddableDevices;
            if (this.VirtualDeviceStub != null)
            {
                // A stub, when set, limits the count; otherwise the template manager's remaining
                // device count does.
                maxAddableDevices = this.VirtualDeviceStub.GetMaxAddableDevices(this.NewVirtualDeviceTemplate);
            }
            else
            {
                maxAddableDevices = Core.TemplateManager.TemplateManager.RemainingDeviceCount(this.NewVirtualDeviceTemplate);
            }

            using (var formAddDevice = new FormAddDevice(maxAddableDevices))
            {
                formAddDevice.Common = vd;
                formAddDevice.Title = PlanningViewStrings.AddDeviceGetName_Title;
                formAddDevice.NewName = defaultName;

                // move dialog under the mouse cursor
                formAddDevice.Location = new Point(
                    Control.MousePosition.X - formAddDevice.Width / 2,
                    Control.MousePosition.Y - formAddDevice.Height / 2);

                DialogResult dialogResult;

                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Holding Shift skips the dialog and accepts the form's initial Count and
                    // NewName.
                    dialogResult = DialogResult.OK;
                }
                else
                {
                    dialogResult = formAddDevice.ShowDialog();
                }

                if (dialogResult == DialogResult.OK)
                {
                    // Count and name are stored only on OK; a cancel leaves them unchanged.
                    this.PlacementCounter = formAddDevice.Count;
                    this.DeviceName = formAddDevice.NewName;
                    return true;
                }

                // cancel function
                return false;
            }
        }
        #endregion IPlanElementTool implementation

        #region Properties

        /// <summary>
        /// Gets the singleton instance of NewDeviceTool.
        /// </summary>
        public static NewDeviceTool Instance
        {
            get
            {
                if (instance == null)
                {
                    // Lazy creation; the constructor also subscribes to the command manager's undo
                    // and redo events.
                    instance = new NewDeviceTool();
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets or sets the virtial device template.
        /// </summary>
        public IVirtualDeviceTemplate NewVirtualDeviceTemplate
        {
            get
            {
                return this.newVirtualDeviceTemplate;
            }

            set
            {
                // Not validated here; a null template would fail later in ShowAddDeviceDialog.
                this.newVirtualDeviceTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the devicename.
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets or sets the device stub.
        /// </summary>
        public IVirtualDeviceStub VirtualDeviceStub { get; set; }

        /// <summary>
        /// Gets or sets the count of devices that should be placed.
        /// </summary>
        public int PlacementCounter
        {
            get
            {
                return placementCounter;
            }

            set
            {
                // Written directly without notifying the placement hint; only Reset and Deactivate
                // send the hint.
                placementCounter = value;
            }
        }

        /// <summary>
        /// Gets the device/edit element that serves as a mouse cursor.
        /// </summary>
        public IVirtualDevice GhostVirtualDevice
        {
            get
            {
                // Null whenever no ghost exists.
                return this.ghostVirtualDevice;
            }
        }

        #endregion Properties
    }
}
