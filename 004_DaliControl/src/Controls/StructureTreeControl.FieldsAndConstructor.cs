/*
 * The rest of StructureTreeControl: its state fields, the constructor that builds the five trees
 * and their tab pages, the focus handler shared by all trees, the rooms tree's drag-over and
 * context menu, the "new group", "new device" and "new function" items of the context menus, the
 * shortcut filter of the bar manager and the sensor lookup the rooms tree's drop uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DaliControl.CommandInfrastructure;
using DaliControl.Controls.PlanningView.Tools.NewDeviceTool;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Common;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Floors;
using DaliControl.Core.Floors.Commands;
using DaliControl.Core.Functions;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DaliControl.Util;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using XmlLibraryMappingFunctions;

namespace DaliControl.Controls
{
    public partial class StructureTreeControl : XtraUserControl, ISelectionBindable
    {
        private readonly Dictionary<TreeType, StructureTreeBaseControl> structureTrees = new Dictionary<TreeType, StructureTreeBaseControl>();
        private readonly Dictionary<TreeType, XtraTabPage> treeTypeToTabPages = new Dictionary<TreeType, XtraTabPage>();
        /// <summary>
        /// Tree types whose tab stays disabled; none are disabled in this program.
        /// </summary>
        private readonly List<TreeType> disabledTreeTypes = new List<TreeType>();
        private TreeType currentTreeType = TreeType.None;
        private TreeType treeTypeLockTreeType;
        private int treeTypeLock;
        private int contextMenusLock;
        private bool _treeChangeByUserAction;
        private bool inUpdatingCheckEnableDisableDevice;
        private DeleteDeviceCommand _deleteDeviceCommand;
        private DeleteDeviceProxyCommand _deleteDeviceTreeCommand;
        private ScanDevicesCommand _scanDevicesCommand;
        private Selection boundSelection;
        private HelpProvider helpProvider;
        private EventHandler<CurrentTreeTypeChangedEventArgs> currentTreeTypeChanged;
        private EventHandler<StructureTreeFocusedNodeChanged> structureTreeFocusedNodeChanged;

        public StructureTreeControl()
        {
            InitializeComponent();
            InitializeImageCollectionBarItems();
            InitializeTrees();
            CurrentTreeType = TreeType.Rooms;
            UpdateButtons();
            BindSelection(null, SelectionManager.Instance.Get("Default"));
        }

        /// <summary>
        /// Every tree reports its focus changes here: the listeners are told, and help, light
        /// fixture visualization and function connections follow the focused node.
        /// </summary>
        private void StructureTreeControl_FocusedNodeChanged(object sender, StructureTreeFocusedNodeChanged e)
        {
            if (structureTreeFocusedNodeChanged != null)
            {
                structureTreeFocusedNodeChanged(this, e);
            }
            UpdateHelpContextForCurrentNode(e.TreeType, e.FocusedNode);
            UpdateLightFixtureVisualization(e.TreeType, e.FocusedNode);
            if (e.TreeType == CurrentTreeType)
            {
                UpdateFunctionConnectionsForFunctionTree(e.FocusedNode);
            }
        }

        /// <summary>
        /// A device node may be dropped on a room, floor or light fixture node, as the drop handler
        /// expects; the device must already be placed.
        /// </summary>
        private void roomTree_StructureTreeDragOver(object sender, StructureTreeDragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (MainForm.Instance.IsIdentifyLocked ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand))))
            {
                return;
            }
            if (!e.Data.GetDataPresent(typeof(BaseStructureTreeNode)))
            {
                return;
            }
            VirtualDeviceStructureTreeNode srcNode = e.Data.GetData(typeof(BaseStructureTreeNode)) as VirtualDeviceStructureTreeNode;
            if (srcNode == null || srcNode.VirtualDevice.Placement == null)
            {
                return;
            }
            if (e.TargetNode is RoomStructureTreeNode || e.TargetNode is FloorStructureTreeNode || e.TargetNode is LightFixtureStructureTreeNode)
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Points the shared delete, rename and add-floor commands of the rooms tree's menu at the
        /// clicked node.
        /// </summary>
        private void roomsTree_PreparePopupMenu(object sender, PreparePopupMenuEventArgs e)
        {
            if (contextMenusLock > 0)
            {
                e.DisableEntireMenu = true;
                return;
            }

            ICommon common = null;
            IFloor floor = null;
            IPlanElement planElement = null;
            if (e.TreeNode is BuildingStructureTreeNode)
            {
                common = ((BuildingStructureTreeNode)e.TreeNode).Building;
            }
            else if (e.TreeNode is FloorStructureTreeNode)
            {
                floor = ((FloorStructureTreeNode)e.TreeNode).Floor;
                common = floor;
            }
            else if (e.TreeNode is RoomStructureTreeNode)
            {
                planElement = ((RoomStructureTreeNode)e.TreeNode).Room;
            }
            else if (e.TreeNode is LightFixtureStructureTreeNode)
            {
                planElement = ((LightFixtureStructureTreeNode)e.TreeNode).LightFixture;
            }
            else if (e.TreeNode is VirtualDeviceStructureTreeNode)
            {
                planElement = ((VirtualDeviceStructureTreeNode)e.TreeNode).VirtualDevice;
            }
            if (planElement != null)
            {
                common = planElement;
            }

            DeletePlanElementProxyCommand deletePlanElementCommand = CommandBindingsManager.Instance.GetCommandByType<DeletePlanElementProxyCommand>();
            deletePlanElementCommand.PlanElements = planElement != null ? new List<IPlanElement> { planElement } : new List<IPlanElement>();
            deletePlanElementCommand.PlanningView = MainForm.Instance.PlanningView;

            DeleteFloorProxyCommand deleteFloorCommand = CommandBindingsManager.Instance.GetCommandByType<DeleteFloorProxyCommand>();
            deleteFloorCommand.Floor = floor;
            deleteFloorCommand.PlanningView = MainForm.Instance.PlanningView;

            RenameCommonCommand renameCommonCommand = CommandBindingsManager.Instance.GetCommandByType<RenameCommonCommand>();
            renameCommonCommand.Common = common;
            renameCommonCommand.Enabled = (e.TreeNode != null) && e.TreeNode.CanEditName;

            barButtonItemRoomTreeDeletePlanElement.Enabled = planElement != null;
            barButtonItemRoomTreeDeleteFloor.Enabled = floor != null;
            barButtonItemRoomGotoParent.Enabled = this.structureTrees[TreeType.Rooms].CanGotoParent();
        }

        /// <summary>
        /// "New group": adds a group of the clicked template to the building.
        /// </summary>
        private void GenericNewGroupItemClick(object sender, ItemClickEventArgs e)
        {
            AddGroupCommand command = new AddGroupCommand();
            command.Building = RepositoryService.GetBuildingRepository().First();
            command.GroupTemplate = (IGroupTemplate)e.Item.Tag;
            if (CommandManager.Instance.Add(command))
            {
                CommandManager.Instance.SetMarker(command.Description);
            }
        }

        /// <summary>
        /// "New device": the new-device tool takes the clicked template (and the stub of the
        /// focused node, when the device goes below another device) and is pushed on the planning
        /// view, where it asks for name and count and places the devices.
        /// </summary>
        private void GenericNewDeviceItemClick(object sender, ItemClickEventArgs e)
        {
            BaseStructureTreeNode node = this.structureTrees[TreeType.DeviceSelection].FocusedNode;
            IVirtualDeviceStub stub = null;
            if (node is VirtualDeviceStubStructureTreeNode)
            {
                stub = ((VirtualDeviceStubStructureTreeNode)node).VirtualDeviceStub;
            }
            else if (node is VirtualDeviceStructureTreeNode)
            {
                stub = ((VirtualDeviceStructureTreeNode)node).VirtualDevice.Stubs[0];
            }
            NewDeviceTool.Instance.NewVirtualDeviceTemplate = (IVirtualDeviceTemplate)e.Item.Tag;
            NewDeviceTool.Instance.VirtualDeviceStub = stub;
            MainForm.Instance.PlanningView.PushTool(NewDeviceTool.Instance);
        }

        /// <summary>
        /// "Add function": adds a function of the clicked template to the building.
        /// </summary>
        private void GenericNewFunctionTemplateItemClick(object sender, ItemClickEventArgs e)
        {
            AddNewFunctionCommand command = new AddNewFunctionCommand();
            command.Building = RepositoryService.GetBuildingRepository().First();
            command.FunctionTemplate = (IFunctionTemplate)e.Item.Tag;
            if (CommandManager.Instance.Add(command))
            {
                CommandManager.Instance.SetMarker(command.Description);
            }
        }

        /// <summary>
        /// Only the control that holds the focus answers shortcuts, as in the planning view.
        /// </summary>
        private void barManager_ShortcutItemClick(object sender, ShortcutItemClickEventArgs e)
        {
            Form parentForm = FindForm();
            if (parentForm != null)
            {
                Control parentFormControl = parentForm.ActiveControl;
                while (parentFormControl != null && parentFormControl != this)
                {
                    parentFormControl = parentFormControl.Parent;
                }
                if (parentFormControl == null)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The light or movement sensor placed on the light fixture, or null.
        /// </summary>
        private IVirtualDevice LightFixtureSensor(ILightFixture lightFixture)
        {
            return lightFixture.Placement.Floor.GetPlanElements(PlanElementVisibility.All).OfType<IVirtualDevice>()
                .FirstOrDefault(device => device.Placement != null && device.Placement.LightFixture == lightFixture &&
                    (device.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.LightSensor ||
                     device.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.MovementSensor));
        }
    }
}
