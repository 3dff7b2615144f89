namespace DaliControl.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;



    using DevExpress.XtraEditors;

    public partial class MainForm : XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Methods

        //-------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barStandard = new DevExpress.XtraBars.Bar();
            this.barButtonItemFileNewProject = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFileOpenProject = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFileSaveProject = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEditUndo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEditRedo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEditCut = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEditCopy = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEditPaste = new DevExpress.XtraBars.BarButtonItem();
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubItemFile = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemFileSaveProjectAs = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoadConfigFromDP = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWriteConfigToDP = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDisplayFirmwareVersionOfDP = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUploadFirmware = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportDeviceList = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemResourceStatus = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFileExit = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemEdit = new DevExpress.XtraBars.BarSubItem();
            this.barSubItemOptions = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemOptionsConfigureBusConnection = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOptionsImage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOptionsLogin = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOptionsLogout = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemSolrodorInterfacesDebugForm1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemOpenSolrodorInterfacesDebugForm1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCloseSolrodorInterfacesDebugForm1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemSolrodorInterfacesDebugForm2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemOpenSolrodorInterfacesDebugForm2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCloseSolrodorInterfacesDebugForm2 = new DevExpress.XtraBars.BarButtonItem();
            this._barButtonItemSetLogLevel = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemWorkflow = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemWorkflowCreatePlan = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWorkflowPlaceDevices = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWorkflowGrouping = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWorkflowSetFunctions = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWorkflowReadAndIdentify = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWorkflowDownload = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWorkflowVisualize = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemHelpContents = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemDevelop = new DevExpress.XtraBars.BarSubItem();
            this._barButtonDumpRepositories = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDumpConnections = new DevExpress.XtraBars.BarButtonItem();
            this._btnDevelopSetupIPConnection = new DevExpress.XtraBars.BarButtonItem();
            this._btnDevelopSetIndividualAddresses = new DevExpress.XtraBars.BarButtonItem();
            this._btnDevelopScanDevices = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemCreateTestProjects = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCreateTestProject1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCreateTestProject2 = new DevExpress.XtraBars.BarButtonItem();
            this._barButtonItem_CreateDaliProfTestProject1 = new DevExpress.XtraBars.BarButtonItem();
            this._barButtonItem_CreateDaliProfTestProject2 = new DevExpress.XtraBars.BarButtonItem();
            this._barButtonDaliProfTestProject3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemChangeStates = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this._barButtonItem_SetIDCreatorToDebug = new DevExpress.XtraBars.BarButtonItem();
            this._barButton_develop_StartCommandLogging = new DevExpress.XtraBars.BarButtonItem();
            this._barButton_develop_StopCommandLogging = new DevExpress.XtraBars.BarButtonItem();
            this._barButton_develop_RunCommandsFromFile = new DevExpress.XtraBars.BarButtonItem();
            this._barCheckItemDeviceSourceIsHardware = new DevExpress.XtraBars.BarCheckItem();
            this._barCheckItemShowInvisibleItems = new DevExpress.XtraBars.BarCheckItem();
            this._barButtonIdentifyAndPlace = new DevExpress.XtraBars.BarButtonItem();
            this._barButtonIdentifyAllDevices = new DevExpress.XtraBars.BarButtonItem();
            this._barButtonItemCreateVirtualDevicesForEveryDevice = new DevExpress.XtraBars.BarButtonItem();
            this._barButtonItemCreateGroups = new DevExpress.XtraBars.BarButtonItem();
            this._barButtonItemChangeDefaultProjectType = new DevExpress.XtraBars.BarButtonItem();
            this._barCheckItemShowDeveloperToolTips = new DevExpress.XtraBars.BarCheckItem();
            this._barButtonItemReadInAndIdentifyLoop = new DevExpress.XtraBars.BarButtonItem();
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.barStaticItemStatusModified = new DevExpress.XtraBars.BarStaticItem();
            this._barStaticItemMultipleGroupsPerEvg = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemCurrentUser = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemIdentifyLocked = new DevExpress.XtraBars.BarStaticItem();
            this._barStaticItemProjectType = new DevExpress.XtraBars.BarStaticItem();
            this.barDebug = new DevExpress.XtraBars.Bar();
            this.barSubItemDebugToggles = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItemDebugInvalidations = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemDebugToggleIdentifyLock = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItemDebugSymbolBrowser = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDebugShowUndoList = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowSelections = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowStructureTrees = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowRepositories = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowLoadedAssemblies = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGenerateUnitTestSetupCode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDumpProject = new DevExpress.XtraBars.BarButtonItem();
            this.barWorkflow = new DevExpress.XtraBars.Bar();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.imageCollectionBarItems = new DevExpress.Utils.ImageCollection(this.components);
            this.dockPanelTreeContainer = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer5 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panelContainer2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelIdentifyContainer = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanelParametersContainer = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelParameters_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanelFunctionElementsSelector = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelFunctionElementsSelector_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.barButtonItemEditDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCreateTestProject = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.openFileDialogProject = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogProject = new System.Windows.Forms.SaveFileDialog();
            this.panelControlContentContainer = new DevExpress.XtraEditors.PanelControl();
            this.imageCollectionBrandingLogo = new DevExpress.Utils.ImageCollection(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.imageCollectionUserLevelImages = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollectionIdentifyLockedStatus = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBarItems)).BeginInit();
            this.dockPanelTreeContainer.SuspendLayout();
            this.panelContainer2.SuspendLayout();
            this.dockPanelIdentifyContainer.SuspendLayout();
            this.dockPanelParametersContainer.SuspendLayout();
            this.dockPanelFunctionElementsSelector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContentContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBrandingLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionUserLevelImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionIdentifyLockedStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barStandard,
            this.barMenu,
            this.barStatus,
            this.barDebug,
            this.barWorkflow});
            this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories3"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories4"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories5"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories6"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories7")))});
            this.barManager.CloseButtonAffectAllTabs = false;
            this.barManager.Controller = this.barAndDockingController;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockManager = this.dockManager;
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollectionBarItems;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemFileNewProject,
            this.barButtonItemFileOpenProject,
            this.barButtonItemFileSaveProject,
            this.barButtonItemFileSaveProjectAs,
            this.barButtonItemFileExit,
            this.barButtonItemEditDelete,
            this.barButtonItemOptionsConfigureBusConnection,
            this.barButtonItemOptionsImage,
            this.barButtonItemHelpContents,
            this.barButtonItemHelpAbout,
            this.barStaticItemStatusModified,
            this.barButtonItemDebugSymbolBrowser,
            this.barButtonItemEditUndo,
            this.barButtonItemEditRedo,
            this.barButtonItemEditCut,
            this.barButtonItemEditCopy,
            this.barButtonItemEditPaste,
            this.barSubItemFile,
            this.barSubItemEdit,
            this.barSubItemOptions,
            this.barSubItemHelp,
            this.barButtonItemWorkflowPlaceDevices,
            this.barButtonItemWorkflowSetFunctions,
            this.barSubItemWorkflow,
            this.barButtonItemDebugShowUndoList,
            this.barButtonItemShowSelections,
            this.barButtonItemShowStructureTrees,
            this.barButtonItemShowRepositories,
            this.barButtonItemChangeStates,
            this.barButtonItemWorkflowCreatePlan,
            this.barButtonItemWorkflowGrouping,
            this.barButtonItemWorkflowDownload,
            this.barButtonItemWorkflowVisualize,
            this.barButtonItemDumpProject,
            this.barButtonItemCreateTestProject,
            this.barSubItemDevelop,
            this.barButtonItemDumpConnections,
            this._btnDevelopSetupIPConnection,
            this._btnDevelopSetIndividualAddresses,
            this._btnDevelopScanDevices,
            this.barSubItemCreateTestProjects,
            this.barButtonItemCreateTestProject1,
            this.barButtonItemCreateTestProject2,
            this._barButtonDaliProfTestProject3,
            this.barButtonItemWorkflowReadAndIdentify,
            this.barButtonItemLoadConfigFromDP,
            this.barButtonItemWriteConfigToDP,
            this.barButtonItemUploadFirmware,
            this.barButtonItemExportDeviceList,
            this.barButtonItemResourceStatus,
            this.barButtonItemOptionsLogout,
            this.barButtonItemGenerateUnitTestSetupCode,
            this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest,
            this.barButtonItemOptionsLogin,
            this.barStaticItemCurrentUser,
            this.barCheckItemDebugInvalidations,
            this.barButtonItemShowLoadedAssemblies,
            this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest,
            this.barSubItemDebugToggles,
            this.barButtonItem1,
            this.barCheckItemDebugToggleIdentifyLock,
            this.barStaticItemIdentifyLocked,
            this.barButtonItemOpenSolrodorInterfacesDebugForm1,
            this.barButtonItemOpenSolrodorInterfacesDebugForm2,
            this.barSubItemSolrodorInterfacesDebugForm1,
            this.barSubItemSolrodorInterfacesDebugForm2,
            this.barButtonItemCloseSolrodorInterfacesDebugForm2,
            this.barButtonItemCloseSolrodorInterfacesDebugForm1,
            this._barButtonDumpRepositories,
            this.barButtonItem2,
            this._barButtonItem_CreateDaliProfTestProject1,
            this._barButtonItem_CreateDaliProfTestProject2,
            this._barButtonItem_SetIDCreatorToDebug,
            this._barButton_develop_StartCommandLogging,
            this._barButton_develop_StopCommandLogging,
            this._barButton_develop_RunCommandsFromFile,
            this._barCheckItemDeviceSourceIsHardware,
            this._barCheckItemShowInvisibleItems,
            this._barStaticItemMultipleGroupsPerEvg,
            this.barButtonItem3,
            this.barButtonItem4,
            this._barButtonIdentifyAndPlace,
            this._barButtonItemCreateVirtualDevicesForEveryDevice,
            this.barButtonItemDisplayFirmwareVersionOfDP,
            this._barStaticItemProjectType,
            this._barButtonItemCreateGroups,
            this._barButtonItemChangeDefaultProjectType,
            this._barButtonIdentifyAllDevices,
            this._barButtonItemSetLogLevel,
            this._barCheckItemShowDeveloperToolTips,
            this._barButtonItemReadInAndIdentifyLoop});
            this.barManager.LayoutVersion = "1";
            this.barManager.MainMenu = this.barMenu;
            this.barManager.MaxItemId = 150;
            this.barManager.ShowFullMenus = true;
            this.barManager.StatusBar = this.barStatus;
            // 
            // barStandard
            // 
            this.barStandard.BarName = "Standard";
            this.barStandard.DockCol = 0;
            this.barStandard.DockRow = 1;
            this.barStandard.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barStandard.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFileNewProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFileOpenProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFileSaveProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditUndo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditRedo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditPaste)});
            this.barStandard.OptionsBar.AllowQuickCustomization = false;
            this.barStandard.OptionsBar.DisableClose = true;
            this.barStandard.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.barStandard, "barStandard");
            // 
            // barButtonItemFileNewProject
            // 
            resources.ApplyResources(this.barButtonItemFileNewProject, "barButtonItemFileNewProject");
            this.barButtonItemFileNewProject.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemFileNewProject.Id = 1;
            this.barButtonItemFileNewProject.ImageIndex = 0;
            this.barButtonItemFileNewProject.Name = "barButtonItemFileNewProject";
            // 
            // barButtonItemFileOpenProject
            // 
            resources.ApplyResources(this.barButtonItemFileOpenProject, "barButtonItemFileOpenProject");
            this.barButtonItemFileOpenProject.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemFileOpenProject.Id = 2;
            this.barButtonItemFileOpenProject.ImageIndex = 1;
            this.barButtonItemFileOpenProject.Name = "barButtonItemFileOpenProject";
            // 
            // barButtonItemFileSaveProject
            // 
            resources.ApplyResources(this.barButtonItemFileSaveProject, "barButtonItemFileSaveProject");
            this.barButtonItemFileSaveProject.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemFileSaveProject.Id = 3;
            this.barButtonItemFileSaveProject.ImageIndex = 2;
            this.barButtonItemFileSaveProject.Name = "barButtonItemFileSaveProject";
            // 
            // barButtonItemEditUndo
            // 
            resources.ApplyResources(this.barButtonItemEditUndo, "barButtonItemEditUndo");
            this.barButtonItemEditUndo.CategoryGuid = new System.Guid("7087eaaf-0551-4e37-8a31-d69eb55f6fb1");
            this.barButtonItemEditUndo.Id = 49;
            this.barButtonItemEditUndo.ImageIndex = 8;
            this.barButtonItemEditUndo.Name = "barButtonItemEditUndo";
            // 
            // barButtonItemEditRedo
            // 
            resources.ApplyResources(this.barButtonItemEditRedo, "barButtonItemEditRedo");
            this.barButtonItemEditRedo.CategoryGuid = new System.Guid("7087eaaf-0551-4e37-8a31-d69eb55f6fb1");
            this.barButtonItemEditRedo.Id = 50;
            this.barButtonItemEditRedo.ImageIndex = 9;
            this.barButtonItemEditRedo.Name = "barButtonItemEditRedo";
            // 
            // barButtonItemEditCut
            // 
            resources.ApplyResources(this.barButtonItemEditCut, "barButtonItemEditCut");
            this.barButtonItemEditCut.CategoryGuid = new System.Guid("7087eaaf-0551-4e37-8a31-d69eb55f6fb1");
            this.barButtonItemEditCut.Id = 51;
            this.barButtonItemEditCut.ImageIndex = 10;
            this.barButtonItemEditCut.Name = "barButtonItemEditCut";
            this.barButtonItemEditCut.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemEditCopy
            // 
            resources.ApplyResources(this.barButtonItemEditCopy, "barButtonItemEditCopy");
            this.barButtonItemEditCopy.CategoryGuid = new System.Guid("7087eaaf-0551-4e37-8a31-d69eb55f6fb1");
            this.barButtonItemEditCopy.Id = 52;
            this.barButtonItemEditCopy.ImageIndex = 11;
            this.barButtonItemEditCopy.Name = "barButtonItemEditCopy";
            this.barButtonItemEditCopy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemEditPaste
            // 
            resources.ApplyResources(this.barButtonItemEditPaste, "barButtonItemEditPaste");
            this.barButtonItemEditPaste.CategoryGuid = new System.Guid("7087eaaf-0551-4e37-8a31-d69eb55f6fb1");
            this.barButtonItemEditPaste.Id = 53;
            this.barButtonItemEditPaste.ImageIndex = 12;
            this.barButtonItemEditPaste.Name = "barButtonItemEditPaste";
            this.barButtonItemEditPaste.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Menü";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemWorkflow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDevelop)});
            this.barMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMenu.OptionsBar.DisableClose = true;
            this.barMenu.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.barMenu, "barMenu");
            // 
            // barSubItemFile
            // 
            resources.ApplyResources(this.barSubItemFile, "barSubItemFile");
            this.barSubItemFile.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barSubItemFile.Id = 54;
            this.barSubItemFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFileNewProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFileOpenProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFileSaveProject, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFileSaveProjectAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLoadConfigFromDP, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWriteConfigToDP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDisplayFirmwareVersionOfDP, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUploadFirmware),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportDeviceList, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemResourceStatus, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFileExit, true)});
            this.barSubItemFile.Name = "barSubItemFile";
            // 
            // barButtonItemFileSaveProjectAs
            // 
            resources.ApplyResources(this.barButtonItemFileSaveProjectAs, "barButtonItemFileSaveProjectAs");
            this.barButtonItemFileSaveProjectAs.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemFileSaveProjectAs.Id = 4;
            this.barButtonItemFileSaveProjectAs.Name = "barButtonItemFileSaveProjectAs";
            // 
            // barButtonItemLoadConfigFromDP
            // 
            resources.ApplyResources(this.barButtonItemLoadConfigFromDP, "barButtonItemLoadConfigFromDP");
            this.barButtonItemLoadConfigFromDP.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemLoadConfigFromDP.Enabled = false;
            this.barButtonItemLoadConfigFromDP.Id = 95;
            this.barButtonItemLoadConfigFromDP.ImageIndex = 20;
            this.barButtonItemLoadConfigFromDP.Name = "barButtonItemLoadConfigFromDP";
            this.barButtonItemLoadConfigFromDP.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemWriteConfigToDP
            // 
            resources.ApplyResources(this.barButtonItemWriteConfigToDP, "barButtonItemWriteConfigToDP");
            this.barButtonItemWriteConfigToDP.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemWriteConfigToDP.Id = 96;
            this.barButtonItemWriteConfigToDP.ImageIndex = 21;
            this.barButtonItemWriteConfigToDP.Name = "barButtonItemWriteConfigToDP";
            this.barButtonItemWriteConfigToDP.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemDisplayFirmwareVersionOfDP
            // 
            resources.ApplyResources(this.barButtonItemDisplayFirmwareVersionOfDP, "barButtonItemDisplayFirmwareVersionOfDP");
            this.barButtonItemDisplayFirmwareVersionOfDP.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemDisplayFirmwareVersionOfDP.Id = 142;
            this.barButtonItemDisplayFirmwareVersionOfDP.Name = "barButtonItemDisplayFirmwareVersionOfDP";
            // 
            // barButtonItemUploadFirmware
            // 
            resources.ApplyResources(this.barButtonItemUploadFirmware, "barButtonItemUploadFirmware");
            this.barButtonItemUploadFirmware.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemUploadFirmware.Id = 97;
            this.barButtonItemUploadFirmware.Name = "barButtonItemUploadFirmware";
            this.barButtonItemUploadFirmware.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemExportDeviceList
            // 
            resources.ApplyResources(this.barButtonItemExportDeviceList, "barButtonItemExportDeviceList");
            this.barButtonItemExportDeviceList.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemExportDeviceList.Id = 98;
            this.barButtonItemExportDeviceList.Name = "barButtonItemExportDeviceList";
            // 
            // barButtonItemResourceStatus
            // 
            resources.ApplyResources(this.barButtonItemResourceStatus, "barButtonItemResourceStatus");
            this.barButtonItemResourceStatus.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemResourceStatus.Id = 99;
            this.barButtonItemResourceStatus.Name = "barButtonItemResourceStatus";
            this.barButtonItemResourceStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemFileExit
            // 
            resources.ApplyResources(this.barButtonItemFileExit, "barButtonItemFileExit");
            this.barButtonItemFileExit.CategoryGuid = new System.Guid("529946d4-5f1f-4d4b-9046-40aafca50d7d");
            this.barButtonItemFileExit.Id = 9;
            this.barButtonItemFileExit.Name = "barButtonItemFileExit";
            // 
            // barSubItemEdit
            // 
            resources.ApplyResources(this.barSubItemEdit, "barSubItemEdit");
            this.barSubItemEdit.CategoryGuid = new System.Guid("7087eaaf-0551-4e37-8a31-d69eb55f6fb1");
            this.barSubItemEdit.Id = 55;
            this.barSubItemEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditUndo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditRedo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditPaste)});
            this.barSubItemEdit.Name = "barSubItemEdit";
            // 
            // barSubItemOptions
            // 
            resources.ApplyResources(this.barSubItemOptions, "barSubItemOptions");
            this.barSubItemOptions.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this.barSubItemOptions.Id = 56;
            this.barSubItemOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOptionsConfigureBusConnection),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOptionsImage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOptionsLogin, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOptionsLogout),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemSolrodorInterfacesDebugForm1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemSolrodorInterfacesDebugForm2),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonItemSetLogLevel)});
            this.barSubItemOptions.Name = "barSubItemOptions";
            this.barSubItemOptions.Popup += new System.EventHandler(this.barSubItemOptions_Popup);
            // 
            // barButtonItemOptionsConfigureBusConnection
            // 
            resources.ApplyResources(this.barButtonItemOptionsConfigureBusConnection, "barButtonItemOptionsConfigureBusConnection");
            this.barButtonItemOptionsConfigureBusConnection.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this.barButtonItemOptionsConfigureBusConnection.Id = 18;
            this.barButtonItemOptionsConfigureBusConnection.ImageIndex = 19;
            this.barButtonItemOptionsConfigureBusConnection.Name = "barButtonItemOptionsConfigureBusConnection";
            // 
            // barButtonItemOptionsImage
            // 
            resources.ApplyResources(this.barButtonItemOptionsImage, "barButtonItemOptionsImage");
            this.barButtonItemOptionsImage.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this.barButtonItemOptionsImage.Id = 19;
            this.barButtonItemOptionsImage.ImageIndex = 24;
            this.barButtonItemOptionsImage.Name = "barButtonItemOptionsImage";
            // 
            // barButtonItemOptionsLogin
            // 
            resources.ApplyResources(this.barButtonItemOptionsLogin, "barButtonItemOptionsLogin");
            this.barButtonItemOptionsLogin.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this.barButtonItemOptionsLogin.Id = 109;
            this.barButtonItemOptionsLogin.Name = "barButtonItemOptionsLogin";
            this.barButtonItemOptionsLogin.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemOptionsLogout
            // 
            resources.ApplyResources(this.barButtonItemOptionsLogout, "barButtonItemOptionsLogout");
            this.barButtonItemOptionsLogout.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this.barButtonItemOptionsLogout.Id = 103;
            this.barButtonItemOptionsLogout.Name = "barButtonItemOptionsLogout";
            this.barButtonItemOptionsLogout.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barSubItemSolrodorInterfacesDebugForm1
            // 
            resources.ApplyResources(this.barSubItemSolrodorInterfacesDebugForm1, "barSubItemSolrodorInterfacesDebugForm1");
            this.barSubItemSolrodorInterfacesDebugForm1.Id = 120;
            this.barSubItemSolrodorInterfacesDebugForm1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOpenSolrodorInterfacesDebugForm1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCloseSolrodorInterfacesDebugForm1)});
            this.barSubItemSolrodorInterfacesDebugForm1.Name = "barSubItemSolrodorInterfacesDebugForm1";
            // 
            // barButtonItemOpenSolrodorInterfacesDebugForm1
            // 
            resources.ApplyResources(this.barButtonItemOpenSolrodorInterfacesDebugForm1, "barButtonItemOpenSolrodorInterfacesDebugForm1");
            this.barButtonItemOpenSolrodorInterfacesDebugForm1.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this.barButtonItemOpenSolrodorInterfacesDebugForm1.Id = 118;
            this.barButtonItemOpenSolrodorInterfacesDebugForm1.Name = "barButtonItemOpenSolrodorInterfacesDebugForm1";
            // 
            // barButtonItemCloseSolrodorInterfacesDebugForm1
            // 
            resources.ApplyResources(this.barButtonItemCloseSolrodorInterfacesDebugForm1, "barButtonItemCloseSolrodorInterfacesDebugForm1");
            this.barButtonItemCloseSolrodorInterfacesDebugForm1.Id = 124;
            this.barButtonItemCloseSolrodorInterfacesDebugForm1.Name = "barButtonItemCloseSolrodorInterfacesDebugForm1";
            // 
            // barSubItemSolrodorInterfacesDebugForm2
            // 
            resources.ApplyResources(this.barSubItemSolrodorInterfacesDebugForm2, "barSubItemSolrodorInterfacesDebugForm2");
            this.barSubItemSolrodorInterfacesDebugForm2.Id = 121;
            this.barSubItemSolrodorInterfacesDebugForm2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOpenSolrodorInterfacesDebugForm2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCloseSolrodorInterfacesDebugForm2)});
            this.barSubItemSolrodorInterfacesDebugForm2.Name = "barSubItemSolrodorInterfacesDebugForm2";
            // 
            // barButtonItemOpenSolrodorInterfacesDebugForm2
            // 
            resources.ApplyResources(this.barButtonItemOpenSolrodorInterfacesDebugForm2, "barButtonItemOpenSolrodorInterfacesDebugForm2");
            this.barButtonItemOpenSolrodorInterfacesDebugForm2.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this.barButtonItemOpenSolrodorInterfacesDebugForm2.Id = 119;
            this.barButtonItemOpenSolrodorInterfacesDebugForm2.Name = "barButtonItemOpenSolrodorInterfacesDebugForm2";
            // 
            // barButtonItemCloseSolrodorInterfacesDebugForm2
            // 
            resources.ApplyResources(this.barButtonItemCloseSolrodorInterfacesDebugForm2, "barButtonItemCloseSolrodorInterfacesDebugForm2");
            this.barButtonItemCloseSolrodorInterfacesDebugForm2.Id = 123;
            this.barButtonItemCloseSolrodorInterfacesDebugForm2.Name = "barButtonItemCloseSolrodorInterfacesDebugForm2";
            // 
            // _barButtonItemSetLogLevel
            // 
            resources.ApplyResources(this._barButtonItemSetLogLevel, "_barButtonItemSetLogLevel");
            this._barButtonItemSetLogLevel.Id = 147;
            this._barButtonItemSetLogLevel.Name = "_barButtonItemSetLogLevel";
            // 
            // barSubItemWorkflow
            // 
            resources.ApplyResources(this.barSubItemWorkflow, "barSubItemWorkflow");
            this.barSubItemWorkflow.CategoryGuid = new System.Guid("4c3a148d-f46c-4149-af06-213181808dc7");
            this.barSubItemWorkflow.Id = 65;
            this.barSubItemWorkflow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowCreatePlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowPlaceDevices),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowGrouping),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowSetFunctions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowReadAndIdentify, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowDownload),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowVisualize)});
            this.barSubItemWorkflow.Name = "barSubItemWorkflow";
            // 
            // barButtonItemWorkflowCreatePlan
            // 
            this.barButtonItemWorkflowCreatePlan.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItemWorkflowCreatePlan, "barButtonItemWorkflowCreatePlan");
            this.barButtonItemWorkflowCreatePlan.CategoryGuid = new System.Guid("4c3a148d-f46c-4149-af06-213181808dc7");
            this.barButtonItemWorkflowCreatePlan.Id = 75;
            this.barButtonItemWorkflowCreatePlan.ImageIndex = 13;
            this.barButtonItemWorkflowCreatePlan.Name = "barButtonItemWorkflowCreatePlan";
            this.barButtonItemWorkflowCreatePlan.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemWorkflowCreatePlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWorkflowGeneric_ItemClick);
            // 
            // barButtonItemWorkflowPlaceDevices
            // 
            this.barButtonItemWorkflowPlaceDevices.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItemWorkflowPlaceDevices, "barButtonItemWorkflowPlaceDevices");
            this.barButtonItemWorkflowPlaceDevices.CategoryGuid = new System.Guid("4c3a148d-f46c-4149-af06-213181808dc7");
            this.barButtonItemWorkflowPlaceDevices.Id = 61;
            this.barButtonItemWorkflowPlaceDevices.ImageIndex = 5;
            this.barButtonItemWorkflowPlaceDevices.Name = "barButtonItemWorkflowPlaceDevices";
            this.barButtonItemWorkflowPlaceDevices.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemWorkflowPlaceDevices.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWorkflowGeneric_ItemClick);
            // 
            // barButtonItemWorkflowGrouping
            // 
            this.barButtonItemWorkflowGrouping.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItemWorkflowGrouping, "barButtonItemWorkflowGrouping");
            this.barButtonItemWorkflowGrouping.CategoryGuid = new System.Guid("4c3a148d-f46c-4149-af06-213181808dc7");
            this.barButtonItemWorkflowGrouping.Id = 78;
            this.barButtonItemWorkflowGrouping.ImageIndex = 14;
            this.barButtonItemWorkflowGrouping.Name = "barButtonItemWorkflowGrouping";
            this.barButtonItemWorkflowGrouping.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemWorkflowGrouping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWorkflowGeneric_ItemClick);
            // 
            // barButtonItemWorkflowSetFunctions
            // 
            this.barButtonItemWorkflowSetFunctions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItemWorkflowSetFunctions, "barButtonItemWorkflowSetFunctions");
            this.barButtonItemWorkflowSetFunctions.CategoryGuid = new System.Guid("4c3a148d-f46c-4149-af06-213181808dc7");
            this.barButtonItemWorkflowSetFunctions.Id = 63;
            this.barButtonItemWorkflowSetFunctions.ImageIndex = 15;
            this.barButtonItemWorkflowSetFunctions.Name = "barButtonItemWorkflowSetFunctions";
            this.barButtonItemWorkflowSetFunctions.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemWorkflowSetFunctions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWorkflowGeneric_ItemClick);
            // 
            // barButtonItemWorkflowReadAndIdentify
            // 
            this.barButtonItemWorkflowReadAndIdentify.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItemWorkflowReadAndIdentify, "barButtonItemWorkflowReadAndIdentify");
            this.barButtonItemWorkflowReadAndIdentify.CategoryGuid = new System.Guid("4c3a148d-f46c-4149-af06-213181808dc7");
            this.barButtonItemWorkflowReadAndIdentify.Id = 94;
            this.barButtonItemWorkflowReadAndIdentify.ImageIndex = 4;
            this.barButtonItemWorkflowReadAndIdentify.Name = "barButtonItemWorkflowReadAndIdentify";
            this.barButtonItemWorkflowReadAndIdentify.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemWorkflowReadAndIdentify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWorkflowGeneric_ItemClick);
            // 
            // barButtonItemWorkflowDownload
            // 
            this.barButtonItemWorkflowDownload.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItemWorkflowDownload, "barButtonItemWorkflowDownload");
            this.barButtonItemWorkflowDownload.CategoryGuid = new System.Guid("4c3a148d-f46c-4149-af06-213181808dc7");
            this.barButtonItemWorkflowDownload.Id = 80;
            this.barButtonItemWorkflowDownload.ImageIndex = 17;
            this.barButtonItemWorkflowDownload.Name = "barButtonItemWorkflowDownload";
            this.barButtonItemWorkflowDownload.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemWorkflowDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWorkflowGeneric_ItemClick);
            // 
            // barButtonItemWorkflowVisualize
            // 
            this.barButtonItemWorkflowVisualize.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItemWorkflowVisualize, "barButtonItemWorkflowVisualize");
            this.barButtonItemWorkflowVisualize.CategoryGuid = new System.Guid("4c3a148d-f46c-4149-af06-213181808dc7");
            this.barButtonItemWorkflowVisualize.Id = 81;
            this.barButtonItemWorkflowVisualize.ImageIndex = 18;
            this.barButtonItemWorkflowVisualize.Name = "barButtonItemWorkflowVisualize";
            this.barButtonItemWorkflowVisualize.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemWorkflowVisualize.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemWorkflowVisualize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWorkflowGeneric_ItemClick);
            // 
            // barSubItemHelp
            // 
            resources.ApplyResources(this.barSubItemHelp, "barSubItemHelp");
            this.barSubItemHelp.CategoryGuid = new System.Guid("20dbbdc0-a462-4f31-bd81-0326c2c9f805");
            this.barSubItemHelp.Id = 57;
            this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHelpContents),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHelpAbout, true)});
            this.barSubItemHelp.Name = "barSubItemHelp";
            // 
            // barButtonItemHelpContents
            // 
            resources.ApplyResources(this.barButtonItemHelpContents, "barButtonItemHelpContents");
            this.barButtonItemHelpContents.CategoryGuid = new System.Guid("20dbbdc0-a462-4f31-bd81-0326c2c9f805");
            this.barButtonItemHelpContents.Id = 30;
            this.barButtonItemHelpContents.ImageIndex = 23;
            this.barButtonItemHelpContents.Name = "barButtonItemHelpContents";
            // 
            // barButtonItemHelpAbout
            // 
            resources.ApplyResources(this.barButtonItemHelpAbout, "barButtonItemHelpAbout");
            this.barButtonItemHelpAbout.CategoryGuid = new System.Guid("20dbbdc0-a462-4f31-bd81-0326c2c9f805");
            this.barButtonItemHelpAbout.Id = 31;
            this.barButtonItemHelpAbout.Name = "barButtonItemHelpAbout";
            // 
            // barSubItemDevelop
            // 
            resources.ApplyResources(this.barSubItemDevelop, "barSubItemDevelop");
            this.barSubItemDevelop.CategoryGuid = new System.Guid("1c86afce-146a-42fb-977f-1aee5c2769d7");
            this.barSubItemDevelop.Id = 84;
            this.barSubItemDevelop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonDumpRepositories),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDumpConnections),
            new DevExpress.XtraBars.LinkPersistInfo(this._btnDevelopSetupIPConnection),
            new DevExpress.XtraBars.LinkPersistInfo(this._btnDevelopSetIndividualAddresses),
            new DevExpress.XtraBars.LinkPersistInfo(this._btnDevelopScanDevices),
            new DevExpress.XtraBars.LinkPersistInfo(((DevExpress.XtraBars.BarLinkUserDefines)((DevExpress.XtraBars.BarLinkUserDefines.Caption | DevExpress.XtraBars.BarLinkUserDefines.PaintStyle))), this.barSubItemCreateTestProjects, "CreateTestProjects", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemChangeStates),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonItem_SetIDCreatorToDebug),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButton_develop_StartCommandLogging),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButton_develop_StopCommandLogging),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this._barButton_develop_RunCommandsFromFile, false),
            new DevExpress.XtraBars.LinkPersistInfo(this._barCheckItemDeviceSourceIsHardware),
            new DevExpress.XtraBars.LinkPersistInfo(this._barCheckItemShowInvisibleItems),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonIdentifyAndPlace),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonIdentifyAllDevices, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonItemCreateVirtualDevicesForEveryDevice),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonItemCreateGroups),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonItemChangeDefaultProjectType, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barCheckItemShowDeveloperToolTips),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonItemReadInAndIdentifyLoop)});
            this.barSubItemDevelop.Name = "barSubItemDevelop";
            this.barSubItemDevelop.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barSubItemDevelop.Popup += new System.EventHandler(this.barSubItemOptions_Popup);
            this.barSubItemDevelop.Popup += new System.EventHandler(this.barSubItemDevelop_Popup);
            // 
            // _barButtonDumpRepositories
            // 
            resources.ApplyResources(this._barButtonDumpRepositories, "_barButtonDumpRepositories");
            this._barButtonDumpRepositories.Id = 125;
            this._barButtonDumpRepositories.Name = "_barButtonDumpRepositories";
            this._barButtonDumpRepositories.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonDumpRepositories_ItemClick);
            // 
            // barButtonItemDumpConnections
            // 
            resources.ApplyResources(this.barButtonItemDumpConnections, "barButtonItemDumpConnections");
            this.barButtonItemDumpConnections.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemDumpConnections.Id = 85;
            this.barButtonItemDumpConnections.Name = "barButtonItemDumpConnections";
            this.barButtonItemDumpConnections.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemDumpConnections.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDumpConnections_ItemClick);
            // 
            // _btnDevelopSetupIPConnection
            // 
            resources.ApplyResources(this._btnDevelopSetupIPConnection, "_btnDevelopSetupIPConnection");
            this._btnDevelopSetupIPConnection.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this._btnDevelopSetupIPConnection.Id = 86;
            this._btnDevelopSetupIPConnection.Name = "_btnDevelopSetupIPConnection";
            this._btnDevelopSetupIPConnection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._btnDevelopSetupIPConnection_ItemClick);
            // 
            // _btnDevelopSetIndividualAddresses
            // 
            resources.ApplyResources(this._btnDevelopSetIndividualAddresses, "_btnDevelopSetIndividualAddresses");
            this._btnDevelopSetIndividualAddresses.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this._btnDevelopSetIndividualAddresses.Id = 87;
            this._btnDevelopSetIndividualAddresses.Name = "_btnDevelopSetIndividualAddresses";
            this._btnDevelopSetIndividualAddresses.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._btnDevelopSetIndividualAddresses_ItemClick);
            // 
            // _btnDevelopScanDevices
            // 
            resources.ApplyResources(this._btnDevelopScanDevices, "_btnDevelopScanDevices");
            this._btnDevelopScanDevices.CategoryGuid = new System.Guid("a3ddccad-90b6-446b-ad4e-78152e56ffcf");
            this._btnDevelopScanDevices.Id = 88;
            this._btnDevelopScanDevices.Name = "_btnDevelopScanDevices";
            this._btnDevelopScanDevices.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._btnDevelopScanDevices_ItemClick);
            // 
            // barSubItemCreateTestProjects
            // 
            resources.ApplyResources(this.barSubItemCreateTestProjects, "barSubItemCreateTestProjects");
            this.barSubItemCreateTestProjects.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barSubItemCreateTestProjects.Id = 90;
            this.barSubItemCreateTestProjects.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCreateTestProject1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCreateTestProject2),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonItem_CreateDaliProfTestProject1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonItem_CreateDaliProfTestProject2),
            new DevExpress.XtraBars.LinkPersistInfo(this._barButtonDaliProfTestProject3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest)});
            this.barSubItemCreateTestProjects.Name = "barSubItemCreateTestProjects";
            this.barSubItemCreateTestProjects.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            // 
            // barButtonItemCreateTestProject1
            // 
            resources.ApplyResources(this.barButtonItemCreateTestProject1, "barButtonItemCreateTestProject1");
            this.barButtonItemCreateTestProject1.CategoryGuid = new System.Guid("1c86afce-146a-42fb-977f-1aee5c2769d7");
            this.barButtonItemCreateTestProject1.Id = 91;
            this.barButtonItemCreateTestProject1.Name = "barButtonItemCreateTestProject1";
            this.barButtonItemCreateTestProject1.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemCreateTestProject1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCreateTestProject1_ItemClick);
            // 
            // barButtonItemCreateTestProject2
            // 
            resources.ApplyResources(this.barButtonItemCreateTestProject2, "barButtonItemCreateTestProject2");
            this.barButtonItemCreateTestProject2.CategoryGuid = new System.Guid("1c86afce-146a-42fb-977f-1aee5c2769d7");
            this.barButtonItemCreateTestProject2.Id = 92;
            this.barButtonItemCreateTestProject2.Name = "barButtonItemCreateTestProject2";
            this.barButtonItemCreateTestProject2.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemCreateTestProject2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCreateTestProject2_ItemClick);
            // 
            // _barButtonItem_CreateDaliProfTestProject1
            // 
            resources.ApplyResources(this._barButtonItem_CreateDaliProfTestProject1, "_barButtonItem_CreateDaliProfTestProject1");
            this._barButtonItem_CreateDaliProfTestProject1.Id = 127;
            this._barButtonItem_CreateDaliProfTestProject1.Name = "_barButtonItem_CreateDaliProfTestProject1";
            this._barButtonItem_CreateDaliProfTestProject1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonItem_CreateDaliProfTestProject1_ItemClick);
            // 
            // _barButtonItem_CreateDaliProfTestProject2
            // 
            resources.ApplyResources(this._barButtonItem_CreateDaliProfTestProject2, "_barButtonItem_CreateDaliProfTestProject2");
            this._barButtonItem_CreateDaliProfTestProject2.Id = 128;
            this._barButtonItem_CreateDaliProfTestProject2.Name = "_barButtonItem_CreateDaliProfTestProject2";
            this._barButtonItem_CreateDaliProfTestProject2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonItem_CreateDaliProfTestProject2_ItemClick);
            // 
            // _barButtonDaliProfTestProject3
            // 
            resources.ApplyResources(this._barButtonDaliProfTestProject3, "_barButtonDaliProfTestProject3");
            this._barButtonDaliProfTestProject3.CategoryGuid = new System.Guid("1c86afce-146a-42fb-977f-1aee5c2769d7");
            this._barButtonDaliProfTestProject3.Id = 93;
            this._barButtonDaliProfTestProject3.Name = "_barButtonDaliProfTestProject3";
            this._barButtonDaliProfTestProject3.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this._barButtonDaliProfTestProject3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonDaliProfTestProject3_ItemClick);
            // 
            // barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest
            // 
            resources.ApplyResources(this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest, "barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest");
            this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest.Id = 108;
            this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest.Name = "barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest";
            this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCreateTestProjectRemovePlanElementFromRepositoryCommandTest_ItemClick);
            // 
            // barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest
            // 
            resources.ApplyResources(this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest, "barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest");
            this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest.Id = 113;
            this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest.Name = "barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTe" +
                "st";
            this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest_ItemClick);
            // 
            // barButtonItemChangeStates
            // 
            resources.ApplyResources(this.barButtonItemChangeStates, "barButtonItemChangeStates");
            this.barButtonItemChangeStates.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemChangeStates.Id = 74;
            this.barButtonItemChangeStates.Name = "barButtonItemChangeStates";
            this.barButtonItemChangeStates.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemChangeStates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemChangeStates_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 126;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick_2);
            // 
            // _barButtonItem_SetIDCreatorToDebug
            // 
            resources.ApplyResources(this._barButtonItem_SetIDCreatorToDebug, "_barButtonItem_SetIDCreatorToDebug");
            this._barButtonItem_SetIDCreatorToDebug.Id = 129;
            this._barButtonItem_SetIDCreatorToDebug.Name = "_barButtonItem_SetIDCreatorToDebug";
            this._barButtonItem_SetIDCreatorToDebug.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonItem_SetIDCreatorToDebug_ItemClick);
            // 
            // _barButton_develop_StartCommandLogging
            // 
            resources.ApplyResources(this._barButton_develop_StartCommandLogging, "_barButton_develop_StartCommandLogging");
            this._barButton_develop_StartCommandLogging.CategoryGuid = new System.Guid("1c86afce-146a-42fb-977f-1aee5c2769d7");
            this._barButton_develop_StartCommandLogging.Id = 130;
            this._barButton_develop_StartCommandLogging.Name = "_barButton_develop_StartCommandLogging";
            this._barButton_develop_StartCommandLogging.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButton_develop_StartCommandLogging_ItemClick);
            // 
            // _barButton_develop_StopCommandLogging
            // 
            resources.ApplyResources(this._barButton_develop_StopCommandLogging, "_barButton_develop_StopCommandLogging");
            this._barButton_develop_StopCommandLogging.CategoryGuid = new System.Guid("1c86afce-146a-42fb-977f-1aee5c2769d7");
            this._barButton_develop_StopCommandLogging.Id = 131;
            this._barButton_develop_StopCommandLogging.Name = "_barButton_develop_StopCommandLogging";
            this._barButton_develop_StopCommandLogging.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButton_develop_StopCommandLogging_ItemClick);
            // 
            // _barButton_develop_RunCommandsFromFile
            // 
            resources.ApplyResources(this._barButton_develop_RunCommandsFromFile, "_barButton_develop_RunCommandsFromFile");
            this._barButton_develop_RunCommandsFromFile.CategoryGuid = new System.Guid("1c86afce-146a-42fb-977f-1aee5c2769d7");
            this._barButton_develop_RunCommandsFromFile.Id = 132;
            this._barButton_develop_RunCommandsFromFile.Name = "_barButton_develop_RunCommandsFromFile";
            this._barButton_develop_RunCommandsFromFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButton_develop_RunCommandsFromFile_ItemClick);
            // 
            // _barCheckItemDeviceSourceIsHardware
            // 
            resources.ApplyResources(this._barCheckItemDeviceSourceIsHardware, "_barCheckItemDeviceSourceIsHardware");
            this._barCheckItemDeviceSourceIsHardware.Id = 133;
            this._barCheckItemDeviceSourceIsHardware.Name = "_barCheckItemDeviceSourceIsHardware";
            this._barCheckItemDeviceSourceIsHardware.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this._barCheckItemDeviceSourceIsHardware_CheckedChanged);
            // 
            // _barCheckItemShowInvisibleItems
            // 
            resources.ApplyResources(this._barCheckItemShowInvisibleItems, "_barCheckItemShowInvisibleItems");
            this._barCheckItemShowInvisibleItems.Id = 135;
            this._barCheckItemShowInvisibleItems.Name = "_barCheckItemShowInvisibleItems";
            this._barCheckItemShowInvisibleItems.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this._barCheckItemShowInvisibleItems_CheckedChanged);
            // 
            // _barButtonIdentifyAndPlace
            // 
            resources.ApplyResources(this._barButtonIdentifyAndPlace, "_barButtonIdentifyAndPlace");
            this._barButtonIdentifyAndPlace.Id = 139;
            this._barButtonIdentifyAndPlace.Name = "_barButtonIdentifyAndPlace";
            this._barButtonIdentifyAndPlace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonIdentifyAndPlace_ItemClick);
            // 
            // _barButtonIdentifyAllDevices
            // 
            resources.ApplyResources(this._barButtonIdentifyAllDevices, "_barButtonIdentifyAllDevices");
            this._barButtonIdentifyAllDevices.Id = 146;
            this._barButtonIdentifyAllDevices.Name = "_barButtonIdentifyAllDevices";
            this._barButtonIdentifyAllDevices.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonIdentifyAllDevices_ItemClick);
            // 
            // _barButtonItemCreateVirtualDevicesForEveryDevice
            // 
            resources.ApplyResources(this._barButtonItemCreateVirtualDevicesForEveryDevice, "_barButtonItemCreateVirtualDevicesForEveryDevice");
            this._barButtonItemCreateVirtualDevicesForEveryDevice.Id = 141;
            this._barButtonItemCreateVirtualDevicesForEveryDevice.Name = "_barButtonItemCreateVirtualDevicesForEveryDevice";
            this._barButtonItemCreateVirtualDevicesForEveryDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonItemCreateVirtualDevicesForEveryDevice_ItemClick);
            // 
            // _barButtonItemCreateGroups
            // 
            resources.ApplyResources(this._barButtonItemCreateGroups, "_barButtonItemCreateGroups");
            this._barButtonItemCreateGroups.Id = 144;
            this._barButtonItemCreateGroups.Name = "_barButtonItemCreateGroups";
            this._barButtonItemCreateGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonItemCreateGroups_ItemClick);
            // 
            // _barButtonItemChangeDefaultProjectType
            // 
            resources.ApplyResources(this._barButtonItemChangeDefaultProjectType, "_barButtonItemChangeDefaultProjectType");
            this._barButtonItemChangeDefaultProjectType.Id = 145;
            this._barButtonItemChangeDefaultProjectType.Name = "_barButtonItemChangeDefaultProjectType";
            this._barButtonItemChangeDefaultProjectType.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonItemChangeDefaultProjectType_ItemClick);
            // 
            // _barCheckItemShowDeveloperToolTips
            // 
            resources.ApplyResources(this._barCheckItemShowDeveloperToolTips, "_barCheckItemShowDeveloperToolTips");
            this._barCheckItemShowDeveloperToolTips.Id = 148;
            this._barCheckItemShowDeveloperToolTips.Name = "_barCheckItemShowDeveloperToolTips";
            this._barCheckItemShowDeveloperToolTips.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this._barCheckItemShowDeveloperToolTips_CheckedChanged);
            // 
            // _barButtonItemReadInAndIdentifyLoop
            // 
            resources.ApplyResources(this._barButtonItemReadInAndIdentifyLoop, "_barButtonItemReadInAndIdentifyLoop");
            this._barButtonItemReadInAndIdentifyLoop.Id = 149;
            this._barButtonItemReadInAndIdentifyLoop.Name = "_barButtonItemReadInAndIdentifyLoop";
            this._barButtonItemReadInAndIdentifyLoop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barButtonItemReadInAndIdentifyLoop_ItemClick);
            // 
            // barStatus
            // 
            this.barStatus.BarName = "Statuszeile";
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.barStaticItemStatusModified, false),
            new DevExpress.XtraBars.LinkPersistInfo(this._barStaticItemMultipleGroupsPerEvg),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemCurrentUser),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemIdentifyLocked, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barStaticItemProjectType)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DisableClose = true;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.DrawSizeGrip = true;
            this.barStatus.OptionsBar.Hidden = true;
            this.barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barStatus, "barStatus");
            // 
            // barStaticItemStatusModified
            // 
            this.barStaticItemStatusModified.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            resources.ApplyResources(this.barStaticItemStatusModified, "barStaticItemStatusModified");
            this.barStaticItemStatusModified.CategoryGuid = new System.Guid("bf958c34-0f20-4ef5-ac60-0074603a0cd9");
            this.barStaticItemStatusModified.Id = 35;
            this.barStaticItemStatusModified.Name = "barStaticItemStatusModified";
            this.barStaticItemStatusModified.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItemStatusModified.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            // 
            // _barStaticItemMultipleGroupsPerEvg
            // 
            resources.ApplyResources(this._barStaticItemMultipleGroupsPerEvg, "_barStaticItemMultipleGroupsPerEvg");
            this._barStaticItemMultipleGroupsPerEvg.Id = 136;
            this._barStaticItemMultipleGroupsPerEvg.Name = "_barStaticItemMultipleGroupsPerEvg";
            this._barStaticItemMultipleGroupsPerEvg.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this._barStaticItemMultipleGroupsPerEvg.TextAlignment = System.Drawing.StringAlignment.Near;
            this._barStaticItemMultipleGroupsPerEvg.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            // 
            // barStaticItemCurrentUser
            // 
            this.barStaticItemCurrentUser.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItemCurrentUser.CategoryGuid = new System.Guid("bf958c34-0f20-4ef5-ac60-0074603a0cd9");
            this.barStaticItemCurrentUser.Id = 110;
            this.barStaticItemCurrentUser.Name = "barStaticItemCurrentUser";
            this.barStaticItemCurrentUser.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barStaticItemCurrentUser.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItemCurrentUser.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            resources.ApplyResources(this.barStaticItemCurrentUser, "barStaticItemCurrentUser");
            // 
            // barStaticItemIdentifyLocked
            // 
            this.barStaticItemIdentifyLocked.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItemIdentifyLocked.CategoryGuid = new System.Guid("bf958c34-0f20-4ef5-ac60-0074603a0cd9");
            this.barStaticItemIdentifyLocked.Id = 117;
            this.barStaticItemIdentifyLocked.Name = "barStaticItemIdentifyLocked";
            this.barStaticItemIdentifyLocked.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barStaticItemIdentifyLocked.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItemIdentifyLocked.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            resources.ApplyResources(this.barStaticItemIdentifyLocked, "barStaticItemIdentifyLocked");
            // 
            // _barStaticItemProjectType
            // 
            this._barStaticItemProjectType.Id = 143;
            this._barStaticItemProjectType.Name = "_barStaticItemProjectType";
            this._barStaticItemProjectType.TextAlignment = System.Drawing.StringAlignment.Near;
            this._barStaticItemProjectType.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barDebug
            // 
            this.barDebug.BarName = "Debug";
            this.barDebug.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Left | DevExpress.XtraBars.BarCanDockStyle.Top | DevExpress.XtraBars.BarCanDockStyle.Right | DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barDebug.DockCol = 0;
            this.barDebug.DockRow = 2;
            this.barDebug.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barDebug.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDebugToggles),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDebugSymbolBrowser, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDebugShowUndoList),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemShowSelections),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemShowStructureTrees),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemShowRepositories),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemShowLoadedAssemblies),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemGenerateUnitTestSetupCode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemChangeStates, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDumpProject, true)});
            this.barDebug.OptionsBar.AllowQuickCustomization = false;
            this.barDebug.OptionsBar.DisableClose = true;
            this.barDebug.OptionsBar.DisableCustomization = true;
            this.barDebug.OptionsBar.DrawDragBorder = false;
            this.barDebug.OptionsBar.Hidden = true;
            resources.ApplyResources(this.barDebug, "barDebug");
            // 
            // barSubItemDebugToggles
            // 
            resources.ApplyResources(this.barSubItemDebugToggles, "barSubItemDebugToggles");
            this.barSubItemDebugToggles.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barSubItemDebugToggles.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItemDebugToggles.Glyph")));
            this.barSubItemDebugToggles.Id = 114;
            this.barSubItemDebugToggles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemDebugInvalidations),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemDebugToggleIdentifyLock)});
            this.barSubItemDebugToggles.Name = "barSubItemDebugToggles";
            this.barSubItemDebugToggles.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barSubItemDebugToggles.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            // 
            // barCheckItemDebugInvalidations
            // 
            resources.ApplyResources(this.barCheckItemDebugInvalidations, "barCheckItemDebugInvalidations");
            this.barCheckItemDebugInvalidations.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barCheckItemDebugInvalidations.Id = 111;
            this.barCheckItemDebugInvalidations.Name = "barCheckItemDebugInvalidations";
            this.barCheckItemDebugInvalidations.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barCheckItemDebugInvalidations.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemDebugInvalidations_CheckedChanged);
            // 
            // barCheckItemDebugToggleIdentifyLock
            // 
            resources.ApplyResources(this.barCheckItemDebugToggleIdentifyLock, "barCheckItemDebugToggleIdentifyLock");
            this.barCheckItemDebugToggleIdentifyLock.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barCheckItemDebugToggleIdentifyLock.Id = 116;
            this.barCheckItemDebugToggleIdentifyLock.Name = "barCheckItemDebugToggleIdentifyLock";
            this.barCheckItemDebugToggleIdentifyLock.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barCheckItemDebugToggleIdentifyLock.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemDebugToggleIdentifyLock_CheckedChanged);
            // 
            // barButtonItemDebugSymbolBrowser
            // 
            resources.ApplyResources(this.barButtonItemDebugSymbolBrowser, "barButtonItemDebugSymbolBrowser");
            this.barButtonItemDebugSymbolBrowser.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemDebugSymbolBrowser.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDebugSymbolBrowser.Glyph")));
            this.barButtonItemDebugSymbolBrowser.Id = 39;
            this.barButtonItemDebugSymbolBrowser.Name = "barButtonItemDebugSymbolBrowser";
            this.barButtonItemDebugSymbolBrowser.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemDebugSymbolBrowser.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemDebugSymbolBrowser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDebugSymbolBrowser_ItemClick);
            // 
            // barButtonItemDebugShowUndoList
            // 
            resources.ApplyResources(this.barButtonItemDebugShowUndoList, "barButtonItemDebugShowUndoList");
            this.barButtonItemDebugShowUndoList.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemDebugShowUndoList.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDebugShowUndoList.Glyph")));
            this.barButtonItemDebugShowUndoList.Id = 66;
            this.barButtonItemDebugShowUndoList.Name = "barButtonItemDebugShowUndoList";
            this.barButtonItemDebugShowUndoList.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemDebugShowUndoList.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemDebugShowUndoList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDebugShowUndoList_ItemClick);
            // 
            // barButtonItemShowSelections
            // 
            resources.ApplyResources(this.barButtonItemShowSelections, "barButtonItemShowSelections");
            this.barButtonItemShowSelections.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemShowSelections.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemShowSelections.Glyph")));
            this.barButtonItemShowSelections.Id = 71;
            this.barButtonItemShowSelections.Name = "barButtonItemShowSelections";
            this.barButtonItemShowSelections.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemShowSelections.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemShowSelections.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowSelections_ItemClick);
            // 
            // barButtonItemShowStructureTrees
            // 
            resources.ApplyResources(this.barButtonItemShowStructureTrees, "barButtonItemShowStructureTrees");
            this.barButtonItemShowStructureTrees.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemShowStructureTrees.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemShowStructureTrees.Glyph")));
            this.barButtonItemShowStructureTrees.Id = 72;
            this.barButtonItemShowStructureTrees.Name = "barButtonItemShowStructureTrees";
            this.barButtonItemShowStructureTrees.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemShowStructureTrees.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemShowStructureTrees.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowStructureTrees_ItemClick);
            // 
            // barButtonItemShowRepositories
            // 
            resources.ApplyResources(this.barButtonItemShowRepositories, "barButtonItemShowRepositories");
            this.barButtonItemShowRepositories.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemShowRepositories.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemShowRepositories.Glyph")));
            this.barButtonItemShowRepositories.Id = 73;
            this.barButtonItemShowRepositories.Name = "barButtonItemShowRepositories";
            this.barButtonItemShowRepositories.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemShowRepositories.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemShowRepositories.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowRepositories_ItemClick);
            // 
            // barButtonItemShowLoadedAssemblies
            // 
            resources.ApplyResources(this.barButtonItemShowLoadedAssemblies, "barButtonItemShowLoadedAssemblies");
            this.barButtonItemShowLoadedAssemblies.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemShowLoadedAssemblies.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemShowLoadedAssemblies.Glyph")));
            this.barButtonItemShowLoadedAssemblies.Id = 112;
            this.barButtonItemShowLoadedAssemblies.Name = "barButtonItemShowLoadedAssemblies";
            this.barButtonItemShowLoadedAssemblies.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemShowLoadedAssemblies.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemShowLoadedAssemblies.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowLoadedAssemblies_ItemClick);
            // 
            // barButtonItemGenerateUnitTestSetupCode
            // 
            resources.ApplyResources(this.barButtonItemGenerateUnitTestSetupCode, "barButtonItemGenerateUnitTestSetupCode");
            this.barButtonItemGenerateUnitTestSetupCode.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemGenerateUnitTestSetupCode.Id = 107;
            this.barButtonItemGenerateUnitTestSetupCode.Name = "barButtonItemGenerateUnitTestSetupCode";
            this.barButtonItemGenerateUnitTestSetupCode.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemGenerateUnitTestSetupCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemGenerateUnitTestSetupCode_ItemClick);
            // 
            // barButtonItemDumpProject
            // 
            resources.ApplyResources(this.barButtonItemDumpProject, "barButtonItemDumpProject");
            this.barButtonItemDumpProject.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemDumpProject.Id = 82;
            this.barButtonItemDumpProject.Name = "barButtonItemDumpProject";
            this.barButtonItemDumpProject.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            this.barButtonItemDumpProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDumpProject_ItemClick);
            // 
            // barWorkflow
            // 
            this.barWorkflow.BarName = "Arbeitsschritte";
            this.barWorkflow.DockCol = 1;
            this.barWorkflow.DockRow = 1;
            this.barWorkflow.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barWorkflow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowCreatePlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowPlaceDevices),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowGrouping),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowSetFunctions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowReadAndIdentify, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowDownload),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkflowVisualize)});
            this.barWorkflow.OptionsBar.AllowQuickCustomization = false;
            this.barWorkflow.OptionsBar.DisableClose = true;
            this.barWorkflow.OptionsBar.DisableCustomization = true;
            this.barWorkflow.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.barWorkflow, "barWorkflow");
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.AppearancesDocking.PanelCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.barAndDockingController.AppearancesDocking.PanelCaption.Options.UseFont = true;
            this.barAndDockingController.AppearancesDocking.PanelCaptionActive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.barAndDockingController.AppearancesDocking.PanelCaptionActive.Options.UseFont = true;
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            // 
            // dockManager
            // 
            this.dockManager.Controller = this.barAndDockingController;
            this.dockManager.DockingOptions.FloatOnDblClick = false;
            this.dockManager.DockingOptions.ShowAutoHideButton = false;
            this.dockManager.DockingOptions.ShowCloseButton = false;
            this.dockManager.DockingOptions.ShowMaximizeButton = false;
            this.dockManager.Form = this;
            this.dockManager.Images = this.imageCollectionBarItems;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanelTreeContainer,
            this.panelContainer2});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager_StartDocking);
            // 
            // imageCollectionBarItems
            // 
            this.imageCollectionBarItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionBarItems.ImageStream")));
            // 
            // dockPanelTreeContainer
            // 
            resources.ApplyResources(this.dockPanelTreeContainer, "dockPanelTreeContainer");
            this.dockPanelTreeContainer.Controls.Add(this.controlContainer5);
            this.dockPanelTreeContainer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.helpProvider.SetHelpKeyword(this.dockPanelTreeContainer, resources.GetString("dockPanelTreeContainer.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dockPanelTreeContainer, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dockPanelTreeContainer.HelpNavigator"))));
            this.dockPanelTreeContainer.ID = new System.Guid("4cda8e0e-8f92-4271-a441-93313e270e27");
            this.dockPanelTreeContainer.Name = "dockPanelTreeContainer";
            this.dockPanelTreeContainer.Options.AllowFloating = false;
            this.dockPanelTreeContainer.Options.FloatOnDblClick = false;
            this.dockPanelTreeContainer.Options.ShowAutoHideButton = false;
            this.dockPanelTreeContainer.Options.ShowCloseButton = false;
            this.dockPanelTreeContainer.Options.ShowMaximizeButton = false;
            this.helpProvider.SetShowHelp(this.dockPanelTreeContainer, ((bool)(resources.GetObject("dockPanelTreeContainer.ShowHelp"))));
            // 
            // controlContainer5
            // 
            resources.ApplyResources(this.controlContainer5, "controlContainer5");
            this.controlContainer5.Name = "controlContainer5";
            // 
            // panelContainer2
            // 
            this.panelContainer2.ActiveChild = this.dockPanelIdentifyContainer;
            this.panelContainer2.Controls.Add(this.dockPanelParametersContainer);
            this.panelContainer2.Controls.Add(this.dockPanelFunctionElementsSelector);
            this.panelContainer2.Controls.Add(this.dockPanelIdentifyContainer);
            this.panelContainer2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.panelContainer2.FloatVertical = true;
            this.panelContainer2.ID = new System.Guid("bc54dbbd-17bd-4033-aab0-2ab3d34a53bb");
            resources.ApplyResources(this.panelContainer2, "panelContainer2");
            this.panelContainer2.Name = "panelContainer2";
            this.panelContainer2.Tabbed = true;
            // 
            // dockPanelIdentifyContainer
            // 
            this.dockPanelIdentifyContainer.Controls.Add(this.dockPanel1_Container);
            this.dockPanelIdentifyContainer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.dockPanelIdentifyContainer, resources.GetString("dockPanelIdentifyContainer.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dockPanelIdentifyContainer, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dockPanelIdentifyContainer.HelpNavigator"))));
            this.dockPanelIdentifyContainer.ID = new System.Guid("1610fcf5-2ba1-4007-a0a4-aa10a2f0eede");
            resources.ApplyResources(this.dockPanelIdentifyContainer, "dockPanelIdentifyContainer");
            this.dockPanelIdentifyContainer.Name = "dockPanelIdentifyContainer";
            this.dockPanelIdentifyContainer.Options.AllowFloating = false;
            this.dockPanelIdentifyContainer.Options.FloatOnDblClick = false;
            this.dockPanelIdentifyContainer.Options.ShowAutoHideButton = false;
            this.dockPanelIdentifyContainer.Options.ShowCloseButton = false;
            this.dockPanelIdentifyContainer.Options.ShowMaximizeButton = false;
            this.helpProvider.SetShowHelp(this.dockPanelIdentifyContainer, ((bool)(resources.GetObject("dockPanelIdentifyContainer.ShowHelp"))));
            // 
            // dockPanel1_Container
            // 
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // dockPanelParametersContainer
            // 
            this.dockPanelParametersContainer.Controls.Add(this.dockPanelParameters_Container);
            this.dockPanelParametersContainer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelParametersContainer.FloatVertical = true;
            this.helpProvider.SetHelpKeyword(this.dockPanelParametersContainer, resources.GetString("dockPanelParametersContainer.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dockPanelParametersContainer, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dockPanelParametersContainer.HelpNavigator"))));
            this.dockPanelParametersContainer.ID = new System.Guid("23bd74fb-ec40-4e2f-b9a9-fac4f6d73150");
            resources.ApplyResources(this.dockPanelParametersContainer, "dockPanelParametersContainer");
            this.dockPanelParametersContainer.Name = "dockPanelParametersContainer";
            this.dockPanelParametersContainer.Options.AllowFloating = false;
            this.dockPanelParametersContainer.Options.FloatOnDblClick = false;
            this.dockPanelParametersContainer.Options.ShowAutoHideButton = false;
            this.dockPanelParametersContainer.Options.ShowCloseButton = false;
            this.dockPanelParametersContainer.Options.ShowMaximizeButton = false;
            this.helpProvider.SetShowHelp(this.dockPanelParametersContainer, ((bool)(resources.GetObject("dockPanelParametersContainer.ShowHelp"))));
            // 
            // dockPanelParameters_Container
            // 
            resources.ApplyResources(this.dockPanelParameters_Container, "dockPanelParameters_Container");
            this.dockPanelParameters_Container.Name = "dockPanelParameters_Container";
            // 
            // dockPanelFunctionElementsSelector
            // 
            this.dockPanelFunctionElementsSelector.Controls.Add(this.dockPanelFunctionElementsSelector_Container);
            this.dockPanelFunctionElementsSelector.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelFunctionElementsSelector.ID = new System.Guid("ae2a30f8-fbb2-4446-a862-6c45c1b713d8");
            resources.ApplyResources(this.dockPanelFunctionElementsSelector, "dockPanelFunctionElementsSelector");
            this.dockPanelFunctionElementsSelector.Name = "dockPanelFunctionElementsSelector";
            this.dockPanelFunctionElementsSelector.Options.AllowFloating = false;
            this.dockPanelFunctionElementsSelector.Options.FloatOnDblClick = false;
            this.dockPanelFunctionElementsSelector.Options.ShowAutoHideButton = false;
            this.dockPanelFunctionElementsSelector.Options.ShowCloseButton = false;
            this.dockPanelFunctionElementsSelector.Options.ShowMaximizeButton = false;
            // 
            // dockPanelFunctionElementsSelector_Container
            // 
            resources.ApplyResources(this.dockPanelFunctionElementsSelector_Container, "dockPanelFunctionElementsSelector_Container");
            this.dockPanelFunctionElementsSelector_Container.Name = "dockPanelFunctionElementsSelector_Container";
            // 
            // barButtonItemEditDelete
            // 
            resources.ApplyResources(this.barButtonItemEditDelete, "barButtonItemEditDelete");
            this.barButtonItemEditDelete.CategoryGuid = new System.Guid("7087eaaf-0551-4e37-8a31-d69eb55f6fb1");
            this.barButtonItemEditDelete.Id = 14;
            this.barButtonItemEditDelete.ImageIndex = 6;
            this.barButtonItemEditDelete.Name = "barButtonItemEditDelete";
            this.barButtonItemEditDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemCreateTestProject
            // 
            resources.ApplyResources(this.barButtonItemCreateTestProject, "barButtonItemCreateTestProject");
            this.barButtonItemCreateTestProject.CategoryGuid = new System.Guid("560ffe9f-5de7-4321-bdf4-241818bcc2aa");
            this.barButtonItemCreateTestProject.Id = 83;
            this.barButtonItemCreateTestProject.Name = "barButtonItemCreateTestProject";
            this.barButtonItemCreateTestProject.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 115;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 137;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick_1);
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 138;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // openFileDialogProject
            // 
            this.openFileDialogProject.FileName = "openFileDialog1";
            // 
            // panelControlContentContainer
            // 
            resources.ApplyResources(this.panelControlContentContainer, "panelControlContentContainer");
            this.helpProvider.SetHelpKeyword(this.panelControlContentContainer, resources.GetString("panelControlContentContainer.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panelControlContentContainer, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelControlContentContainer.HelpNavigator"))));
            this.panelControlContentContainer.Name = "panelControlContentContainer";
            this.helpProvider.SetShowHelp(this.panelControlContentContainer, ((bool)(resources.GetObject("panelControlContentContainer.ShowHelp"))));
            // 
            // imageCollectionBrandingLogo
            // 
            this.imageCollectionBrandingLogo.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionBrandingLogo.ImageStream")));
            // 
            // imageCollectionUserLevelImages
            // 
            this.imageCollectionUserLevelImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionUserLevelImages.ImageStream")));
            // 
            // imageCollectionIdentifyLockedStatus
            // 
            this.imageCollectionIdentifyLockedStatus.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionIdentifyLockedStatus.ImageStream")));
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlContentContainer);
            this.Controls.Add(this.panelContainer2);
            this.Controls.Add(this.dockPanelTreeContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBarItems)).EndInit();
            this.dockPanelTreeContainer.ResumeLayout(false);
            this.panelContainer2.ResumeLayout(false);
            this.dockPanelIdentifyContainer.ResumeLayout(false);
            this.dockPanelParametersContainer.ResumeLayout(false);
            this.dockPanelFunctionElementsSelector.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContentContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBrandingLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionUserLevelImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionIdentifyLockedStatus)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
