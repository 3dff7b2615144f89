/*
 * Main window code that routes the structure-tree selection to the parameters panel, swaps the
 * hosted work view, exposes the child controls to the rest of the program, and handles developer
 * menu commands. UpdateParametersControl decides from the node's type whether the panel shows an
 * object's parameters or is cleared. ContentControl and WorkflowView hold the current view, and
 * the static Instance gives other code access to the single window. The develop commands write
 * text dumps of project data through Project.Instance. They also build a fixed sample project by
 * adding entities to the repositories and running device-creation commands through CommandManager.
 */
#region Using Directives
using System; 
using System.Collections.Generic; 
using System.IO; 
using System.Drawing; 
 
using System.Windows.Forms;

using DevExpress.XtraBars;

using DaliControl.Util;
using DaliControl.Controls;
using DaliControl.Core;
using DaliControl.Core.Attributes;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Floors;
using DaliControl.Core.Functions;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Groups;
using DaliControl.Core.LightFixtures;

using DaliControl.Core.Project;
using DaliControl.Core.Repository;
using DaliControl.Core.Rooms;
using DaliControl.Core.Shapes;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using DaliControl.Forms;


#endregion Using Directives

namespace DaliControl.Forms
{
	public partial class MainForm : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Selects what the parameters panel shows for a tree node by testing its type in turn; the
        /// first matching branch returns. The three arguments are the object giving the display
        /// name, the object whose parameters are edited, and the presentation definition. Only
        /// virtual device, function, function-tree group, function-tree virtual device and group
        /// nodes fill the panel; null and the other listed types clear it. A node type matched by
        /// no branch makes no call at all, so the panel keeps its previous selection.
        /// </summary>
        public void UpdateParametersControl(BaseStructureTreeNode node)
        {
            if (node == null)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;
            }

            if (node is BuildingStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;
            }

            if (node is DeviceStubStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;

            }

            if (node is VirtualDeviceStructureTreeNode)
            {
                VirtualDeviceStructureTreeNode n = (VirtualDeviceStructureTreeNode)node;
                IVirtualDevice obj = n.VirtualDevice;
                // The presentation layout comes from the device's template, so each device shows
                // the parameter set its template defines.
                this.parametersControl2.SetSelectedObject(obj, obj, obj.VirtualDeviceTemplate.ParameterPresentationDefinition);
                return;

            }

            if (node is VirtualDeviceStubStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;


            }


            if (node is VirtualDeviceGroupStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;
            }


            if (node is DeviceStructureTreeNode)
            {
                DeviceStructureTreeNode deviceStructureTreeNode = (DeviceStructureTreeNode)node;

                this.parametersControl2.SetSelectedObject(null, null, null);
                return;
            }

          

            if (node is FunctionStructureTreeNode)
            {
                FunctionStructureTreeNode n = (FunctionStructureTreeNode)node;
                IFunction obj = n.Function;
                this.parametersControl2.SetSelectedObject(obj, obj, obj.FunctionTemplate.ParameterPresentationDefinition);

                
                return;
            }

            if (node is FunctionTreeGroupStructureTreeNode)
            {
                FunctionTreeGroupStructureTreeNode n = (FunctionTreeGroupStructureTreeNode)node;

                // Groups are edited through a proxy object rather than the group itself;
                // UpdateProxy runs first so the panel reads current values.
                GroupDeviceParamProxy obj = n.GroupCommon.GroupDeviceParamProxy;     
                obj.UpdateProxy();

                // The name comes from the group while the values come from the proxy; the as-cast
                // passes null for the name if GroupCommon is not an IDisplayName.
                this.parametersControl2.SetSelectedObject(n.GroupCommon as IDisplayName, obj, obj.ParameterPresentationDefinition);

                return;
            }


            if (node is FunctionTreeVirtualDeviceStructureTreeNode)
            {
                FunctionTreeVirtualDeviceStructureTreeNode n = (FunctionTreeVirtualDeviceStructureTreeNode)node;
                IVirtualDevice obj = n.Device;
                // Unlike a plain virtual device node, no presentation definition is passed here.
                this.parametersControl2.SetSelectedObject(obj, obj, null);
                return;
            }
            

            if (node is FunctionTemplateGroupStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;
            }


            if (node is FunctionStubStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;
            }

