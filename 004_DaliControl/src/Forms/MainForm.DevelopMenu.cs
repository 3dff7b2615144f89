/*
 * Developer-menu handlers of the main window build fixed sample projects, record and replay
 * command logs, and toggle debug settings. The sample-project builders reset ID generation to test
 * mode, rebuild the singleton project, and push creation commands through the shared
 * CommandManager. Some do this directly; others swap in a dummy command environment that a finally
 * block restores. The command-logging handlers share one piece of state,
 * CommandLogging.Instance.IsRunning: start and replay only run while idle, stop only runs while
 * recording, and the develop submenu popup enables its items to match. The remaining handlers copy
 * check states into Settings.Default and globals, call the identify, group and virtual device
 * helpers, or repeat read-in and identify, saving the project and appending one device-count line
 * per pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DaliControl.Controls;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Common;
using DaliControl.Core.Devices;
using DaliControl.Core.FastConfigUtils;
using DaliControl.Core.Floors;
using DaliControl.Core.Groups;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Project;
using DaliControl.Core.Project.TestProject;
using DaliControl.Core.Repository;
using DaliControl.Core.Rooms;
using DaliControl.Core.Shapes;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using DaliControl.Forms.Main;
using DaliControl.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using GeometryLib;
using Log;
using XmlLibraryMappingFunctions;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Interfaces;

namespace DaliControl.Forms
{
    /// <summary>
    /// MainForm hosting the planning view
    /// </summary>
    public partial class MainForm : XtraForm
    {
        #region Debug on assets
        /// <summary>
        /// Builds a fixed project: one building, one floor, a rectangular room, and one fixture
        /// with two light points. It then adds a root virtual device and four more virtual devices
        /// attached to stubs of the device with id 1. The devices with display ids 5 and 7 are put
        /// into a generic group, and a geometry check runs last. Every virtual device goes through
        /// CommandManager as commands, not directly into the repository.
        /// </summary>
        private void barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            // IDs are reset and switched to test mode before anything is created, because the
            // lookups further down by id 1 and by display ids 5 and 7 depend on the ids produced
            // in this run.
            IDCreator.Reset();
            IDCreator.CreateTestIds = true;

            // Everything below is added to the singleton project after it is cleared with the
            // SolrodorDali project type.
            Core.Project.Project project = Core.Project.Project.Instance;

            //Create the project
            project.Clear(true, ProjectType.SolrodorDali);

            // Create Buildings
            IBuilding building = new Building("Gebäude 1"); building.DisplayId = 0;
            // The building keeps DisplayId 0 and is referenced by the floor, the room and every
            // placement below, so it must be in the repository first.
            RepositoryService.GetBuildingRepository().Add(building);

            // Create floor 1
            IFloor floor = new Floor("Stockwerk 1"); floor.DisplayId = 0;
            // A zero-size rectangle, an empty file name and a hidden flag together give the floor
            // no background plan.
            floor.BackgroundImageBounds = new RectangleD(0, 0, 0, 0);
            floor.BackgroundImageFilename = "";
            floor.BackgroundImageVisible = false;
            floor.Building = building;
            RepositoryService.GetFloorRepository().Add(floor);

            //Create rooms
            IRoom room = new Room();
            // The room is the rectangle from (32,32) to (272,232), which is 240 by 200 units,
            // placed in the building and floor with no parent room.
            room.DisplayId = 0;
            room.Name = "Raum 1";
            room.LineWidth = 5.0f;
            room.Color = new Core.Color(0, 0, 0, 255);
            room.LabelOffset = new Vec2(-69,  57);
            room.Placement = new Placement(building, floor, null, null);
            room.PlanElementType = PlanElementType.Rectangle;
            // The `as` cast yields null if the factory returns another shape type, and the next
            // line would then throw a NullReferenceException.
            IRectangularShape sh = ShapeFactory.CreateNewShape(ShapeType.Rectangle) as IRectangularShape;
            sh.Vertex1 = new Vec2(32, 32);
            sh.Vertex2 = new Vec2(272, 232);
            room.Shape = sh;
            RepositoryService.GetRoomRepository().Add(room);

            //Create Lights
            ILightFixture light1 = new LightFixture();
            // The fixture lies inside the room: its rectangle from (144,64) to (208,192) fits
            // within x 32..272 and y 32..232, and its placement names the room as parent.
            light1.DisplayId = 0;
            light1.Name = "Leuchte 1";
            light1.LineWidth = 2.0f;
            light1.Color = new Core.Color(255, 204, 0, 255);
            light1.LabelOffset = new Vec2(0, 0);
            light1.Placement = new Placement(building, floor, room, null);
            light1.PlanElementType = PlanElementType.Rectangle;
            light1.IsRGB = false;
            IRectangularShape linelight1 = ShapeFactory.CreateNewShape(ShapeType.Rectangle) as IRectangularShape;
            linelight1.Vertex1 = new Vec2(144, 64);
            linelight1.Vertex2 = new Vec2(208, 192);
            light1.Shape = linelight1;
            // Resize(2) gives this fixture two light points.
            light1.LightPoints.Resize(2);
            RepositoryService.GetLightFixtureRepository().Add(light1);

            //Create VirtualDevices
            Dictionary<int, IVirtualDevice> created = new Dictionary<int, IVirtualDevice>();
            {
               // First block: the stub argument is null, so this device is not attached to another
               // one. The last argument takes the values 0, 5, 7, 9 and 14 across the five blocks.
               IVirtualDevice vd1;
               var fc = TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-DaliProf");

               // The helper returns the commands that create the device and its subdevices instead
               // of changing the repository itself. Nothing exists until the loop below adds each
               // command to CommandManager.
               List<ICommand> lstCommands = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(
                  "Solrodor-VirtDev-DaliProf 1",
                  fc,
                  null,
                  building,
                  floor,
                  new Vec2(56, 56),
                  out vd1, 0);
               IEnumerator<ICommand> ie1 = lstCommands.GetEnumerator();

               // Commands are added in list order. Only AddVirtualDeviceCommand entries are
               // indexed by their new DisplayId, and a repeated DisplayId overwrites the earlier
               // entry in created.
               while (ie1.MoveNext())
               {
                  AddVirtualDeviceCommand c = ie1.Current as AddVirtualDeviceCommand;
                  CommandManager.Instance.Add(ie1.Current);
                  if (c != null)
                  {
                     created[c.NewVirtualDevice.DisplayId] = c.NewVirtualDevice;
                  }
               }

               // A marker is set after each device's batch of commands, so every device ends its
               // own step in the command history.
               CommandManager.Instance.SetMarker("");
            }

            {
               // create stub
               IVirtualDevice vdRed1;
               // FindById(1) must find the device built in the first block. If it is null, or has
               // no stubs, this line throws before any command of this block is added.
               IVirtualDeviceStub stubRed1 = RepositoryService.GetVirtualDeviceRepository().FindById(1).Stubs[0];
               var fcRed1 = TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-Ballast-DevType0");

               List<ICommand> lstCommands1 = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(
                  "Solrodor-VirtDev-Ballast-DevType0 1",
                  fcRed1,
                  stubRed1, 
                  building,
                  floor,
                  new Vec2(160, 80),
                  out vdRed1, 5);
               IEnumerator<ICommand> ieRed1 = lstCommands1.GetEnumerator();

               while (ieRed1.MoveNext())
               {
                  AddVirtualDeviceCommand c = ieRed1.Current as AddVirtualDeviceCommand;
                  CommandManager.Instance.Add(ieRed1.Current); 
                  if (c != null)
                  {
                     created[c.NewVirtualDevice.DisplayId] = c.NewVirtualDevice;
                  }
               }

               CommandManager.Instance.SetMarker("");
            }

            {
               // create stub
               IVirtualDevice vdRed1;
               // Uses the same stub Stubs[0] as the previous block. This second device of the same
               // template sits at (184,80), 24 units right of the first one at (160,80).
               IVirtualDeviceStub stubRed1 = RepositoryService.GetVirtualDeviceRepository().FindById(1).Stubs[0];
               var fcRed1 = TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-Ballast-DevType0");

               List<ICommand> lstCommands1 = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(
		  "Solrodor-VirtDev-Ballast-DevType0 2",
		  fcRed1,
		  stubRed1,
		  building,
		  floor,
		  new Vec2(184, 80),
		  out vdRed1,
		  7);
               IEnumerator<ICommand> ieRed1 = lstCommands1.GetEnumerator();

               while (ieRed1.MoveNext())
               {
                  AddVirtualDeviceCommand c = ieRed1.Current as AddVirtualDeviceCommand;
                  CommandManager.Instance.Add(ieRed1.Current);
                  if (c != null)
                  {
                     created[c.NewVirtualDevice.DisplayId] = c.NewVirtualDevice;
                  }
               }

               CommandManager.Instance.SetMarker("");
            }
            {
               // create stub
               IVirtualDevice vdRed1;
               // This block and the next attach to the second stub, Stubs[1], so device 1 needs at
               // least two stubs.
               IVirtualDeviceStub stubRed1 = RepositoryService.GetVirtualDeviceRepository().FindById(1).Stubs[1];
               var fcRed1 = TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VitDev-Button-Coupler_04-MulDev");

               List<ICommand> lstCommands1 = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(
                  "Solrodor-Button-Coupler 1",
                  fcRed1,
                  stubRed1,
                  building,
                  floor,
                  new Vec2(64, 144),
                  out vdRed1, 9);
               IEnumerator<ICommand> ieRed1 = lstCommands1.GetEnumerator();

               while (ieRed1.MoveNext())
               {
                  AddVirtualDeviceCommand c = ieRed1.Current as AddVirtualDeviceCommand;
                  CommandManager.Instance.Add(ieRed1.Current);
                  if (c != null)
                  {
                     created[c.NewVirtualDevice.DisplayId] = c.NewVirtualDevice;
                  }
               }

               CommandManager.Instance.SetMarker("");
            }
            {
               // create stub
               IVirtualDevice vdRed1;
               // The sensor coupler shares Stubs[1] with the button coupler created just before
               // it.
               IVirtualDeviceStub stubRed1 = RepositoryService.GetVirtualDeviceRepository().FindById(1).Stubs[1];
               var fcRed1 = TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-Sensor-Coupler");

               List<ICommand> lstCommands1 = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(
                  "Solrodor-Sensor-Coupler 1",
                  fcRed1,
                  stubRed1,
                  building,
                  floor,
                  new Vec2(160, 104),
                  out vdRed1, 14);
               IEnumerator<ICommand> ieRed1 = lstCommands1.GetEnumerator();

               while (ieRed1.MoveNext())
               {
                  AddVirtualDeviceCommand c = ieRed1.Current as AddVirtualDeviceCommand;
                  CommandManager.Instance.Add(ieRed1.Current);
                  if (c != null)
                  {
                     created[c.NewVirtualDevice.DisplayId] = c.NewVirtualDevice;
                  }
               }

               CommandManager.Instance.SetMarker("");
            }

            //Creation of Groups
            {
               // The group is put into the repository before its children are added. created[5]
               // and created[7] throw KeyNotFoundException if no command in the blocks above
               // produced those display ids.
               IGroupCommon group = new Group(TemplateManager.GetGroupTemplateById("id-SolrodorGenericGroup"));

               group.DisplayId = 0;
               group.Name = "SolrodorGenericGroup 1";
               group.Building = building;

               //Add group to repository
               RepositoryService.GetGroupRepository().Add(group);

               // add childrenId 5, 7
               group.Children.Add(created[5]);
               group.Children.Add(created[7]);
            }

            // Check must run first, because the highlight calls and PerformPlacementUpdates act on
            // what it found. Placement updates come last, after errors and changes have been
            // marked in the planning view.
            var gchecker = new GeometryChecker2(planningViewControl, null, null, -1, null);
            gchecker.Check();
            gchecker.HighlightGeometryErrors();
            gchecker.HighlightPlacementChanges();
            gchecker.PerformPlacementUpdates();
        }
        #endregion

        /// <summary>
        /// Follows the debug check item: when it becomes checked the identify lock begins, and when
        /// it is unchecked the lock ends.
        /// </summary>
        private void barCheckItemDebugToggleIdentifyLock_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (barCheckItemDebugToggleIdentifyLock.Checked)
            {
                BeginIdentifyLock();
                return;
            }
            EndIdentifyLock();
        }

        /// <summary>
        /// Opens the configuration download dialog modally for the primary device read by
        /// DeviceReader, with the import file dialog set to open.
        /// </summary>
        private void barButtonItem2_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            using (FormConfigDownload frm = new FormConfigDownload(DeviceReader.Instance.GetPrimaryDevice()))
            {
                frm.OpenImportFileDialog = true;
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Marshals the help message box onto the form's UI thread with Control.Invoke and blocks
        /// the caller until the dialog returns. The object array must match the parameter order of
        /// the ShowHelpMessageBox delegate, and its result is cast back to DialogResult.
        /// </summary>
        internal DialogResult InvokeHelpMessageBoxForm(
       string caption,
       string message,
       String helpId,
       HelpMessageBoxForm.MessageBoxType messageBoxType,
       bool bShowCancel
        )
        {
            return (DialogResult)this.Invoke(ShowHelpMessageBox,
               new object[] { caption, message, helpId, messageBoxType, bShowCancel }
            );
        }

        /// <summary>
        /// Does the same as barButtonItem2_ItemClick_1: a modal configuration download for the
        /// primary device, with the import file dialog set to open.
        /// </summary>
        private void barButtonItem2_ItemClick_2(object sender, ItemClickEventArgs e)
        {
            using (FormConfigDownload frm = new FormConfigDownload(DeviceReader.Instance.GetPrimaryDevice()))
            {
                frm.OpenImportFileDialog = true;
                frm.ShowDialog(this);
            }
        }

        #region Test Projects

        /// <summary>
        /// Creates the daliprof project no 3 for daliprof tests.
        /// </summary>
        private void _barButtonDaliProfTestProject3_ItemClick(object sender, ItemClickEventArgs e)
        {
           // The current command environment is stored and a dummy one is installed while the test
           // project is built. The finally block puts the stored environment back even when
           // creation throws.
           var bkCommandEnvironment = CommandManager.Instance.Environment;
           try
           {
              CommandManager.Instance.Environment = new DummyCommandEnvironment(new DummyCommandSystemProject());

              CreateTestDPProject1 cp = new CreateTestDPProject1(planningViewControl);
              cp.CreateProjectDaliProf3();
           }
           finally
           {
              CommandManager.Instance.Environment = bkCommandEnvironment;
           }
        }

        /// <summary>
        /// Creates the daliprof project no 1 for daliprof tests.
        /// </summary>
        private void _barButtonItem_CreateDaliProfTestProject1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same pattern as project 3: a dummy environment during creation, then the stored one
            // is restored in finally.
            var bkCommandEnvironment = CommandManager.Instance.Environment;
            try
            {
                CommandManager.Instance.Environment = new DummyCommandEnvironment(new DummyCommandSystemProject());

                CreateTestDPProject1 cp = new CreateTestDPProject1(planningViewControl);
                cp.CreateProjectDaliProf1();
            }
            finally
            {
                CommandManager.Instance.Environment = bkCommandEnvironment;
            }
        }

        /// <summary>
        /// Creates the daliprof project no 2 for daliprof tests.
        /// </summary>
        private void _barButtonItem_CreateDaliProfTestProject2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same pattern again, here for CreateProjectDaliProf2.
            var bkCommandEnvironment = CommandManager.Instance.Environment;
            try
            {
                CommandManager.Instance.Environment = new DummyCommandEnvironment(new DummyCommandSystemProject());
                
                CreateTestDPProject1 cp = new CreateTestDPProject1(planningViewControl);
                cp.CreateProjectDaliProf2();
            }
            finally
            {
                CommandManager.Instance.Environment = bkCommandEnvironment;
            }
        }
        #endregion testprojekte
        #region Logging
        /// <summary>
        /// Switches ID generation to test mode and restarts it, with no project change.
        /// </summary>
        private void _barButtonItem_SetIDCreatorToDebug_ItemClick(object sender, ItemClickEventArgs e)
        {
            IDCreator.CreateTestIds = true;
            IDCreator.Reset();
        }

        /// <summary>
        /// Starts recording commands to a file the user picks. It does nothing while recording or
        /// replay is already running.
        /// </summary>
        private void _barButton_develop_StartCommandLogging_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (CommandLogging.Instance.IsRunning)
                    return;

                // Set IDCreator to debug mode
                IDCreator.CreateTestIds = true;
                // Test IDs are set before recording starts, so the logged commands carry ids from
                // a fresh sequence.
                IDCreator.Reset();

                SaveFileDialog dlg = new SaveFileDialog();

                // Set default directory
                string dir;

                // The dialog opens in the folder of the last saved command file, or in the local
                // user app data folder when no path has been stored yet.
                if (string.IsNullOrEmpty(Settings.Default.SaveCommandFilePath))
                {
                    dir = Application.LocalUserAppDataPath;
                }
                else
                {
                    dir = Path.GetDirectoryName(Settings.Default.SaveCommandFilePath);
                    string file = Path.GetFileName(Settings.Default.SaveCommandFilePath);
                }

                dlg.InitialDirectory = dir;
                dlg.DefaultExt = CommandFileDefaultExtention;
                dlg.Filter = CommandFileFilter;
              
                // The chosen path is stored and recording starts only on OK. Cancelling leaves
                // logging stopped and the setting unchanged.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Settings.Default.SaveCommandFilePath = dlg.FileName;
                    CommandLogging.Instance.StartCommandLogging(dlg.FileName);
                    // The NewFileCommand is added only after StartCommandLogging has begun, so it
                    // is the first command in the log.
                    CommandManager.Instance.Add(new NewFileCommand());
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the exception and reported with a generic message
                // box, so the menu click never crashes the form.
                _log.LogByLine(TraceLevel.Error, ex, "exception in _barButton_develop_StartCommandLogging_ItemClick");
                MessageBox.Show("Exception in start command logging");
            }
        }

        /// <summary>
        /// Replays a command file the user picks. It is skipped while logging is running.
        /// </summary>
        private void _barButton_develop_RunCommandsFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (CommandLogging.Instance.IsRunning)
                    return;

                OpenFileDialog dlg = new OpenFileDialog();

                // Set default directory
                string dir;

                // The dialog opens in the folder of the last loaded command file, or in the local
                // user app data folder when none is stored.
                if (string.IsNullOrEmpty(Settings.Default.LoadCommandFilePath))
                {
                    dir = Application.LocalUserAppDataPath;
                }
                else
                {
                    dir = Path.GetDirectoryName(Settings.Default.LoadCommandFilePath);
                    string file = Path.GetFileName(Settings.Default.LoadCommandFilePath);
                }

                dlg.InitialDirectory = dir;
                dlg.DefaultExt = CommandFileDefaultExtention;
                dlg.Filter = CommandFileFilter;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Settings.Default.LoadCommandFilePath = dlg.FileName;
                    CommandLogging.Instance.ExecuteCommandFile(dlg.FileName);
                }
                // Project.Update runs whether or not a file was replayed, including when the
                // dialog is cancelled.
                Core.Project.Project.Instance.Update();
            }
            catch (Exception ex)
            {
                _log.LogByLine(TraceLevel.Error, ex, "exception in _barButton_develop_StopCommandLogging_ItemClick");
                MessageBox.Show("Exception in stop command logging");
            }
        }

        /// <summary>
        /// Stops recording. It returns at once when logging is not running.
        /// </summary>
        private void _barButton_develop_StopCommandLogging_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (CommandLogging.Instance.IsRunning == false)
                    return;

                CommandLogging.Instance.StopCommandLogging();
            }
            catch (Exception ex)
            {
                _log.LogByLine(TraceLevel.Error, ex, "exception in _barButton_develop_StopCommandLogging_ItemClick");
                MessageBox.Show("Exception in stop command logging");
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the submenu each time it opens: start and replay are enabled only while idle,
        /// and stop only while recording.
        /// </summary>
        private void barSubItemDevelop_Popup(object sender, EventArgs e)
        {
           _barButton_develop_StartCommandLogging.Enabled = CommandLogging.Instance.IsRunning == false;
            _barButton_develop_RunCommandsFromFile.Enabled = CommandLogging.Instance.IsRunning == false;
            _barButton_develop_StopCommandLogging.Enabled = CommandLogging.Instance.IsRunning;
        }

        /// <summary>
        /// Stores the check state as the device-source setting; sender must be a BarCheckItem or
        /// the cast throws.
        /// </summary>
        private void _barCheckItemDeviceSourceIsHardware_CheckedChanged(object sender, ItemClickEventArgs e)
        {
           BarCheckItem i = (BarCheckItem)sender;
           Settings.Default.DeviceSourceIsHardware = i.Checked;
        }

        /// <summary>
        /// Runs identification for all devices through IdentifyDevices.
        /// </summary>
        private void _barButtonIdentifyAllDevices_ItemClick(object sender, ItemClickEventArgs e)
        {
           IdentifyDevices.IdentifyAllDevices();
        }

        /// <summary>
        /// One chained assignment updates both the runtime flag in CoreGlobals and the persisted
        /// setting to the same value.
        /// </summary>
        private void _barCheckItemShowInvisibleItems_CheckedChanged(object sender, ItemClickEventArgs e)
        {
           BarCheckItem i = (BarCheckItem)sender;
           bool show = i.Checked;
           Settings.Default.ShowInvisibleItems = CoreGlobals.ShowInvisibleItems = show;
        }

        #region Debug

        private void barButtonItem3_ItemClick_1(object sender, ItemClickEventArgs e)
        {
        }
        #endregion

        #region MenueButtonsNotImplementet
        /// <summary>
        /// Switches to the read-in-and-identify workflow. The workflow bar items update first; if
        /// no definition exists for the view, the method returns without changing dock panels or
        /// the active tree.
        /// </summary>
        private void _barButtonIdentifyAndPlace_ItemClick(object sender, ItemClickEventArgs e)
        {
            // show workflow
            workflowView = Forms.Main.WorkflowView.ReadInAndIdentify;

            UpdateWorkflowBarItems();
            {
                WorkflowViewDefinition def = WorkflowViewDefinitions.Instance.Get(workflowView);
                if (def == null)
                {
                    return;
                }
                SetDockPanelVisibilities(def);
                SetActiveTree(def);
            }
        }
        #endregion
        #region Debug group here

        /// <summary>
        /// Creates virtual devices for every device and places them in the planning view through
        /// CreateAndPlaceVirtualDevices.
        /// </summary>
        private void _barButtonItemCreateVirtualDevicesForEveryDevice_ItemClick(object sender, ItemClickEventArgs e)
        {
            var creator = new CreateAndPlaceVirtualDevices();
            creator.CreateVirtualDevicesForEveryDevice(PlanningView);
        }

        /// <summary>
        /// Creates groups from the generic group template for everything that can be grouped. The
        /// result is not read, and an exception is only logged, with no message shown.
        /// </summary>
        private void _barButtonItemCreateGroups_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var creator = new GroupCreator();
                creator.GroupTemplateId = "id-SolrodorGenericGroup";

                CreateGroupsForAllGroupablesResult result;
                creator.CreateGroupsForAllGroupables(out result);
            }

            catch (Exception ex)
            {
                _log.LogByLine(TraceLevel.Error, ex, "Exception caught in _barButtonItemCreateGroups_ItemClick");
            }
        }

        #endregion

        /// <summary>
        /// Swaps the default project type between SolrodorDali and Knx. Any
        /// other value throws ArgumentOutOfRangeException before the setting is written, so the
        /// setting only ever receives one of these two types.
        /// </summary>
        private void _barButtonItemChangeDefaultProjectType_ItemClick(object sender, ItemClickEventArgs e)
        {
            // toggle project type 
            switch (Info.DefaultProjectType)
            {
                case ProjectType.SolrodorDali:
                    Info.DefaultProjectType = ProjectType.Knx;
                    break;
                case ProjectType.Knx:
                    Info.DefaultProjectType = ProjectType.SolrodorDali;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            Settings.Default.DefaultProjectType = Info.DefaultProjectType;
        }

        /// <summary>
        /// Like the invisible-items toggle, this sets Globals.ShowDeveloperToolTips and the stored
        /// setting from the check state at once.
        /// </summary>
        private void _barCheckItemShowDeveloperToolTips_CheckedChanged(object sender, ItemClickEventArgs e)
        {
           BarCheckItem i = (BarCheckItem)sender;
           bool show = i.Checked;
           Settings.Default.ShowDeveloperToolTips = Globals.ShowDeveloperToolTips = show;
        }

        /// <summary>
        /// Runs read-in and identify up to 6000 times and stops at the first result other than OK.
        /// After each pass it saves the project under a new file name and appends one line of
        /// device counts to a result file in the log folder.
        /// </summary>
        private void _barButtonItemReadInAndIdentifyLoop_ItemClick(object sender, ItemClickEventArgs e)
        {
            for (int n = 0; n < 6000; ++n)
            {
                var res = DoReadInAndIdentify();
                if (res != DialogResult.OK)
                {
                    break;
                }
                // The project file name is built from Info.DateTimePrefix, so each pass saves
                // under that prefix in the log folder without overwriting by name unless the
                // prefix repeats.
                string filename = Path.Combine(Info.LogFileDir, Info.DateTimePrefix + "_Project." + Globals.ProjectFileExtension);
                Core.Project.Project.Instance.Save(filename, false);

                // protocol

                int devsInRepo = 0;
                int devsNotFoundInRepo = 0;

                // The two counters measure different things. devsNotFoundInRepo counts every
                // device whose DeviceFound is false, of any class, while devsInRepo counts only
                // the listed actuator classes. For example, three lighting actuators plus one
                // sensor that was not found gives 3 and 1.
                foreach (IDevice d in RepositoryService.GetDeviceRepository())
                {
                    if (d.DeviceFound == false)
                    {
                        ++devsNotFoundInRepo;
                    }

                    switch(d.DeviceClass)
                    {
                        case XmlLibraryMappingFunctions.DeviceClass.LightingActuator:
                        case XmlLibraryMappingFunctions.DeviceClass.RGBActuator:
                        case XmlLibraryMappingFunctions.DeviceClass.RGBWActuator:
                        case XmlLibraryMappingFunctions.DeviceClass.RelayActuator:
                        case XmlLibraryMappingFunctions.DeviceClass.DimColorActuator:
                        case XmlLibraryMappingFunctions.DeviceClass.BlindActuator:
                        case XmlLibraryMappingFunctions.DeviceClass.ColorTempActuator:
                        case XmlLibraryMappingFunctions.DeviceClass.BallastActuator:
                            ++devsInRepo;
                            break;
                    }
                }

                StringBuilder sb = new StringBuilder();
                // Argument {2} is the current time, so each line reads as the timestamp, then the
                // actuator count, then the not-found count.
                sb.AppendFormat("{2} {0} devices in repository - {1} devices not found" + Environment.NewLine
                    ,
                    devsInRepo,
                    devsNotFoundInRepo,
                    DateTime.Now 
                    );
                string logfilename = Path.Combine(Info.LogFileDir, "ReadInAndIdentifyResult.txt");
                // AppendAllText creates the file if it is missing and otherwise adds the line to
                // the end, so the results of all passes and all runs accumulate.
                File.AppendAllText(logfilename, sb.ToString());
            }

        }
        #region Handle devicecontrol self dispose
        /// <summary>
        /// Disposes the designer components container only when called from Dispose with disposing
        /// true, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
