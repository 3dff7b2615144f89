using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraEditors;
using DaliControl.Core;
using GeometryLib;
using DaliControl.Core.Selections;
using Log;
using ExcelAccess;
using DaliControl.Forms;
using System.Drawing.Printing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Tab;

namespace DaliControl.Controls
{
    public partial class StructureTreeControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StructureTreeControl));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollectionBarImages = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItemRoomTreeDeletePlanElement = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRoomTreeDeleteFloor = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRoomTreeRename = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeviceSelectionTreeDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeviceSelectionTreeRename = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGroupsTreeDeleteGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGroupsTreeRenameGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRoomsTreeAddFloor = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGroupsTreeNewGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGroupsTreeRemoveGroupElement = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemNewGroup = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemDummy = new DevExpress.XtraBars.BarButtonItem();
            this.barFunctionTreeAddFunctionSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemFunctionsTreeDeleteFunction = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFunctionsTreeRename = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFunctionsTreeDisconnectElementFromRole = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemNewDevice = new DevExpress.XtraBars.BarSubItem();
            this.barButtonSearchDevices = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRoomGotoParent = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemBustopologyGotoParent = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeviceSelectionTreeGotoParent = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGroupsTreeGotoParent = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFunctionsTreeGotoParent = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemEnableDisableDevice = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItemDeleteDevice = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteDeviceTree = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemBusTopologyTreeRename = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuRoomTree = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuDeviceSelectionTree = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuGroupsTree = new DevExpress.XtraBars.PopupMenu(this.components);
            this.xtraTabControlTrees = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageBusTopologyTree = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageRoomsTree = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageDeviceSelectionTree = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageGroupsTree = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageFunctionsTree = new DevExpress.XtraTab.XtraTabPage();
            this.popupMenuFunctionsTree = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuBustopologyTree = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barCheckItemDeviceIsLinked = new DevExpress.XtraBars.BarCheckItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBarImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRoomTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDeviceSelectionTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGroupsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlTrees)).BeginInit();
            this.xtraTabControlTrees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFunctionsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBustopologyTree)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories3"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories4")))});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollectionBarImages;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemRoomTreeDeletePlanElement,
            this.barButtonItemRoomTreeDeleteFloor,
            this.barButtonItemRoomTreeRename,
            this.barButtonItemDeviceSelectionTreeDelete,
            this.barButtonItemDeviceSelectionTreeRename,
            this.barButtonItemGroupsTreeDeleteGroup,
            this.barButtonItemGroupsTreeRenameGroup,
            this.barButtonItemRoomsTreeAddFloor,
            this.barButtonItemGroupsTreeNewGroup,
            this.barButtonItemGroupsTreeRemoveGroupElement,
            this.barSubItemNewGroup,
            this.barFunctionTreeAddFunctionSubItem,
            this.barButtonItemFunctionsTreeDeleteFunction,
            this.barButtonItemFunctionsTreeRename,
            this.barButtonItemFunctionsTreeDisconnectElementFromRole,
            this.barButtonItemDummy,
            this.barSubItemNewDevice,
            this.barButtonSearchDevices,
            this.barButtonItemRoomGotoParent,
            this.barButtonItemBustopologyGotoParent,
            this.barButtonItemDeviceSelectionTreeGotoParent,
            this.barButtonItemGroupsTreeGotoParent,
            this.barButtonItemFunctionsTreeGotoParent,
            this.barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub,
            this.barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub,
            this.barCheckItemEnableDisableDevice,
            this.barButtonItemDeleteDevice,
            this.barButtonItemDeleteDeviceTree,
            this.barButtonItemBusTopologyTreeRename,
            this.barCheckItemDeviceIsLinked});
            this.barManager.MaxItemId = 51;
            this.barManager.ShortcutItemClick += new DevExpress.XtraBars.ShortcutItemClickEventHandler(this.barManager_ShortcutItemClick);
            // 
            // imageCollectionBarImages
            // 
            this.imageCollectionBarImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionBarImages.ImageStream")));
            // 
            // barButtonItemRoomTreeDeletePlanElement
            // 
            resources.ApplyResources(this.barButtonItemRoomTreeDeletePlanElement, "barButtonItemRoomTreeDeletePlanElement");
            this.barButtonItemRoomTreeDeletePlanElement.CategoryGuid = new System.Guid("4964ba4b-3123-4f73-b302-eaef89feace0");
            this.barButtonItemRoomTreeDeletePlanElement.Id = 6;
            this.barButtonItemRoomTreeDeletePlanElement.ImageIndex = 5;
            this.barButtonItemRoomTreeDeletePlanElement.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemRoomTreeDeletePlanElement.Name = "barButtonItemRoomTreeDeletePlanElement";
            // 
            // barButtonItemRoomTreeDeleteFloor
            // 
            resources.ApplyResources(this.barButtonItemRoomTreeDeleteFloor, "barButtonItemRoomTreeDeleteFloor");
            this.barButtonItemRoomTreeDeleteFloor.CategoryGuid = new System.Guid("4964ba4b-3123-4f73-b302-eaef89feace0");
            this.barButtonItemRoomTreeDeleteFloor.Id = 7;
            this.barButtonItemRoomTreeDeleteFloor.ImageIndex = 5;
            this.barButtonItemRoomTreeDeleteFloor.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemRoomTreeDeleteFloor.Name = "barButtonItemRoomTreeDeleteFloor";
            // 
            // barButtonItemRoomTreeRename
            // 
            resources.ApplyResources(this.barButtonItemRoomTreeRename, "barButtonItemRoomTreeRename");
            this.barButtonItemRoomTreeRename.CategoryGuid = new System.Guid("4964ba4b-3123-4f73-b302-eaef89feace0");
            this.barButtonItemRoomTreeRename.Id = 8;
            this.barButtonItemRoomTreeRename.Name = "barButtonItemRoomTreeRename";
            // 
            // barButtonItemDeviceSelectionTreeDelete
            // 
            resources.ApplyResources(this.barButtonItemDeviceSelectionTreeDelete, "barButtonItemDeviceSelectionTreeDelete");
            this.barButtonItemDeviceSelectionTreeDelete.CategoryGuid = new System.Guid("8de07535-ca89-4b41-a0c2-afb7328d4151");
            this.barButtonItemDeviceSelectionTreeDelete.Id = 9;
            this.barButtonItemDeviceSelectionTreeDelete.ImageIndex = 5;
            this.barButtonItemDeviceSelectionTreeDelete.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemDeviceSelectionTreeDelete.Name = "barButtonItemDeviceSelectionTreeDelete";
            // 
            // barButtonItemDeviceSelectionTreeRename
            // 
            resources.ApplyResources(this.barButtonItemDeviceSelectionTreeRename, "barButtonItemDeviceSelectionTreeRename");
            this.barButtonItemDeviceSelectionTreeRename.CategoryGuid = new System.Guid("8de07535-ca89-4b41-a0c2-afb7328d4151");
            this.barButtonItemDeviceSelectionTreeRename.Id = 10;
            this.barButtonItemDeviceSelectionTreeRename.Name = "barButtonItemDeviceSelectionTreeRename";
            // 
            // barButtonItemGroupsTreeDeleteGroup
            // 
            resources.ApplyResources(this.barButtonItemGroupsTreeDeleteGroup, "barButtonItemGroupsTreeDeleteGroup");
            this.barButtonItemGroupsTreeDeleteGroup.CategoryGuid = new System.Guid("a82226ef-24c9-473a-a654-e3fd5b244951");
            this.barButtonItemGroupsTreeDeleteGroup.Id = 11;
            this.barButtonItemGroupsTreeDeleteGroup.ImageIndex = 5;
            this.barButtonItemGroupsTreeDeleteGroup.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemGroupsTreeDeleteGroup.Name = "barButtonItemGroupsTreeDeleteGroup";
            // 
            // barButtonItemGroupsTreeRenameGroup
            // 
            resources.ApplyResources(this.barButtonItemGroupsTreeRenameGroup, "barButtonItemGroupsTreeRenameGroup");
            this.barButtonItemGroupsTreeRenameGroup.CategoryGuid = new System.Guid("a82226ef-24c9-473a-a654-e3fd5b244951");
            this.barButtonItemGroupsTreeRenameGroup.Id = 12;
            this.barButtonItemGroupsTreeRenameGroup.Name = "barButtonItemGroupsTreeRenameGroup";
            // 
            // barButtonItemRoomsTreeAddFloor
            // 
            resources.ApplyResources(this.barButtonItemRoomsTreeAddFloor, "barButtonItemRoomsTreeAddFloor");
            this.barButtonItemRoomsTreeAddFloor.CategoryGuid = new System.Guid("4964ba4b-3123-4f73-b302-eaef89feace0");
            this.barButtonItemRoomsTreeAddFloor.Id = 13;
            this.barButtonItemRoomsTreeAddFloor.ImageIndex = 6;
            this.barButtonItemRoomsTreeAddFloor.Name = "barButtonItemRoomsTreeAddFloor";
            // 
            // barButtonItemGroupsTreeNewGroup
            // 
            resources.ApplyResources(this.barButtonItemGroupsTreeNewGroup, "barButtonItemGroupsTreeNewGroup");
            this.barButtonItemGroupsTreeNewGroup.CategoryGuid = new System.Guid("a82226ef-24c9-473a-a654-e3fd5b244951");
            this.barButtonItemGroupsTreeNewGroup.Id = 14;
            this.barButtonItemGroupsTreeNewGroup.ImageIndex = 6;
            this.barButtonItemGroupsTreeNewGroup.Name = "barButtonItemGroupsTreeNewGroup";
            // 
            // barButtonItemGroupsTreeRemoveGroupElement
            // 
            resources.ApplyResources(this.barButtonItemGroupsTreeRemoveGroupElement, "barButtonItemGroupsTreeRemoveGroupElement");
            this.barButtonItemGroupsTreeRemoveGroupElement.CategoryGuid = new System.Guid("a82226ef-24c9-473a-a654-e3fd5b244951");
            this.barButtonItemGroupsTreeRemoveGroupElement.Id = 15;
            this.barButtonItemGroupsTreeRemoveGroupElement.ImageIndex = 7;
            this.barButtonItemGroupsTreeRemoveGroupElement.Name = "barButtonItemGroupsTreeRemoveGroupElement";
            // 
            // barSubItemNewGroup
            // 
            resources.ApplyResources(this.barSubItemNewGroup, "barSubItemNewGroup");
            this.barSubItemNewGroup.CategoryGuid = new System.Guid("a82226ef-24c9-473a-a654-e3fd5b244951");
            this.barSubItemNewGroup.Id = 22;
            this.barSubItemNewGroup.ImageIndex = 6;
            this.barSubItemNewGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDummy)});
            this.barSubItemNewGroup.Name = "barSubItemNewGroup";
            // 
            // barButtonItemDummy
            // 
            resources.ApplyResources(this.barButtonItemDummy, "barButtonItemDummy");
            this.barButtonItemDummy.CategoryGuid = new System.Guid("4b06f51b-753c-48d2-ad0f-1adcf05e94d4");
            this.barButtonItemDummy.Id = 32;
            this.barButtonItemDummy.Name = "barButtonItemDummy";
            this.barButtonItemDummy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barFunctionTreeAddFunctionSubItem
            // 
            resources.ApplyResources(this.barFunctionTreeAddFunctionSubItem, "barFunctionTreeAddFunctionSubItem");
            this.barFunctionTreeAddFunctionSubItem.CategoryGuid = new System.Guid("4b06f51b-753c-48d2-ad0f-1adcf05e94d4");
            this.barFunctionTreeAddFunctionSubItem.Id = 34;
            this.barFunctionTreeAddFunctionSubItem.ImageIndex = 6;
            this.barFunctionTreeAddFunctionSubItem.Name = "barFunctionTreeAddFunctionSubItem";
            // 
            // barButtonItemFunctionsTreeDeleteFunction
            // 
            resources.ApplyResources(this.barButtonItemFunctionsTreeDeleteFunction, "barButtonItemFunctionsTreeDeleteFunction");
            this.barButtonItemFunctionsTreeDeleteFunction.CategoryGuid = new System.Guid("4b06f51b-753c-48d2-ad0f-1adcf05e94d4");
            this.barButtonItemFunctionsTreeDeleteFunction.Id = 26;
            this.barButtonItemFunctionsTreeDeleteFunction.ImageIndex = 5;
            this.barButtonItemFunctionsTreeDeleteFunction.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemFunctionsTreeDeleteFunction.Name = "barButtonItemFunctionsTreeDeleteFunction";
            // 
            // barButtonItemFunctionsTreeRename
            // 
            resources.ApplyResources(this.barButtonItemFunctionsTreeRename, "barButtonItemFunctionsTreeRename");
            this.barButtonItemFunctionsTreeRename.CategoryGuid = new System.Guid("4b06f51b-753c-48d2-ad0f-1adcf05e94d4");
            this.barButtonItemFunctionsTreeRename.Id = 27;
            this.barButtonItemFunctionsTreeRename.Name = "barButtonItemFunctionsTreeRename";
            // 
            // barButtonItemFunctionsTreeDisconnectElementFromRole
            // 
            resources.ApplyResources(this.barButtonItemFunctionsTreeDisconnectElementFromRole, "barButtonItemFunctionsTreeDisconnectElementFromRole");
            this.barButtonItemFunctionsTreeDisconnectElementFromRole.CategoryGuid = new System.Guid("4b06f51b-753c-48d2-ad0f-1adcf05e94d4");
            this.barButtonItemFunctionsTreeDisconnectElementFromRole.Id = 28;
            this.barButtonItemFunctionsTreeDisconnectElementFromRole.ImageIndex = 7;
            this.barButtonItemFunctionsTreeDisconnectElementFromRole.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemFunctionsTreeDisconnectElementFromRole.Name = "barButtonItemFunctionsTreeDisconnectElementFromRole";
            // 
            // barSubItemNewDevice
            // 
            resources.ApplyResources(this.barSubItemNewDevice, "barSubItemNewDevice");
            this.barSubItemNewDevice.CategoryGuid = new System.Guid("8de07535-ca89-4b41-a0c2-afb7328d4151");
            this.barSubItemNewDevice.Id = 33;
            this.barSubItemNewDevice.ImageIndex = 6;
            this.barSubItemNewDevice.Name = "barSubItemNewDevice";
            // 
            // barButtonSearchDevices
            // 
            resources.ApplyResources(this.barButtonSearchDevices, "barButtonSearchDevices");
            this.barButtonSearchDevices.CategoryGuid = new System.Guid("192b4f25-2102-4459-84a2-7097ff226c37");
            this.barButtonSearchDevices.Id = 35;
            this.barButtonSearchDevices.Name = "barButtonSearchDevices";
            this.barButtonSearchDevices.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemRoomGotoParent
            // 
            resources.ApplyResources(this.barButtonItemRoomGotoParent, "barButtonItemRoomGotoParent");
            this.barButtonItemRoomGotoParent.CategoryGuid = new System.Guid("4964ba4b-3123-4f73-b302-eaef89feace0");
            this.barButtonItemRoomGotoParent.Id = 36;
            this.barButtonItemRoomGotoParent.Name = "barButtonItemRoomGotoParent";
            this.barButtonItemRoomGotoParent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRoomGotoParent_ItemClick);
            // 
            // barButtonItemBustopologyGotoParent
            // 
            resources.ApplyResources(this.barButtonItemBustopologyGotoParent, "barButtonItemBustopologyGotoParent");
            this.barButtonItemBustopologyGotoParent.CategoryGuid = new System.Guid("192b4f25-2102-4459-84a2-7097ff226c37");
            this.barButtonItemBustopologyGotoParent.Id = 39;
            this.barButtonItemBustopologyGotoParent.Name = "barButtonItemBustopologyGotoParent";
            this.barButtonItemBustopologyGotoParent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemBustopologyGotoParent_ItemClick);
            // 
            // barButtonItemDeviceSelectionTreeGotoParent
            // 
            resources.ApplyResources(this.barButtonItemDeviceSelectionTreeGotoParent, "barButtonItemDeviceSelectionTreeGotoParent");
            this.barButtonItemDeviceSelectionTreeGotoParent.CategoryGuid = new System.Guid("8de07535-ca89-4b41-a0c2-afb7328d4151");
            this.barButtonItemDeviceSelectionTreeGotoParent.Id = 40;
            this.barButtonItemDeviceSelectionTreeGotoParent.Name = "barButtonItemDeviceSelectionTreeGotoParent";
            this.barButtonItemDeviceSelectionTreeGotoParent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeviceSelectionTreeGotoParent_ItemClick);
            // 
            // barButtonItemGroupsTreeGotoParent
            // 
            resources.ApplyResources(this.barButtonItemGroupsTreeGotoParent, "barButtonItemGroupsTreeGotoParent");
            this.barButtonItemGroupsTreeGotoParent.CategoryGuid = new System.Guid("4fa9672f-286d-46a2-a801-40b625a5d909");
            this.barButtonItemGroupsTreeGotoParent.Id = 41;
            this.barButtonItemGroupsTreeGotoParent.Name = "barButtonItemGroupsTreeGotoParent";
            this.barButtonItemGroupsTreeGotoParent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemGroupsTreeGotoParent_ItemClick);
            // 
            // barButtonItemFunctionsTreeGotoParent
            // 
            resources.ApplyResources(this.barButtonItemFunctionsTreeGotoParent, "barButtonItemFunctionsTreeGotoParent");
            this.barButtonItemFunctionsTreeGotoParent.CategoryGuid = new System.Guid("4b06f51b-753c-48d2-ad0f-1adcf05e94d4");
            this.barButtonItemFunctionsTreeGotoParent.Id = 42;
            this.barButtonItemFunctionsTreeGotoParent.Name = "barButtonItemFunctionsTreeGotoParent";
            this.barButtonItemFunctionsTreeGotoParent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFunctionsTreeGotoParent_ItemClick);
            // 
            // barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub
            // 
            resources.ApplyResources(this.barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub, "barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub");
            this.barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub.CategoryGuid = new System.Guid("4b06f51b-753c-48d2-ad0f-1adcf05e94d4");
            this.barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub.Id = 44;
            this.barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub.ImageIndex = 7;
            this.barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub.Name = "barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub";
            // 
            // barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub
            // 
            resources.ApplyResources(this.barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub, "barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub");
            this.barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub.CategoryGuid = new System.Guid("4b06f51b-753c-48d2-ad0f-1adcf05e94d4");
            this.barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub.Id = 45;
            this.barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub.ImageIndex = 7;
            this.barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub.Name = "barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub";
            // 
            // barCheckItemEnableDisableDevice
            // 
            resources.ApplyResources(this.barCheckItemEnableDisableDevice, "barCheckItemEnableDisableDevice");
            this.barCheckItemEnableDisableDevice.CategoryGuid = new System.Guid("192b4f25-2102-4459-84a2-7097ff226c37");
            this.barCheckItemEnableDisableDevice.Id = 46;
            this.barCheckItemEnableDisableDevice.Name = "barCheckItemEnableDisableDevice";
            this.barCheckItemEnableDisableDevice.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemEnableDisableDevice_CheckedChanged);
            // 
            // barButtonItemDeleteDevice
            // 
            resources.ApplyResources(this.barButtonItemDeleteDevice, "barButtonItemDeleteDevice");
            this.barButtonItemDeleteDevice.CategoryGuid = new System.Guid("192b4f25-2102-4459-84a2-7097ff226c37");
            this.barButtonItemDeleteDevice.Id = 47;
            this.barButtonItemDeleteDevice.Name = "barButtonItemDeleteDevice";
            this.barButtonItemDeleteDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteDevice_ItemClick);
            // 
            // barButtonItemDeleteDeviceTree
            // 
            resources.ApplyResources(this.barButtonItemDeleteDeviceTree, "barButtonItemDeleteDeviceTree");
            this.barButtonItemDeleteDeviceTree.CategoryGuid = new System.Guid("192b4f25-2102-4459-84a2-7097ff226c37");
            this.barButtonItemDeleteDeviceTree.Id = 48;
            this.barButtonItemDeleteDeviceTree.Name = "barButtonItemDeleteDeviceTree";
            this.barButtonItemDeleteDeviceTree.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteDeviceTree_ItemClick);
            // 
            // barButtonItemBusTopologyTreeRename
            // 
            resources.ApplyResources(this.barButtonItemBusTopologyTreeRename, "barButtonItemBusTopologyTreeRename");
            this.barButtonItemBusTopologyTreeRename.CategoryGuid = new System.Guid("192b4f25-2102-4459-84a2-7097ff226c37");
            this.barButtonItemBusTopologyTreeRename.Id = 49;
            this.barButtonItemBusTopologyTreeRename.Name = "barButtonItemBusTopologyTreeRename";
            // 
            // popupMenuRoomTree
            // 
            this.popupMenuRoomTree.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRoomsTreeAddFloor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRoomTreeRename, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRoomTreeDeletePlanElement, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRoomTreeDeleteFloor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRoomGotoParent, true)});
            this.popupMenuRoomTree.Manager = this.barManager;
            this.popupMenuRoomTree.Name = "popupMenuRoomTree";
            // 
            // popupMenuDeviceSelectionTree
            // 
            this.popupMenuDeviceSelectionTree.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItemNewDevice, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeviceSelectionTreeRename, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeviceSelectionTreeDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeviceSelectionTreeGotoParent, true)});
            this.popupMenuDeviceSelectionTree.Manager = this.barManager;
            this.popupMenuDeviceSelectionTree.Name = "popupMenuDeviceSelectionTree";
            // 
            // popupMenuGroupsTree
            // 
            this.popupMenuGroupsTree.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemNewGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemGroupsTreeRenameGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemGroupsTreeDeleteGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemGroupsTreeRemoveGroupElement, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemGroupsTreeGotoParent, true)});
            this.popupMenuGroupsTree.Manager = this.barManager;
            this.popupMenuGroupsTree.Name = "popupMenuGroupsTree";
            // 
            // xtraTabControlTrees
            // 
            resources.ApplyResources(this.xtraTabControlTrees, "xtraTabControlTrees");
            this.xtraTabControlTrees.Images = this.imageCollectionBarImages;
            this.xtraTabControlTrees.Name = "xtraTabControlTrees";
            this.xtraTabControlTrees.SelectedTabPage = this.xtraTabPageBusTopologyTree;
            this.xtraTabControlTrees.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageRoomsTree,
            this.xtraTabPageDeviceSelectionTree,
            this.xtraTabPageGroupsTree,
            this.xtraTabPageFunctionsTree,
            this.xtraTabPageBusTopologyTree});
            this.xtraTabControlTrees.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControlTrees_SelectedPageChanging);
            this.xtraTabControlTrees.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControlTrees_SelectedPageChanged);
            // 
            // xtraTabPageBusTopologyTree
            // 
            this.xtraTabPageBusTopologyTree.ImageIndex = 0;
            this.xtraTabPageBusTopologyTree.Name = "xtraTabPageBusTopologyTree";
            resources.ApplyResources(this.xtraTabPageBusTopologyTree, "xtraTabPageBusTopologyTree");
            // 
            // xtraTabPageRoomsTree
            // 
            this.xtraTabPageRoomsTree.ImageIndex = 2;
            this.xtraTabPageRoomsTree.Name = "xtraTabPageRoomsTree";
            resources.ApplyResources(this.xtraTabPageRoomsTree, "xtraTabPageRoomsTree");
            // 
            // xtraTabPageDeviceSelectionTree
            // 
            this.xtraTabPageDeviceSelectionTree.ImageIndex = 1;
            this.xtraTabPageDeviceSelectionTree.Name = "xtraTabPageDeviceSelectionTree";
            resources.ApplyResources(this.xtraTabPageDeviceSelectionTree, "xtraTabPageDeviceSelectionTree");
            // 
            // xtraTabPageGroupsTree
            // 
            this.xtraTabPageGroupsTree.ImageIndex = 3;
            this.xtraTabPageGroupsTree.Name = "xtraTabPageGroupsTree";
            resources.ApplyResources(this.xtraTabPageGroupsTree, "xtraTabPageGroupsTree");
            // 
            // xtraTabPageFunctionsTree
            // 
            resources.ApplyResources(this.xtraTabPageFunctionsTree, "xtraTabPageFunctionsTree");
            this.xtraTabPageFunctionsTree.ImageIndex = 4;
            this.xtraTabPageFunctionsTree.Name = "xtraTabPageFunctionsTree";
            // 
            // popupMenuFunctionsTree
            // 
            this.popupMenuFunctionsTree.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barFunctionTreeAddFunctionSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFunctionsTreeRename, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFunctionsTreeDeleteFunction, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFunctionsTreeGotoParent, true)});
            this.popupMenuFunctionsTree.Manager = this.barManager;
            this.popupMenuFunctionsTree.Name = "popupMenuFunctionsTree";
            // 
            // popupMenuBustopologyTree
            // 
            this.popupMenuBustopologyTree.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSearchDevices),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBusTopologyTreeRename, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemEnableDisableDevice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBustopologyGotoParent, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteDeviceTree, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteDevice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemDeviceIsLinked)});
            this.popupMenuBustopologyTree.Manager = this.barManager;
            this.popupMenuBustopologyTree.Name = "popupMenuBustopologyTree";
            // 
            // barCheckItemDeviceIsLinked
            // 
            resources.ApplyResources(this.barCheckItemDeviceIsLinked, "barCheckItemDeviceIsLinked");
            this.barCheckItemDeviceIsLinked.Id = 50;
            this.barCheckItemDeviceIsLinked.Name = "barCheckItemDeviceIsLinked";
            this.barCheckItemDeviceIsLinked.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControlTrees);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StructureTreeControl";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBarImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRoomTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDeviceSelectionTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGroupsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlTrees)).EndInit();
            this.xtraTabControlTrees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFunctionsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBustopologyTree)).EndInit();
            this.ResumeLayout(false);

        }
    #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollectionBarImages;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRoomTreeDeletePlanElement;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRoomTreeDeleteFloor;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRoomTreeRename;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeviceSelectionTreeDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeviceSelectionTreeRename;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGroupsTreeDeleteGroup;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGroupsTreeRenameGroup;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRoomsTreeAddFloor;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGroupsTreeNewGroup;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGroupsTreeRemoveGroupElement;
        private DevExpress.XtraBars.BarSubItem barSubItemNewGroup;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDummy;
        private DevExpress.XtraBars.BarSubItem barFunctionTreeAddFunctionSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFunctionsTreeDeleteFunction;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFunctionsTreeRename;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFunctionsTreeDisconnectElementFromRole;
        private DevExpress.XtraBars.BarSubItem barSubItemNewDevice;
        private DevExpress.XtraBars.BarButtonItem barButtonSearchDevices;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRoomGotoParent;
        private DevExpress.XtraBars.BarButtonItem barButtonItemBustopologyGotoParent;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeviceSelectionTreeGotoParent;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGroupsTreeGotoParent;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFunctionsTreeGotoParent;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub;
        private DevExpress.XtraBars.BarCheckItem barCheckItemEnableDisableDevice;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteDevice;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteDeviceTree;
        private DevExpress.XtraBars.BarButtonItem barButtonItemBusTopologyTreeRename;
        private DevExpress.XtraBars.BarCheckItem barCheckItemDeviceIsLinked;
        private DevExpress.XtraBars.PopupMenu popupMenuRoomTree;
        private DevExpress.XtraBars.PopupMenu popupMenuDeviceSelectionTree;
        private DevExpress.XtraBars.PopupMenu popupMenuGroupsTree;
        private DevExpress.XtraBars.PopupMenu popupMenuFunctionsTree;
        private DevExpress.XtraBars.PopupMenu popupMenuBustopologyTree;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlTrees;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageBusTopologyTree;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageRoomsTree;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDeviceSelectionTree;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageGroupsTree;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageFunctionsTree;
    }
}