            if (node is GroupStructureTreeNode)
            {
                GroupStructureTreeNode n = (GroupStructureTreeNode)node;

                // Same proxy pattern as the function-tree group branch: the group is viewed as
                // IGroupCommon to reach its proxy, which is refreshed before display.
                GroupDeviceParamProxy obj = ((IGroupCommon)n.Group).GroupDeviceParamProxy;
                obj.UpdateProxy();

                this.parametersControl2.SetSelectedObject(n.Group as IDisplayName, obj, obj.ParameterPresentationDefinition);
                
                return;
            }


            if (node is SubGroupStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;
            }

            if (node is UngroupedVirtualDevicesStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;

            }

            if (node is FloorStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;

            }

            if (node is LightFixtureStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
                return;

            }

            // Last branch, so it has no return; it still clears the panel.
            if (node is RoomStructureTreeNode)
            {
                this.parametersControl2.SetSelectedObject(null, null, null);
            }
        }


        /// <summary>
        /// Static access to the main window; returns whatever the instance field holds, which is
        /// null until that field has been set.
        /// </summary>
        public static MainForm Instance
        {
            get
            {
                return instance;
            }
        }
		

        /// <summary>
        /// Hosts one work view at a time inside panelControlContentContainer.
        /// </summary>
        public Control ContentControl
        {
            get
            {
                return this.contentControl;
            }

            set
            {
                // Assigning the control already shown does nothing, so it is never removed and
                // re-added.
                if (this.contentControl != value)
                {
                    // remove content
                    if (this.contentControl != null)
                    {
                        // The old view is detached and its Dock reset to None before the swap, so
                        // it keeps no fill docking if it is shown elsewhere later.
                        this.panelControlContentContainer.Controls.Remove(this.contentControl);
                        this.contentControl.Dock = DockStyle.None;
                    }
                    // Assigning null only removes the current view and leaves the container empty.
                    this.contentControl = value;
                    // add content
                    if (this.contentControl != null)
                    {
                        // Dock is set before Add so the new view fills the container as soon as it
                        // joins it.
                        this.contentControl.Dock = DockStyle.Fill;
                        this.panelControlContentContainer.Controls.Add(this.contentControl);
                    }
                }
            }
        }

        /// <summary>
        /// Locking is counted, so nested locks are allowed; the window counts as locked while the
        /// count is above zero and unlocked at zero.
        /// </summary>
        public bool IsIdentifyLocked
        {
            get { return identifyLockCount > 0; }
        }
        


        private EventHandler identifyLockedChanged;

        /// <summary>
        /// Handlers are stored in the identifyLockedChanged delegate field instead of a compiler-generated one;
        /// subscribing and unsubscribing only combine with or remove from that delegate.
        /// </summary>
        public event EventHandler IdentifyLockedChanged
        {
            add { identifyLockedChanged += value; }
            remove { identifyLockedChanged -= value; }
        }
        


        internal Forms.Main.WorkflowView WorkflowView
        {
            get
            {
                return this.workflowView;
            }
            set
            {
                // The outgoing view is kept in previousWorkflowView before the new one is stored,
                // so OnWorkflowViewChanged can see both. There is no equality check, so setting
                // the same view again still overwrites the previous view and runs the change
                // handler.
                this.previousWorkflowView = this.workflowView;
                this.workflowView = value;
                this.OnWorkflowViewChanged();
            }
        }

        internal PlanningViewControl PlanningView
        {
            get { return planningViewControl; }
        }

        internal StructureTreeControl StructureTree
        {
            get { return structureTreeControl; }
        }

        internal FunctionElementSelectorControl FunctionElementSelector
        {
            get { return functionElementSelectorControl; }
        }

    
        internal ParametersControl ParametersControl
        {
            get { return parametersControl2; }
        }

        internal IdentifyControl IdentifyControl
        {
            get { return _identyfyControl; }
        }

 
        


        /// <summary>
        /// Writes the repository dump text to a file the user picks; File.CreateText overwrites an
        /// existing file.
        /// </summary>
        private void barButtonItemDumpProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "c:\\RepositoryDump.txt";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
               
                using (TextWriter writer = File.CreateText(dlg.FileName))
                {
                    writer.Write(Project.Instance.DumpRepositories());
                }
            }
        }

        private void barButtonItemDumpConnections_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The suggested name points into the user's temp folder; the path actually used is
            // whatever the dialog returns.
            string filename = Path.Combine(Path.GetTempPath(), "DaliControlConnections.txt");
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = filename;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                filename = dlg.FileName;
                // File creation and writing are left to Project.DumpConnections; this handler only
                // supplies the chosen path.
                Project.Instance.DumpConnections(filename);                
            }
        }

        private void _barButtonDumpRepositories_ItemClick(object sender, ItemClickEventArgs e)
        {
            string filename = Path.Combine(Path.GetTempPath(), "DaliControlRepositories.txt");
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = filename;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                filename = dlg.FileName;
                // Produces the same text as the other repository dump, written in one call that
                // replaces any existing file.
                File.WriteAllText(filename, Project.Instance.DumpRepositories());
            }
        }

        private void _btnDevelopSetupIPConnection_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void _btnDevelopSetIndividualAddresses_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void _btnDevelopScanDevices_ItemClick(object sender, ItemClickEventArgs e)
        {

        }



        #region Menu Develop Test
        private void barButtonItemCreateTestProject2_ItemClick(object sender, ItemClickEventArgs e)
        {
            MessageBox.Show("not available");
        }



        private void barButtonItemCreateTestProject1_ItemClick(object sender, ItemClickEventArgs e)
        {
            MessageBox.Show("not available");
        }

        private void barButtonItemGenerateUnitTestSetupCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog is shown modally and disposed once it closes.
            using (FormGeneratedUnitTestSetupCode f = new FormGeneratedUnitTestSetupCode())
            {
                f.ShowDialog();
            }
        }

        private void barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The UpdateLock on the planning view is held for the whole build and released by
            // Dispose even if creating the project throws.
            using (new UpdateLock(this.PlanningView))
            {
                this.CreateTestProjectRemovePlanElementFromRepositoryCommandTest(this.PlanningView);
            }
        }

        /// <summary>
        /// Builds a fixed sample project: one building, floor, room and light fixture, a DALI
        /// device with subdevices, four ballasts, a sensor coupler and a group of the four
        /// ballasts, then runs the geometry check on the planning view. The group step looks
        /// devices up by display id, so the ids produced after the IDCreator reset must match the
        /// numbers used below.
        /// </summary>
        private void CreateTestProjectRemovePlanElementFromRepositoryCommandTest(IPlanningViewControl planningView)
        {
            // Resets id generation before anything is created; the later FindById(1) and the
            // lookups by display id 5, 7, 9 and 11 depend on the ids assigned from this point.
            IDCreator.Reset();
            IDCreator.CreateTestIds = true;

            // Fill repository

            Project project = Project.Instance;

            // Clears the current project as a configuration project before the new entities are
            // added.
            project.Clear(true, ProjectType.SolrodorDali);

            // Building
            IBuilding bui1 = new Building("Gebäude 1");
            bui1.DisplayId = 0;
            RepositoryService.GetBuildingRepository().Add(bui1);
            // Floor
            IFloor f1 = new Floor("Stockwerk 1");
            f1.DisplayId = 0;
            f1.BackgroundImageBounds = new GeometryLib.RectangleD(0, 0, 0, 0);
            f1.BackgroundImageFilename = "";
            f1.BackgroundImageVisible = false;
            f1.Building = bui1;

            RepositoryService.GetFloorRepository().Add(f1);
            // Room
            IRoom r1 = new Room();
            r1.DisplayId = 0;
            r1.Name = "Raum 1";
            r1.LineWidth = 5;
            r1.Color = new Core.Color(0x00, 0x00, 0x00, 0xff);
            r1.LabelOffset = new GeometryLib.Vec2(0, 0);
            r1.Placement = new Placement(bui1, f1, null, null);
            r1.PlanElementType = PlanElementType.Rectangle;
            // The room spans x 160 to 440 and y 72 to 280, a 280 by 208 rectangle on the floor
            // plan.
            IRectangularShape room1Shape = (IRectangularShape)ShapeFactory.CreateNewShape(ShapeType.Rectangle);
            room1Shape.Vertex1 = new GeometryLib.Vec2(160, 72);
            room1Shape.Vertex2 = new GeometryLib.Vec2(440, 280);
            r1.Shape = room1Shape;
            RepositoryService.GetRoomRepository().Add(r1);
            // Light fixture
            ILightFixture lf1 = new LightFixture();
            lf1.DisplayId = 0;
            lf1.Name = "Leuchte 1";
            lf1.LineWidth = 2;
            lf1.Color = new Core.Color(0xff, 0xcc, 0x00, 0xff);
            lf1.LabelOffset = new GeometryLib.Vec2(0, 0);
            // Unlike the room, the fixture's placement names the room as well as the building and
            // floor.
            lf1.Placement = new Placement(bui1, f1, r1, null);
            lf1.PlanElementType = PlanElementType.Rectangle;
            lf1.IsRGB = false;
            IRectangularShape lf1Shape = (IRectangularShape)ShapeFactory.CreateNewShape(ShapeType.Rectangle);
            // The fixture spans x 176 to 272 and y 96 to 256, which lies wholly inside the room's
            // rectangle.
            lf1Shape.Vertex1 = new GeometryLib.Vec2(176, 96);
            lf1Shape.Vertex2 = new GeometryLib.Vec2(272, 256);
            lf1.Shape = lf1Shape;
            lf1.LightPoints.Resize(4);
            RepositoryService.GetLightFixtureRepository().Add(lf1);

            // Collects every device created by an AddVirtualDeviceCommand, keyed by display id; a
            // later device with the same display id replaces the earlier entry.
            Dictionary<int, IVirtualDevice> virtualDevices = new Dictionary<int,IVirtualDevice>();
            
            // Virtual devices
            IVirtualDevice dali7;
            // The first device is created with no parent stub, so it is the root that the ballasts
            // and the sensor below are attached to.
            IVirtualDeviceStub dev7 = null;
            // Creates the commands for the device and its subdevices at (424, 96), inside the room
            // but outside the fixture; the final argument is 0.
            List<ICommand> dali7SubcommandList = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices("Solrodor-VirtDev-DaliProf 1", TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-DaliProf"), dev7, bui1, f1, new GeometryLib.Vec2(424, 96), out dali7, 0);
            foreach (ICommand subCommand in dali7SubcommandList)
            {
                // Each command is added to the command manager, and its new device is recorded
                // only if it is an AddVirtualDeviceCommand; other command kinds are added but not
                // recorded.
                CommandManager.Instance.Add(subCommand);
                AddVirtualDeviceCommand iSubCommand = subCommand as AddVirtualDeviceCommand;
                if (iSubCommand != null)
                {
                    virtualDevices[iSubCommand.NewVirtualDevice.DisplayId] = iSubCommand.NewVirtualDevice;
                }
            }
            // Each device's commands are followed by a marker, so every device's batch is
            // separated from the next in the command manager.
            CommandManager.Instance.SetMarker("");

            IVirtualDevice dali1;
            // The ballasts hang off the first stub of the virtual device with id 1, which must
            // exist at this point or FindById and Stubs[0] fail.
            IVirtualDeviceStub dev1 = RepositoryService.GetVirtualDeviceRepository().FindById(1).Stubs[0];
            // The four ballasts sit at (192, 112), (216, 112), (240, 112) and (192, 136), all
            // within the fixture's rectangle; their final arguments are 5, 7, 9 and 11.
            List<ICommand> dali1SubcommandList = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices("Solrodor-VirtDev-Ballast-DevType0 1", TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-Ballast-DevType0"), dev1, bui1, f1, new GeometryLib.Vec2(192, 112), out dali1, 5);
            foreach (ICommand subCommand in dali1SubcommandList)
            {
                CommandManager.Instance.Add(subCommand);
                AddVirtualDeviceCommand iSubCommand = subCommand as AddVirtualDeviceCommand;
                if (iSubCommand != null)
                {
                    virtualDevices[iSubCommand.NewVirtualDevice.DisplayId] = iSubCommand.NewVirtualDevice;
                }
            }
            CommandManager.Instance.SetMarker("");

            IVirtualDevice dali2;
            IVirtualDeviceStub dev2 = RepositoryService.GetVirtualDeviceRepository().FindById(1).Stubs[0];
            List<ICommand> dali2SubcommandList = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices("Solrodor-VirtDev-Ballast-DevType0 2", TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-Ballast-DevType0"), dev2, bui1, f1, new GeometryLib.Vec2(216, 112), out dali2, 7);
            foreach (ICommand subCommand in dali2SubcommandList)
            {
                CommandManager.Instance.Add(subCommand);
                AddVirtualDeviceCommand iSubCommand = subCommand as AddVirtualDeviceCommand;
                if (iSubCommand != null)
                {
                    virtualDevices[iSubCommand.NewVirtualDevice.DisplayId] = iSubCommand.NewVirtualDevice;
                }
            }
            CommandManager.Instance.SetMarker("");

            IVirtualDevice dali3;
            IVirtualDeviceStub dev3 = RepositoryService.GetVirtualDeviceRepository().FindById(1).Stubs[0];
            List<ICommand> dali3SubcommandList = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices("Solrodor-VirtDev-Ballast-DevType0 3", TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-Ballast-DevType0"), dev3, bui1, f1, new GeometryLib.Vec2(240, 112), out dali3, 9);
            foreach (ICommand subCommand in dali3SubcommandList)
            {
                CommandManager.Instance.Add(subCommand);
                AddVirtualDeviceCommand iSubCommand = subCommand as AddVirtualDeviceCommand;
                if (iSubCommand != null)
                {
                    virtualDevices[iSubCommand.NewVirtualDevice.DisplayId] = iSubCommand.NewVirtualDevice;
                }
            }
            CommandManager.Instance.SetMarker("");

            IVirtualDevice dali4;
            IVirtualDeviceStub dev4 = RepositoryService.GetVirtualDeviceRepository().FindById(1).Stubs[0];
            List<ICommand> dali4SubcommandList = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices("Solrodor-VirtDev-Ballast-DevType0 4", TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-Ballast-DevType0"), dev4, bui1, f1, new GeometryLib.Vec2(192, 136), out dali4, 11);
            foreach (ICommand subCommand in dali4SubcommandList)
            {
                CommandManager.Instance.Add(subCommand);
                AddVirtualDeviceCommand iSubCommand = subCommand as AddVirtualDeviceCommand;
                if (iSubCommand != null)
                {
                    virtualDevices[iSubCommand.NewVirtualDevice.DisplayId] = iSubCommand.NewVirtualDevice;
                }
            }
            CommandManager.Instance.SetMarker("");

            IVirtualDevice sens5;
            // The sensor coupler uses the second stub of device 1 and is placed at (424, 256),
            // inside the room but outside the fixture.
            IVirtualDeviceStub dev5 = RepositoryService.GetVirtualDeviceRepository().FindById(1).Stubs[1];
            List<ICommand> sens5SubcommandList = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices("Solrodor-Sensor-Coupler 1", TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-Sensor-Coupler"), dev5, bui1, f1, new GeometryLib.Vec2(424, 256), out sens5, 13);
            foreach (ICommand subCommand in sens5SubcommandList)
            {
                CommandManager.Instance.Add(subCommand);
                AddVirtualDeviceCommand iSubCommand = subCommand as AddVirtualDeviceCommand;
                if (iSubCommand != null)
                {
                    virtualDevices[iSubCommand.NewVirtualDevice.DisplayId] = iSubCommand.NewVirtualDevice;
                }
            }
            CommandManager.Instance.SetMarker("");


            // Group
            IGroupCommon group1 = new Group(TemplateManager.GetGroupTemplateById("id-SolrodorGenericGroup"));
            group1.DisplayId = 0;
            group1.Name = "SolrodorGenericGroup 1";
            RepositoryService.GetGroupRepository().Add(group1);

            // The keys 5, 7, 9 and 11 match the final arguments of the four ballast calls; if no
            // created device carries one of these display ids, the dictionary indexer throws
            // KeyNotFoundException.
            group1.Children.Add(virtualDevices[5]);
            group1.Children.Add(virtualDevices[7]);
            group1.Children.Add(virtualDevices[9]);
            group1.Children.Add(virtualDevices[11]);

            // The checker works on the planning view given to this method; the remaining arguments
            // are null or -1.
            GeometryChecker2 checker = new GeometryChecker2(planningView, null, null, -1, null);

            // Check runs first and the highlight calls follow, so both highlight from the check's
            // results before PerformPlacementUpdates changes any placement.
            checker.Check();

            checker.HighlightGeometryErrors();
            checker.HighlightPlacementChanges();
            checker.PerformPlacementUpdates();
        }

        #endregion

        private void barCheckItemDebugInvalidations_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Copies the checked state of barCheckItemDebugInvalidations into the planning view's
            // debug invalidation flag each time it changes.
            this.planningViewControl.DebugInvalidationModeEnabled = barCheckItemDebugInvalidations.Checked;
        }
	}
}
