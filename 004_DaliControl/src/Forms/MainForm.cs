/*
 * Main application window that ties the project model, the command manager and the docked views
 * together. Project events such as loaded, cleared, modified, renamed and status changed reach
 * handlers that either reset the planning view and trees or refresh the caption and status bar.
 * Command-manager events drive the undo and redo menu state and a list of content-control
 * snapshots kept in step with undo markers. Closing runs in two phases: FormClosing sends the
 * request through a CloseCommand and can cancel it, and FormClosed stores window and project
 * settings and releases the device reader. Developer menu items open diagnostic windows that are
 * created on first use and reused on later clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaliControl.CommandInfrastructure;
using DaliControl.Controls;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Devices;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Project;
using DaliControl.Core.Repository;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DaliControl.Forms.Debug;
using DaliControl.Forms.Main;
using DaliControl.HelpMessageBox;
using DaliControl.Properties;
using DaliControl.Resources.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using MainFormResources = DaliControl.Resources.Forms.MainForm;
using NewDeviceTool = DaliControl.Controls.PlanningView.Tools.NewDeviceTool;
using Identify = DaliControl.Core.Identify;

namespace DaliControl.Forms
{
    public partial class MainForm : XtraForm
    {
        /// <summary>
        /// Also used as the width of the command-list diagnostic window, which is placed flush with
        /// the right edge of the working area.
        /// </summary>
        private const int dockPanelTreeContainer_Width = 300;
        private const int dockPanelParametersContainer_Height = 480;

        private const int groupIndexSkins = 2;

        private readonly Log.Logger _log = new Log.Logger("MainForm");

        private DevExpressCommandEnvironment commandEnvironment;
        private PlanningViewControl planningViewControl;
        private StructureTreeControl structureTreeControl;
        private ParametersControl parametersControl2;
        private FunctionElementSelectorControl functionElementSelectorControl;
        private IdentifyControl _identyfyControl;

        /// <summary>
        /// Set when the form close event is fired. Used to avoid a second form closing.
        /// </summary>
        private bool closing = false;

        /// <summary>
        /// The current workflow step and the previous one both start at CreatePlan, so before any
        /// switch there is no distinct previous step.
        /// </summary>
        private WorkflowView workflowView = Forms.Main.WorkflowView.CreatePlan;
        private WorkflowView previousWorkflowView = Forms.Main.WorkflowView.CreatePlan;

        /// <summary>
        /// Diagnostic windows stay null until their menu item is first clicked, and are then kept
        /// for reuse.
        /// </summary>
        private DebugCommandListForm debugCommandListForm = null;
        private DebugSelectionsForm debugSelectionsForm = null;

        private ShowStructureTreeDebugForm showStructureTreeDebugForm = null;
        private ShowRepositoriesDebugForm showRepositoriesDebugForm = null;
        private Control contentControl = null;
        private readonly Stack<Control> contentControlStack = new Stack<Control>();

        /// <summary>
        /// Snapshots of the content area, one per command-manager marker. nextContentControlMemento
        /// is the index where the next snapshot goes. Entries at or after that index belong to
        /// undone steps and are discarded when a new marker is set. Both the list and the index are
        /// reset when the command manager is cleared.
        /// </summary>
        private readonly List<ContentControlMemento> contentControlMementos = new List<ContentControlMemento>();
        private int nextContentControlMemento = 0;

        /// <summary>
        /// lock-count for identify. identify is locked, when this lock-count is != 0. 
        /// </summary>
        private int identifyLockCount;

        /// <summary>
        /// the function, that is used for the whole application by the showing helpmessageboxes.
        /// </summary>
        private ShowHelpMessageBoxDelegate ShowHelpMessageBox;

        private int initialDockPanelTreeContainerWidth;
        private int initialpanelContainerBottomHeight;

        #region designer fields
        private Bar barStandard;
        private Bar barStatus;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DockManager dockManager;
        private DockPanel dockPanelParametersContainer;
        private ControlContainer dockPanelParameters_Container;
        private BarButtonItem barButtonItemFileNewProject;
        private BarButtonItem barButtonItemFileOpenProject;
        private BarButtonItem barButtonItemFileSaveProject;
        private BarButtonItem barButtonItemFileSaveProjectAs;
        private BarButtonItem barButtonItemFileExit;
        private BarButtonItem barButtonItemEditDelete;
        private BarButtonItem barButtonItemOptionsConfigureBusConnection;
        private BarButtonItem barButtonItemOptionsImage;
        private BarButtonItem barButtonItemHelpContents;
        private BarButtonItem barButtonItemHelpAbout;
        private BarStaticItem barStaticItemStatusModified;
        private OpenFileDialog openFileDialogProject;
        private SaveFileDialog saveFileDialogProject;
        private PanelControl panelControlContentContainer;
        private DevExpress.Utils.ImageCollection imageCollectionBarItems;
        private DevExpress.Utils.ImageCollection imageCollectionBrandingLogo;
        private BarButtonItem barButtonItemEditUndo;
        private BarButtonItem barButtonItemEditRedo;
        private BarButtonItem barButtonItemEditCut;
        private BarButtonItem barButtonItemEditCopy;
        private BarButtonItem barButtonItemEditPaste;
        private BarSubItem barSubItemFile;
        private BarSubItem barSubItemEdit;
        private BarSubItem barSubItemOptions;
        private BarButtonItem barButtonItemDebugSymbolBrowser;
        private BarSubItem barSubItemHelp;
        private Bar barDebug;
        private BarSubItem barSubItemWorkflow;
        private BarButtonItem barButtonItemWorkflowPlaceDevices;
        private BarButtonItem barButtonItemWorkflowSetFunctions;
        private DockPanel dockPanelTreeContainer;
        private ControlContainer controlContainer5;
        private BarButtonItem barButtonItemDebugShowUndoList;
        private Bar barWorkflow;
        private BarButtonItem barButtonItemShowSelections;
        private DockPanel dockPanelFunctionElementsSelector;
        private ControlContainer dockPanelFunctionElementsSelector_Container;
        private BarButtonItem barButtonItemShowStructureTrees;
        private BarButtonItem barButtonItemShowRepositories;
        private BarButtonItem barButtonItemChangeStates;
        private BarButtonItem barButtonItemWorkflowCreatePlan;
        private BarButtonItem barButtonItemWorkflowGrouping;
        private BarButtonItem barButtonItemWorkflowDownload;
        private BarButtonItem barButtonItemWorkflowVisualize;
        private BarButtonItem barButtonItemDumpProject;
        private BarButtonItem barButtonItemCreateTestProject;
        private BarSubItem barSubItemDevelop;
        private BarButtonItem barButtonItemDumpConnections;
        private BarButtonItem _btnDevelopSetupIPConnection;
        private BarButtonItem _btnDevelopSetIndividualAddresses;
        private BarButtonItem _btnDevelopScanDevices;
        private BarSubItem barSubItemCreateTestProjects;
        private BarButtonItem barButtonItemCreateTestProject1;
        private BarButtonItem barButtonItemCreateTestProject2;
        private BarButtonItem _barButtonDaliProfTestProject3;
        private DockPanel dockPanelIdentifyContainer;
        private ControlContainer dockPanel1_Container;
        private BarButtonItem barButtonItemWorkflowReadAndIdentify;
        private BarButtonItem barButtonItemLoadConfigFromDP;
        private BarButtonItem barButtonItemWriteConfigToDP;
        private BarButtonItem barButtonItemUploadFirmware;
        private BarButtonItem barButtonItemExportDeviceList;
        private BarButtonItem barButtonItemResourceStatus;
        private BarButtonItem barButtonItemOptionsLogout;
        private HelpProvider helpProvider;
        private BarButtonItem barButtonItemGenerateUnitTestSetupCode;
        private BarButtonItem barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest;
        private BarButtonItem barButtonItemOptionsLogin;
        private BarStaticItem barStaticItemCurrentUser;
        private DevExpress.Utils.ImageCollection imageCollectionUserLevelImages;
        private BarCheckItem barCheckItemDebugInvalidations;
        private BarButtonItem barButtonItemShowLoadedAssemblies;
        private BarButtonItem barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest;
        private BarSubItem barSubItemDebugToggles;
        private BarCheckItem barCheckItemDebugToggleIdentifyLock;
        private BarButtonItem barButtonItem1;
        private BarStaticItem barStaticItemIdentifyLocked;
        private DevExpress.Utils.ImageCollection imageCollectionIdentifyLockedStatus;
        private BarButtonItem barButtonItemOpenSolrodorInterfacesDebugForm1;
        private BarButtonItem barButtonItemOpenSolrodorInterfacesDebugForm2;
        private BarSubItem barSubItemSolrodorInterfacesDebugForm1;
        private BarSubItem barSubItemSolrodorInterfacesDebugForm2;
        private BarButtonItem barButtonItemCloseSolrodorInterfacesDebugForm1;
        private BarButtonItem barButtonItemCloseSolrodorInterfacesDebugForm2;
        internal BarManager barManager;
        internal Bar barMenu;
        private BarButtonItem _barButtonDumpRepositories;
        private BarButtonItem barButtonItem2;
        private BarButtonItem _barButtonItem_CreateDaliProfTestProject1;
        private BarButtonItem _barButtonItem_CreateDaliProfTestProject2;
        private BarButtonItem _barButtonItem_SetIDCreatorToDebug;
        private BarButtonItem _barButton_develop_StartCommandLogging;
        private BarButtonItem _barButton_develop_StopCommandLogging;
        private BarButtonItem _barButton_develop_RunCommandsFromFile;
        private BarCheckItem _barCheckItemDeviceSourceIsHardware;
        private BarCheckItem _barCheckItemShowInvisibleItems;
        private BarStaticItem _barStaticItemMultipleGroupsPerEvg;
        private BarButtonItem barButtonItem3;
        private BarButtonItem _barButtonIdentifyAndPlace;
        private BarButtonItem barButtonItem4;
        private DockPanel panelContainer2;
        private BarButtonItem _barButtonItemCreateVirtualDevicesForEveryDevice;
        private BarButtonItem barButtonItemDisplayFirmwareVersionOfDP;
        private BarStaticItem _barStaticItemProjectType;
        private BarButtonItem _barButtonItemCreateGroups;
        private BarButtonItem _barButtonItemChangeDefaultProjectType;
        private BarButtonItem _barButtonIdentifyAllDevices;
        private BarAndDockingController barAndDockingController;
        private BarButtonItem _barButtonItemSetLogLevel;
        private BarCheckItem _barCheckItemShowDeveloperToolTips;
        private BarButtonItem _barButtonItemReadInAndIdentifyLoop;
        #endregion designer fields


        #region constructor, formload, closing, etc.
        //constructor, formload, closing, etc.

        public MainForm()
        {
            // Designer controls must exist before anything here touches them, such as helpProvider
            // just below.
            InitializeComponent();
            helpProvider.HelpNamespace = Globals.HelpFile;
            
            // Assigned before Initialize runs, so instance already refers to this form throughout
            // Initialize and everything it calls.
            instance = this;

            Initialize();

            #region initial Debug, falls im Project ein Initialisierungsbereich mittels "#if(DEBUG)"/"#endif" definiert wurde
            Project.Instance.DebugRaiseLoaded();
            #endregion

            // The help-message-box delegate is null until this assignment, so nothing reached from
            // Initialize can show a help message box through it.
            ShowHelpMessageBox = ShowHelpMessageBoxFunc;
            //if empty, it will be sorted out by the CommandLogging class
            if (!string.IsNullOrEmpty(Program.CommandLoggingPathFraomCommandLine))
            {
                CommandLogging.Instance.StartCommandLogging(Program.CommandLoggingPathFraomCommandLine);
            }
        }

        #region static helperfunction to create MenuItems associated to WorkflowViews
        /// <summary>
        /// Shared click handler for the workflow menu items. Each item's Tag holds the WorkflowView
        /// it switches to, so a Tag of any other type fails the cast. After the switch, if the
        /// function tree's focused node is not a function node, the function node with the lowest
        /// SortText anywhere in that tree is selected. The focus-changed handler is then called
        /// directly, because the selection is made without raising the tree's own event.
        /// </summary>
        private void barButtonItemWorkflowGeneric_ItemClick(object sender, ItemClickEventArgs e)
        {
            WorkflowView = (WorkflowView)e.Item.Tag;

            // If a node is selected in the other tag panes, select the first member natching the current function in the function tag panel
            StructureTreeBaseControl structureTreeBaseControl = structureTreeControl.GetTreeControl(TreeType.Functions);
            if (!(structureTreeBaseControl.FocusedNode is FunctionStructureTreeNode))
            {
                List<BaseStructureTreeNode> nodes = new List<BaseStructureTreeNode>();
                GetAllNodesWhere(structureTreeBaseControl.RootNode, n => (n is FunctionStructureTreeNode), nodes);
                // FirstOrDefault yields null when no function node exists, and nothing is then
                // selected. OrderBy is stable, so on equal SortText the node met first in the walk
                // wins.
                FunctionStructureTreeNode node = nodes.Cast<FunctionStructureTreeNode>().OrderBy(n => n.SortText).FirstOrDefault();

                if (node != null)
                {
                    structureTreeBaseControl.SetSelectedNodeNoRaiseEvent(node, true);
                    structureTreeControl_StructureTreeFocusedNodeChanged(this,new StructureTreeFocusedNodeChanged(node, TreeType.Functions));
                }
            }
        }

        /// <summary>
        /// Depth-first, pre-order walk that appends every node matching pred to result, including
        /// the starting node. Parents therefore come before their children in result, and the
        /// recursion goes as deep as the tree.
        /// </summary>
        private void GetAllNodesWhere(BaseStructureTreeNode node, Predicate<BaseStructureTreeNode> pred, List<BaseStructureTreeNode> result)
        {
            if (pred(node))
            {
                result.Add(node);
            }
            foreach (var child in node.Children)
            {
                GetAllNodesWhere(child, pred, result);
            }
        }

        #endregion static helperfunction


        /// <summary>
        /// Opens the command-list diagnostic window on the first click. Later clicks refill its
        /// tree, show it again and bring it to the front. On creation it is placed in the top-right
        /// of the primary working area: with a working area 1920 wide it spans x 1620 to 1920 and
        /// is 600 high.
        /// </summary>
        private void barButtonItemDebugShowUndoList_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (debugCommandListForm == null)
            {
                debugCommandListForm = new DebugCommandListForm
                {
                    Bounds = new Rectangle(Screen.PrimaryScreen.WorkingArea.Right - dockPanelTreeContainer_Width,
                                           Screen.PrimaryScreen.WorkingArea.Top,
                                           dockPanelTreeContainer_Width, 600)
                };
                debugCommandListForm.Show();
            }
            else
            {
                debugCommandListForm.FillTree();
                debugCommandListForm.Show();
                debugCommandListForm.BringToFront();
            }
        }

        /// <summary>
        /// Same pattern for the selections window, placed just left of the command-list window.
        /// With a right edge of 1920 it spans x 1420 to 1620, 200 wide, so the two windows sit side
        /// by side.
        /// </summary>
        private void barButtonItemShowSelections_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (debugSelectionsForm == null)
            {
                debugSelectionsForm = new DebugSelectionsForm
                {
                    Bounds = new Rectangle(Screen.PrimaryScreen.WorkingArea.Right - 500,
                                           Screen.PrimaryScreen.WorkingArea.Top,
                                           200, 600)
                };
                debugSelectionsForm.Show();
            }
            else
            {
                debugSelectionsForm.FillTree();
                debugSelectionsForm.Show();
                debugSelectionsForm.BringToFront();
            }
        }

        /// <summary>
        /// Same pattern for the structure-tree window. It is refreshed with UpdateTrees on every
        /// click, the first included, and sits in the bottom-left corner at 500 by 420.
        /// </summary>
        private void barButtonItemShowStructureTrees_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (showStructureTreeDebugForm == null)
            {
                showStructureTreeDebugForm = new ShowStructureTreeDebugForm
                {
                    Bounds = new Rectangle(Screen.PrimaryScreen.WorkingArea.Left,
                                           Screen.PrimaryScreen.WorkingArea.Bottom - 420,
                                           500, 420)
                };
                showStructureTreeDebugForm.UpdateTrees();
                showStructureTreeDebugForm.Show();
            }
            else
            {
                showStructureTreeDebugForm.UpdateTrees();
                showStructureTreeDebugForm.Show();
                showStructureTreeDebugForm.BringToFront();
            }
        }

        /// <summary>
        /// The repository window is refreshed on every click and runs along the bottom to the right
        /// of the structure-tree window. It starts 500 pixels in from the left and fills the
        /// remaining width, so a working area 1920 wide gives x 500 and width 1420.
        /// </summary>
        private void barButtonItemShowRepositories_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (showRepositoriesDebugForm == null)
            {
                showRepositoriesDebugForm = new ShowRepositoriesDebugForm
                {
                    Bounds = new Rectangle(Screen.PrimaryScreen.WorkingArea.Left + 500,
                                           Screen.PrimaryScreen.WorkingArea.Bottom - 420,
                                           Screen.PrimaryScreen.WorkingArea.Right -
                                           Screen.PrimaryScreen.WorkingArea.Left - 500, 420)
                };
                showRepositoriesDebugForm.UpdateAll();
                showRepositoriesDebugForm.Show();
            }
            else
            {
                showRepositoriesDebugForm.UpdateAll();
                showRepositoriesDebugForm.Show();
                showRepositoriesDebugForm.BringToFront();
            }
        }

        /// <summary>
        /// Flips Error_General on the state of every virtual device, so a second click restores the
        /// flags. It then opens a modal color dialog once per light fixture in the repository, and
        /// with no fixtures no dialog appears.
        /// </summary>
        private void barButtonItemChangeStates_ItemClick(object sender, ItemClickEventArgs e)
        {
            var virtualDeviceRepository = RepositoryService.GetVirtualDeviceRepository();
            foreach (IVirtualDevice virtualDevice in virtualDeviceRepository)
            {
                var deviceState = virtualDevice.GetDeviceState();
                deviceState.Error_General = !deviceState.Error_General;
            }

            var lightFixtureRepository = RepositoryService.GetLightFixtureRepository();
            foreach (ILightFixture lightFixture in lightFixtureRepository)
            {
                using (ColorEditForm form = new ColorEditForm())
                {
                    form.ShowDialog();
                }
            }
        }

        private void barButtonItemShowLoadedAssemblies_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FormShowLoadedAssemblies form = new FormShowLoadedAssemblies())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Runs each time the Options menu opens, so its items show the current state rather than
        /// the state at startup. The background-image command gets the current floor before the
        /// bindings update, so the update sees that floor.
        /// </summary>
        private void barSubItemOptions_Popup(object sender, EventArgs e)
        {
            SetBackgroundImageCommand setBackgroundImageCommand = CommandBindingsManager.Instance.GetCommandByType<SetBackgroundImageCommand>();
            setBackgroundImageCommand.Floor = planningViewControl.CurrentFloor;
            CommandBindingsManager.Instance.Update();
            _barCheckItemDeviceSourceIsHardware.Checked = Settings.Default.DeviceSourceIsHardware;
            _barCheckItemShowInvisibleItems.Checked = CoreGlobals.ShowInvisibleItems;
            _barCheckItemShowDeveloperToolTips.Checked = Globals.ShowDeveloperToolTips;
            _barButtonItemChangeDefaultProjectType.Caption = string.Format("ChangeDefaultProjectType ({0})", Core.Util.Info.DefaultProjectType);

            // Login and Logout are shown when Ctrl is held at the moment the menu opens, or when
            // the resource string is exactly "true". The string comparison is ordinal and
            // case-sensitive, so a value of "True" hides them.
            if ((ModifierKeys & Keys.Control) == Keys.Control ||
                MainFormResources.LoginItemVisible == "true")
            {
                barButtonItemOptionsLogin.Visibility = BarItemVisibility.Always;
                barButtonItemOptionsLogout.Visibility = BarItemVisibility.Always;
            }
            else
            {
                barButtonItemOptionsLogin.Visibility = BarItemVisibility.Never;
                barButtonItemOptionsLogout.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Static handler shared by the skin menu items. Each item's Tag carries the skin name, and
        /// a Tag that is not a string becomes null through the as cast.
        /// </summary>
        private static void barButtonItemOptionsSkinsGeneric_ItemClick(object sender, ItemClickEventArgs e)
        {
            UserLookAndFeel.Default.SkinName = e.Item.Tag as string;
        }

        private void barButtonItemDebugSymbolBrowser_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (DebugSymbolBrowser debugSymbolBrowser = new DebugSymbolBrowser())
            {
                debugSymbolBrowser.ShowDialog();
            }
        }



        #region commandManager_

        /// <summary>
        /// A general status change refreshes both the status bar and the caption, while a filename
        /// change refreshes only the caption.
        /// </summary>
        private void Project_GenericStatusChanged(object sender, EventArgs e)
        {
            _log.LogByLine(TraceLevel.Info, "DaliControl\\Forms\\MainForm.cs", 383u, "Generic project status was changed");
            UpdateStatusBar();
            UpdateCaption();
        }

        private void Project_ModifiedChanged(object sender, EventArgs e)
        {
            _log.LogByLine(TraceLevel.Info, "DaliControl\\Forms\\MainForm.cs", 390u, "Project modification status was changed");
            UpdateStatusBar();
            UpdateCaption();
        }

        private void Project_FilenameChanged(object sender, EventArgs e)
        {
            _log.LogByLine(TraceLevel.Info, "DaliControl\\Forms\\MainForm.cs", 397u, "Project filename was changed");
            UpdateCaption();
        }

        // Project was loaded or new project was created.
        private void Project_LoadedOrCleared(object sender, EventArgs e)
        {
            // Cleared before the trees are rebuilt, so no tree-type lock from before the load or
            // reset carries over.
            structureTreeControl.ForceUnlockTreeType();

            IRepository<IBuilding> buildingRepository = RepositoryService.GetBuildingRepository();

            planningViewControl.ResetDefaultColorsAndLineWidthsToFactorySettings();
            // Indexes the first building directly, so the building repository must hold at least
            // one building here. The first floor becomes current, or null when that building has
            // no floors.
            planningViewControl.CurrentBuilding = buildingRepository[0];
            planningViewControl.CurrentFloor = buildingRepository[0].GetFloors().FirstOrDefault();
            structureTreeControl.UpdateTrees();
            planningViewControl.UpdateAll();
            // Detaches any device stub from the new-device tool, so no stub from before the load
            // stays attached to it.
            NewDeviceTool.NewDeviceTool.Instance.VirtualDeviceStub = null;

            Identify.IdentificationService.InitAllDeviceLists();

            // Every load or reset returns to the CreatePlan step before the rest of the interface
            // is refreshed.
            WorkflowView = Forms.Main.WorkflowView.CreatePlan;
            UpdateEverything();
        }

        /// <summary>
        /// Implementation behind the ShowHelpMessageBox delegate. It shows a modal help message box
        /// owned by this form and returns its DialogResult.
        /// </summary>
        DialogResult ShowHelpMessageBoxFunc(string caption, string message, string helpId, HelpMessageBoxForm.MessageBoxType type, bool bShowCancel)
        {
            using (HelpMessageBoxForm helpMessageBoxForm = new HelpMessageBoxForm( caption,  message,  helpId,  type,  bShowCancel))
            {
                return helpMessageBoxForm.ShowDialog(this);
            }
        }

        #endregion commandManager_


        #region FormClosing, FormClosed
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //when closing was called programmatically, return. 
            if(closing)
            {
                return;
            }
            // Set before any further work, so a Close reached while the close command runs returns
            // early instead of starting a second close, for example through commandManager_DoExit.
            closing = true;

            //cancel closing the form, when the identify function is locked.
            if(IsIdentifyLocked)
            {
                XtraMessageBox.Show(
                    /* Details   */ MainFormResources.CannotCloseBecauseIdentifyLocked_Text,
                    /* Caption   */ MainFormResources.CannotCloseBecauseIdentifyLocked_Caption,
                    /* Buttons   */ MessageBoxButtons.OK,
                    /* MessageBoxIcon */ MessageBoxIcon.Error);
                e.Cancel = true;
                // The flag is reset after cancelling so a later close attempt runs the full check
                // again. Without the reset, every later FormClosing would return at once and let
                // the form close unchecked.
                closing = false;
                return;
            }


            // Closing goes through the command manager. When Add returns false, the close is
            // cancelled and the flag reset, the same as for the identify lock.
            ICommand closeCommand = new CloseCommand();
            if (!CommandManager.Instance.Add(closeCommand))
            {
                e.Cancel = true;
                closing = false;
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stored so MainForm_Load can reopen this project on the next start, provided the file
            // still exists then.
            Settings.Default.LastLoadedProject = Project.Instance.Filename;

            commandEnvironment.SaveState();

            // The window state is stored as 0 for normal, 1 for maximized and 2 for minimized. For
            // maximized and minimized windows the form is set back to Normal before Size and
            // Location are read, so the saved values are the restored bounds.
            switch (WindowState)
            {
                case FormWindowState.Normal:
                    Settings.Default.MainFormState = 0;
                    break;
                case FormWindowState.Maximized:
                    Settings.Default.MainFormState = 1;
                    WindowState = FormWindowState.Normal;
                    break;
                case FormWindowState.Minimized:
                    Settings.Default.MainFormState = 2;
                    WindowState = FormWindowState.Normal;
                    break;
            }
            Settings.Default.MainFormSize = Size;
            Settings.Default.MainFormLocation = Location;
            Settings.Default.TraceLevel = Log.Logger.TraceLevelToLog;
            // All settings are written in one Save. After that the device reader is disposed and
            // the temporary image directory, if present, is deleted with its contents.
            Settings.Default.Save();
            DeviceReader.Instance.Dispose();

            if (Directory.Exists(Core.Util.Info.ImageTempPath))
            {
                Directory.Delete(Core.Util.Info.ImageTempPath, true);
            }
        }
        #endregion


        private void MainForm_Shown(object sender, EventArgs e)
        {
            structureTreeControl.CurrentTreeType = TreeType.Rooms;

            // Initialize dock-pane visibility
            WorkflowViewDefinition workflowViewDefinition = WorkflowViewDefinitions.Instance.Get(workflowView);
            // When no definition exists for the current workflow step, the dock panels keep the
            // visibility set in the designer.
            if (workflowViewDefinition != null)
            {
                SetDockPanelVisibilities(workflowViewDefinition);
            }

            // Init global controller device
            Identify.IdentificationService.SetControllerDevice(DeviceReader.Instance.GetPrimaryDevice());
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            InitWorkflowView();

            SplashForm.ProgressCurrent = 14;

            //Opening a project file or start with a new one.
            string filename = Settings.Default.LastLoadedProject;
            // A file name given on the command line takes precedence over the last loaded project,
            // and only the first such name is used.
            if (Globals.CommandLineOptionParser.Filenames.Count > 0)
                filename = Globals.CommandLineOptionParser.Filenames[0];
            // An empty or nonexistent file name leaves no project opened. Otherwise the file is
            // opened as a command through the command manager, not loaded directly.
            if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
            {
                SplashForm.Description = MainFormResources.Startup_LoadingProject;
                OpenFileCommand openFileCommand = new OpenFileCommand
                {
                    Filename = filename
                };
                CommandManager.Instance.Add(openFileCommand);
            }
            // The splash is hidden whether or not a project was opened, and the form is then
            // activated to come to the foreground.
            SplashForm.HideSplash();

            Activate();

            //register the application start to the message box
            //needed., when this MainForm is started via Start.exe
            HelpMessageBoxWrapper.Init(this);
        }

        /// <summary>
        /// Escape cancels placement only while the new-device tool is the active planning tool. Any
        /// other key or tool leaves the event unhandled for other handlers.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (this.PlanningView.CurrentTool == NewDeviceTool.NewDeviceTool.Instance)
                {
                    ((NewDeviceTool.NewDeviceTool)this.PlanningView.CurrentTool).CancelTool();
                    e.Handled = true;
                }
            }
        }
        #endregion


        #region context menu and toolbar


        private void commandManager_DoExit(object sender, EventArgs e)
        {
            // Skips Close while a close is already in progress, such as when this event is raised
            // while FormClosing is still running the close command.
            if (closing)
                return;

            Close();
        }

        private void commandManager_Cleared(object sender, EventArgs e)
        {
            // Clearing the command history drops all content-control snapshots, since none of the
            // markers they belonged to remain.
            contentControlMementos.Clear();
            nextContentControlMemento = 0;

            UpdateMenu();
        }

        private void commandManager_Added(object sender, EventArgs e)
        {
            UpdateMenu();
        }

        private void commandManager_MarkerSet(object sender, EventArgs e)
        {
            // A new marker first discards the snapshots past the current position, which belong to
            // undone steps, then appends a snapshot for this marker. For example, with five
            // snapshots and nextContentControlMemento at 3 after two undos, indices 3 and 4 are
            // removed and one is added, so both the count and the index end at 4.
            if (contentControlMementos.Count - nextContentControlMemento > 0)
            {
                contentControlMementos.RemoveRange(nextContentControlMemento, contentControlMementos.Count - nextContentControlMemento);
            }
            contentControlMementos.Add(CreateContentControlMemento());
            nextContentControlMemento++;

            UpdateMenu();
            // The trees are rebuilt before the parameters panel is refreshed, so the focused node
            // passed to it comes from the updated tree of the current type.
            structureTreeControl.UpdateTrees();
            UpdateParametersControl(structureTreeControl.GetTreeControl(structureTreeControl.CurrentTreeType).FocusedNode);
        }

        /// <summary>
        /// Before an undo runs, both the undo and the redo command are locked and the bindings are
        /// updated, so the bindings pick up the lock before the undo starts.
        /// </summary>
        private static void commandManager_BeforeUndo(object sender, EventArgs e)
        {
            CommandBindingsManager.Instance.GetCommandByType<UndoCommand>().BeginLock();
            CommandBindingsManager.Instance.GetCommandByType<RedoCommand>().BeginLock();
            CommandBindingsManager.Instance.Update();
        }
        #endregion context menu and toolbar
    }
}
