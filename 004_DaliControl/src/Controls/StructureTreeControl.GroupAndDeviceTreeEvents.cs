/*
 * Handles events from the panel's group tree, device-selection tree and bus-topology tree. Drops
 * and Delete-key presses become commands that are queued on CommandManager, followed by SetMarker
 * with a resource text, so one user action ends with one named marker. The context-menu handlers
 * take shared command instances from CommandBindingsManager and point them at the clicked node.
 * They also rebuild the New Group or New Device submenu from the available templates and enable
 * each item by user level and identify lock. The custom-draw handlers colour device node text by
 * device state and pass other nodes to BuildingCustomDrawGetData; while contextMenusLock is
 * positive, every context menu is disabled.
 */
namespace DaliControl.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;                                         
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.DragDrop;
    using DevExpress.XtraTreeList.Nodes;
    using DaliControl.CommandInfrastructure;
    using DaliControl.Controls.PlanningView;
    using DaliControl.Controls.StructureTree;
    using DaliControl.Core;
    using DaliControl.Core.Buildings;
    using DaliControl.Core.Common;
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Devices;
    using DaliControl.Core.Devices.Commands;
    using DaliControl.Core.GeometryCheck;
    using DaliControl.Core.Groups;
    using DaliControl.Core.Groups.Commands;
    using DaliControl.Core.PlanElements;
    using DaliControl.Core.PlanElements.Commands;
    using DaliControl.Core.Repository;
    using DaliControl.Core.Rooms;
    using DaliControl.Core.Selections;
    using DaliControl.Core.Selections.Commands;
    using DaliControl.Core.StructureTrees;
    using DaliControl.Core.StructureTrees.Nodes;
    using DaliControl.Core.TemplateManager;
    using DaliControl.Core.VirtualDevices;
    using DaliControl.Core.VirtualDevices.Commands;
    using DaliControl.Forms;
    using DaliControl.Resources.Controls;
    using DaliControl.Symbols;
    using DaliControl.Util;
    using XmlLibraryMappingFunctions;
    using Color = System.Drawing.Color;
    using Rectangle = System.Drawing.Rectangle;
    using ICommand = DaliControl.Core.CommandInfrastructure.ICommand;
    using StructureTreeControlResourceDefinition = DaliControl.Resources.Controls.StructureTreeControl;
    using XmlLibraryMappingFunctions = XmlLibraryMappingFunctions;

    public partial class StructureTreeControl : XtraUserControl, ISelectionBindable
    {
        #region Event Handlers

        /// <summary>
        /// Handles a drop on the group tree. A dragged device node is either ungrouped, when
        /// dropped on the ungrouped node, or has its group membership changed, when dropped on a
        /// group or subgroup node. A dragged plan-element selection adds its virtual devices to the
        /// target group and reselects them. Nothing happens while identify is locked or when the
        /// user level misses the level required by the add, remove or selection commands the drop
        /// may queue.
        /// </summary>
        private void groupsTree_StructureTreeDragDrop(object sender, StructureTreeDragEventArgs e)
        {
            if (MainForm.Instance.IsIdentifyLocked ||
                !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddElementsToGroupCommand))) ||
                !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveElementFromGroupCommand))) ||
                !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))) ||
                !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveElementFromGroupCommand)))
            )
                return;

            if (e.Data.GetDataPresent(typeof(BaseStructureTreeNode)))
            {
                BaseStructureTreeNode tmp = e.Data.GetData(typeof(BaseStructureTreeNode)) as BaseStructureTreeNode;

                VirtualDeviceStructureTreeNode vdd = tmp as VirtualDeviceStructureTreeNode;
                IVirtualDevice virtualDevice = null;

                // Only virtual device nodes are handled; a dragged node of any other kind ends the
                // drop without a command.
                if (vdd != null)
                {
                    virtualDevice = vdd.VirtualDevice;
                }
                else
                {
                    return;
                }



                // CheckGroupTreeDropTargetForMoveDevice decides whether the target node accepts
                // this device; when it returns false the drop is ignored.
                if (virtualDevice != null && this.CheckGroupTreeDropTargetForMoveDevice(e.TargetNode, virtualDevice))
                {
                    // Dropping on the ungrouped node removes the device from every group it
                    // belongs to and returns before the group and subgroup checks run.
                    UngroupedVirtualDevicesStructureTreeNode unGroupedVDTree = e.TargetNode as UngroupedVirtualDevicesStructureTreeNode;

                    if (unGroupedVDTree != null)
                    {
                        
                        // The commands are built in one pass over virtualDevice.Groups and handed
                        // to CommandManager in a second pass, so no command is added while that
                        // collection is still being enumerated. For a device in two groups, two
                        // removal commands are queued.
                        List<ICommand> removeDeviceFromGroupCommands = new List<ICommand>();
                        foreach (IGroup group in virtualDevice.Groups)
                        {
                            removeDeviceFromGroupCommands.Add(new RemoveElementFromGroupCommand { VirtualDevice = virtualDevice, Silent = true, Group = group });
                        }

                        foreach (var command in removeDeviceFromGroupCommands)
                        {
                            CommandManager.Instance.Add(command);
                        }

                        // SetMarker is called once, after all removals, under the UnGroupDevice
                        // text. A device with no groups reaches this line with no removal command
                        // queued.
                        CommandManager.Instance.SetMarker(StructureTreeControlResourceDefinition.UnGroupDevice);
                        return;
                    }

                    // At most one of these two casts succeeds for a given target node; when both
                    // are null, no group command is queued.
                    GroupStructureTreeNode groupTree = e.TargetNode as GroupStructureTreeNode;
                    SubGroupStructureTreeNode subGroupTree = e.TargetNode as SubGroupStructureTreeNode;
                    BaseStructureTreeNode draggedNode = null;

                    // draggedNode is read from the drag data again only for a group or subgroup target;
                    // its parent node tells which group the device is dragged out of.
                    if ((groupTree != null) || (subGroupTree != null))
                    {
                        if(e.Data.GetDataPresent(typeof(BaseStructureTreeNode)))
                            draggedNode = e.Data.GetData(typeof(BaseStructureTreeNode)) as BaseStructureTreeNode;
                    }


                    if (groupTree != null)
                    {
                        // The dragged node's parent group is passed as the old group. It is null
                        // when the parent is not a group node, for example for a device dragged
                        // from the ungrouped node.
                        GroupStructureTreeNode parentGroupTreeNode = draggedNode.Parent as GroupStructureTreeNode;

                        ChangeGroupMembership(virtualDevice, groupTree.Group, 
                            ReferenceEquals(parentGroupTreeNode, null) ? null : parentGroupTreeNode.Group);
                        return;
                    }


                    if (subGroupTree != null)
                    {
                        // Same as the group case, for subgroups: a parent that is not a
                        // SubGroupStructureTreeNode gives null, even when that parent is a group
                        // node.
                        SubGroupStructureTreeNode parentSubGroupTreeNode = draggedNode.Parent as SubGroupStructureTreeNode;

                        ChangeGroupMembership(virtualDevice, subGroupTree.SubGroup,     
                            ReferenceEquals(parentSubGroupTreeNode, null) ? null : parentSubGroupTreeNode.SubGroup);
                        return;
                    }
                }

            }
            else if ((e.Data.GetDataPresent(typeof(DragPlanElementsSelection))) &&
                this.CheckGroupTreeDropTargetForNewDevice(e.TargetNode, out IGroupCommon group)  )
            {
                // A selection dragged in from another view. CheckGroupTreeDropTargetForNewDevice
                // has supplied the target group through its out parameter.
                var command = new AddElementsToGroupCommand();
                command.GroupCommon = group;
                DragPlanElementsSelection myData = e.Data.GetData(typeof(DragPlanElementsSelection)) as DragPlanElementsSelection;

                var affectedPlanElements = new List<ISelectable>();
                // Only virtual devices are taken from the selection. For example, three devices
                // and a room add the three devices to the group and put only those three in
                // affectedPlanElements.
                foreach (IPlanElement pe in myData.Selection)
                {
                    if (pe is IVirtualDevice)
                    {
                        command.AddGroupElement(pe as IVirtualDevice);
                        affectedPlanElements.Add(pe as IVirtualDevice);
                    }
                }

                // The add command is queued first. The Default selection is then cleared and
                // refilled with the added devices, so the newly grouped devices end up selected.
                // All three commands come before the single GroupDevices marker.
                CommandManager.Instance.Add(command);
                var selection = new ClearSelectionCommand
                {
                    Selection =
                        SelectionManager.Instance.Get("Default"),
                };
                CommandManager.Instance.Add(selection);
                var addSelectionCommand = new AddToSelectionCommand
                {
                    Selection = SelectionManager.Instance.Get("Default"),
                    Selectables = affectedPlanElements
                };
                CommandManager.Instance.Add(addSelectionCommand);
                CommandManager.Instance.SetMarker(StructureTreeControlResourceDefinition.GroupDevices);
            }
        }

        /// <summary>
        /// In the group tree only virtual device nodes can be dragged; groups, buildings and other
        /// nodes cannot.
        /// </summary>
        private void groupsTree_StructureTreeCanDrag(object sender, StructureTreeCanDragEventArgs e)
        {
            e.CanDrag = e.TreeNode is VirtualDeviceStructureTreeNode;
        }

        /// <summary>
        /// Prepares the group tree's context menu for the clicked node. The delete-group, rename
        /// and remove-from-group commands are shared instances from CommandBindingsManager, so
        /// their targets are overwritten each time the menu opens. A value that does not apply to
        /// the node is set to null, not left over from the previous node.
        /// </summary>
        private void groupsTree_PreparePopupMenu(object sender, PreparePopupMenuEventArgs e)
        {
            // While contextMenusLock is above zero the whole menu is disabled and none of the
            // shared commands are retargeted.
            if (contextMenusLock > 0)
            {
                e.DisableEntireMenu = true;
                return;
            }

            IGroup groupTreeNodeGroup = null;
            IBuilding building = null;
            IVirtualDevice virtualDevice = null;
            IGroup parentGroup = null;
            IGroupGroupTemplate groupGroup = null;
            
            // Depending on the node type, at most one of building, groupGroup, groupTreeNodeGroup
            // and virtualDevice is set. parentGroup is set only for a device directly under a
            // group node.
            if (e.TreeNode is BuildingStructureTreeNode)
            {
                building = ((BuildingStructureTreeNode)e.TreeNode).Building;
            }
            else if (e.TreeNode is GroupGroupStructureTreeNode)
            {
                groupGroup = ((GroupGroupStructureTreeNode)e.TreeNode).GroupGroup;
            }
            else if (e.TreeNode is GroupStructureTreeNode)
            {
                groupTreeNodeGroup = ((GroupStructureTreeNode)e.TreeNode).Group;
            }
            else if (e.TreeNode is VirtualDeviceStructureTreeNode)
            {
                virtualDevice = ((VirtualDeviceStructureTreeNode)e.TreeNode).VirtualDevice;
                if (e.TreeNode.Parent is GroupStructureTreeNode)
                {
                    parentGroup = (e.TreeNode.Parent as GroupStructureTreeNode).Group;
                }
            }

            DeleteGroupCommand deleteGroupCommand = CommandBindingsManager.Instance.GetCommandByType<DeleteGroupCommand>();
            // When the clicked node is not a group node, both Building and Group are null.
            deleteGroupCommand.Building = groupTreeNodeGroup != null ? groupTreeNodeGroup.Building : null;
            deleteGroupCommand.Group = groupTreeNodeGroup;

            RenameCommonCommand renamecommonCommand = CommandBindingsManager.Instance.GetCommandByType<RenameCommonCommand>();
            // The rename target is chosen in the order group, device, building. A group-group node
            // or any other node gives null.
            renamecommonCommand.Common = groupTreeNodeGroup != null ? (ICommon)groupTreeNodeGroup : (virtualDevice != null ? (ICommon)virtualDevice : (building != null ? (ICommon)building : null));

            // Rename is enabled only when a node was clicked and that node allows name editing.
            // This check does not look at whether a rename target was found.
            renamecommonCommand.Enabled = (e.TreeNode != null) && e.TreeNode.CanEditName;

            RemoveElementFromGroupCommand removeElementFromGroupCommand = CommandBindingsManager.Instance.GetCommandByType<RemoveElementFromGroupCommand>();
            // A device whose parent is not a group node gets a null Group, for example a device
            // under the ungrouped node.
            removeElementFromGroupCommand.VirtualDevice = virtualDevice;
            removeElementFromGroupCommand.Group = parentGroup;

            // The New Group submenu is emptied and rebuilt on every opening, between BeginUpdate
            // and EndUpdate.
            barSubItemNewGroup.BeginUpdate();
            ClearSubItemLinks(barSubItemNewGroup);
            bool anythingAdded = false;

            var availableGroupTemplates = TemplateManager.GetAvailableGroupTemplates();
            // Items are added only for a group-group node, from the templates whose GroupGroup id
            // equals the clicked one. For any other node the submenu stays empty and is disabled
            // below.
            if (groupGroup != null)
            {
                foreach (IGroupTemplate groupTemplate in availableGroupTemplates.Where(groupParam => groupParam.GroupGroup.Id == groupGroup.Id))
                {
                    // Templates hidden from the menu are listed only when
                    // CoreGlobals.ShowInvisibleItems is set.
                    if (groupTemplate.VisibleInMenue || CoreGlobals.ShowInvisibleItems)
                    {
                        anythingAdded = true;

                        // The template is kept in Tag, next to the shared click handler. Under
                        // identify lock, or when the user level misses AddGroupCommand's level,
                        // the item is still listed but disabled.
                        BarButtonItem buttonCommand = new BarButtonItem(barManager, groupTemplate.Name);
                        buttonCommand.ItemClick += GenericNewGroupItemClick;
                        buttonCommand.Tag = groupTemplate;
                        buttonCommand.Enabled =
                            !MainForm.Instance.IsIdentifyLocked &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddGroupCommand)));
                        ExtendedParameterObject bothStates = new ExtendedParameterObject();

                        // The glyph is taken from the symbol image cache for the template's
                        // SymbolId, with a newly created ExtendedParameterObject.
                        buttonCommand.Glyph = SymbolImageCollectionCache.Instance.Get(groupTemplate.SymbolId, bothStates);
                        barSubItemNewGroup.ItemLinks.Add(buttonCommand);
                    }
                }
            }

            barSubItemNewGroup.EndUpdate();

            // Go-to-parent is enabled from the group tree's own CanGotoParent.
            barButtonItemGroupsTreeGotoParent.Enabled = this.structureTrees[TreeType.GroupTree].CanGotoParent(); 

            // anythingAdded is set for every listed item, enabled or not, so a submenu that holds
            // only disabled items is still enabled.
            barSubItemNewGroup.Enabled = anythingAdded;
        }
        
        /// <summary>
        /// Delete on a group node queues a DeleteGroupCommand for that group and its building,
        /// followed by the DeleteGroup marker. Any other key, a missing node, or a node of another
        /// kind does nothing. Unlike the context menu, a new command instance is used here rather
        /// than the shared one.
        /// </summary>
        private void groupsTree_StructureTreeKeyUp(object sender, StructureTreeKeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete) 
                return;

            if (e.Node == null) 
                return;

            if (MainForm.Instance.IsIdentifyLocked ||
                !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DeleteGroupCommand))))
                return;

            if (e.Node is GroupStructureTreeNode)
            {
                GroupStructureTreeNode gsn = (GroupStructureTreeNode)e.Node;
                IGroup group = gsn.Group;              

                DeleteGroupCommand deleteGroupCommand = new DeleteGroupCommand();
                deleteGroupCommand.Building = group.Building;
                deleteGroupCommand.Group = group;
                
                CommandManager.Instance.Add(deleteGroupCommand);
                CommandManager.Instance.SetMarker(StructureTreeControlResourceDefinition.DeleteGroup);
            }
        }

        /// <summary>
        /// Group tree nodes are drawn only through BuildingCustomDrawGetData, so device nodes in
        /// this tree get no state colouring from this handler.
        /// </summary>
        private void groupsTree_StructureTreeCutomDrawGetData(object sender, StructureTreeCustomDrawDataEventArgs e)
        {
            this.BuildingCustomDrawGetData(sender, e);
        }

        /// <summary>
        /// In the device-selection tree a device node can be dragged only if its device is visible
        /// in the plan.
        /// </summary>
        private void deviceSelectionTree_StructureTreeCanDrag(object sender, StructureTreeCanDragEventArgs e)
        {
            VirtualDeviceStructureTreeNode node = e.TreeNode as VirtualDeviceStructureTreeNode;
            e.CanDrag = node != null && node.VirtualDevice.VisibleInPlan;
        }

        /// <summary>
        /// Prepares the device-selection tree's context menu. It retargets the shared delete and
        /// rename commands and rebuilds the New Device submenu from the templates that fit the
        /// clicked node.
        /// </summary>
        void deviceSelectionTree_PreparePopupMenu(object sender, PreparePopupMenuEventArgs e)
        {
            if(contextMenusLock > 0)
            {
                e.DisableEntireMenu = true;
                return;
            }


            // common is the device or building behind the node; for any other node it stays null.
            ICommon common = null;
            if (e.TreeNode is VirtualDeviceStructureTreeNode)
            {
                common = ((VirtualDeviceStructureTreeNode)e.TreeNode).VirtualDevice;
            }
            else if (e.TreeNode is BuildingStructureTreeNode)
            {
                common = ((BuildingStructureTreeNode)e.TreeNode).Building;
            }

            IPlanElement virtualDeviceCommon = common as IPlanElement;

            DeletePlanElementProxyCommand deletePlanElementCommand =
                CommandBindingsManager.Instance.GetCommandByType<DeletePlanElementProxyCommand>();

            // Only a virtual device or a room is put in the list. Anything else, null included,
            // gives the delete command an empty list.
            Selection selectedPlanElements = new Selection();
            if (virtualDeviceCommon is IVirtualDevice)
            {
                selectedPlanElements.Add((ISelectable)virtualDeviceCommon);
            }
            else if (virtualDeviceCommon is IRoom)
            {
                selectedPlanElements.Add((ISelectable)virtualDeviceCommon);
            }

            deletePlanElementCommand.PlanElements = selectedPlanElements.Cast<IPlanElement>().ToList();
            deletePlanElementCommand.PlanningView = (IPlanningViewControl)MainForm.Instance.PlanningView;

            RenameCommonCommand renamecommonCommand = CommandBindingsManager.Instance.GetCommandByType<RenameCommonCommand>();
            renamecommonCommand.Common = common;
            // As in the group tree, rename is enabled by the node's CanEditName, whatever common
            // turned out to be.
            renamecommonCommand.Enabled = (e.TreeNode != null) && e.TreeNode.CanEditName;

            bool anythingAdded = false;
            barSubItemNewDevice.BeginUpdate();
            ClearSubItemLinks(barSubItemNewDevice);
            // Matching templates are collected first so they can be sorted before any menu item is
            // created.
            List<IVirtualDeviceTemplate> buttonCommandList = new List<IVirtualDeviceTemplate>();

            // Three node kinds offer templates. A device-group node offers its group's templates
            // that have not reached their maximum device count. A device node with exactly one
            // stub hidden in the tree offers what fits that stub. A stub node offers what fits
            // itself.
            if (e.TreeNode is VirtualDeviceGroupStructureTreeNode)
            {
                VirtualDeviceGroupStructureTreeNode virtualDeviceGroupStructureTreeNode = (VirtualDeviceGroupStructureTreeNode)e.TreeNode;
                if (virtualDeviceGroupStructureTreeNode.VirtualDeviceGroup is IVirtualDeviceGroup)
                {
                    IVirtualDeviceGroup virtualDeviceGroup = (IVirtualDeviceGroup)virtualDeviceGroupStructureTreeNode.VirtualDeviceGroup;

                    List<IVirtualDeviceTemplate> buttonCommandListOfVirtualDeviceGroup =
                        TemplateManager.GetVirtualDeviceTemplatesInVirtualDeviceGroup(virtualDeviceGroup.Id);

                    foreach (IVirtualDeviceTemplate temp in buttonCommandListOfVirtualDeviceGroup)
                    {
                        if (!TemplateManager.IsMaxDeviceCountReached(temp))
                        {
                            if (temp.VisibleInMenu || CoreGlobals.ShowInvisibleItems) /// show invisible items for development and testing purposes
                            {
                                anythingAdded = true;
                                buttonCommandList.Add(temp);
                            }
                        }
                    }
                }
            }
            else if (e.TreeNode is VirtualDeviceStructureTreeNode)
            {
                VirtualDeviceStructureTreeNode virtualDeviceStructureTreeNode = (VirtualDeviceStructureTreeNode)e.TreeNode;
                // When the device's only stub is not shown in the tree, the stub has no node of
                // its own, so its child templates are offered on the device node instead.
                if ((virtualDeviceStructureTreeNode.VirtualDevice.Stubs.Count() == 1) && !virtualDeviceStructureTreeNode.VirtualDevice.Stubs[0].VisibleInTree)
                {
                    IVirtualDeviceTemplate[] availableChildTempIds = TemplateManager.GetPossibleVirtualDevicesForStub(virtualDeviceStructureTreeNode.VirtualDevice.Stubs[0].StubTypeTemplate.Id);


                    foreach (IVirtualDeviceTemplate tempTemplate in availableChildTempIds)
                    {
                        // A template is offered only if the stub can still take at least one more
                        // device of it; a result of zero or less leaves it out.
                        int maxAddable = virtualDeviceStructureTreeNode.VirtualDevice.Stubs[0].GetMaxAddableDevices(tempTemplate);

                        if (maxAddable > 0)
                        {
                            if (tempTemplate.VisibleInMenu || CoreGlobals.ShowInvisibleItems) /// show invisible items for development and testing purposes
                            {
                                anythingAdded = true;
                                buttonCommandList.Add(tempTemplate);
                            }
                        }
                    }
                }
            }
            else if (e.TreeNode is VirtualDeviceStubStructureTreeNode)
            {
                VirtualDeviceStubStructureTreeNode virtualDeviceStubStructureTreeNode = (VirtualDeviceStubStructureTreeNode)e.TreeNode;

                
                IVirtualDeviceTemplate[] availableChildTempIds = TemplateManager.GetPossibleVirtualDevicesForStub(virtualDeviceStubStructureTreeNode.VirtualDeviceStub.StubTypeTemplate.Id);


                foreach (IVirtualDeviceTemplate tempTemplate in availableChildTempIds)
                {
                    // Same limit as in the device case, asked of the stub behind this node.
                    int maxAddable = virtualDeviceStubStructureTreeNode.VirtualDeviceStub.GetMaxAddableDevices(tempTemplate);

                    if (maxAddable > 0)
                    {
                        if (tempTemplate.VisibleInMenu || CoreGlobals.ShowInvisibleItems) /// show invisible items for development and testing purposes
                        {
                            anythingAdded = true;
                            buttonCommandList.Add(tempTemplate);
                        }
                    }
                }
            }

            // Sorted by SortText with string.Compare, which compares by the current culture. For
            // example, templates with sort texts "B" and "A" are listed as A, then B.
            buttonCommandList.Sort(delegate(IVirtualDeviceTemplate temp1, IVirtualDeviceTemplate temp2)
                                     {
                                       return string.Compare(temp1.SortText, temp2.SortText);
                                   });

            foreach (IVirtualDeviceTemplate temp in buttonCommandList)
            {
                AddNewDeviceBarButtonItem(temp);
            }

            barSubItemNewDevice.EndUpdate();

            // Go-to-parent follows the device-selection tree's own CanGotoParent.
            barButtonItemDeviceSelectionTreeGotoParent.Enabled = this.structureTrees[TreeType.DeviceSelection].CanGotoParent(); 

            // As in the group menu, the submenu is enabled when any template was listed, even if
            // all its items are disabled.
            barSubItemNewDevice.Enabled = anythingAdded;
        }

        /// <summary>
        /// Adds the new device bar button item.
        /// </summary>
        /// <param name="virtualDeviceTemplate">The virtual device template.</param>
        private void AddNewDeviceBarButtonItem(IVirtualDeviceTemplate virtualDeviceTemplate)
        {
            // The template is stored in Tag next to the shared GenericNewDeviceItemClick handler,
            // so one handler serves every template item.
            BarButtonItem buttonItem =
                new BarButtonItem(barManager, virtualDeviceTemplate.Name);
            buttonItem.ItemClick += GenericNewDeviceItemClick;
            buttonItem.Tag = virtualDeviceTemplate;
            // The item is enabled only without identify lock and when the user level satisfies all
            // four link and add commands; otherwise it is listed but disabled.
            buttonItem.Enabled = !MainForm.Instance.IsIdentifyLocked &&
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(LinkVirtualDeviceToDeviceCommand))) &&
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(LinkVirtualDeviceToDeviceProxyCommand))) &&
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddVirtualDeviceProxyCommand))) &&
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddVirtualDeviceCommand)));
            ExtendedParameterObject bothStates = new ExtendedParameterObject();

            // Same glyph lookup as for group items: symbol cache by SymbolId with a new
            // ExtendedParameterObject.
            buttonItem.Glyph = SymbolImageCollectionCache.Instance.Get(virtualDeviceTemplate.SymbolId, bothStates);
            barSubItemNewDevice.ItemLinks.Add(buttonItem);
        }

        /// <summary>
        /// Empties the submenu and removes and disposes the items its links pointed to.
        /// </summary>
        private void ClearSubItemLinks(BarSubItem subItem)
        {
            List<BarItem> oldItems = subItem.ItemLinks.Cast<BarItemLink>().Select(link => link.Item).ToList();
            subItem.ItemLinks.Clear();
            foreach (BarItem oldItem in oldItems)
            {
                barManager.Items.Remove(oldItem);
                oldItem.Dispose();
            }
        }


        /// <summary>
        /// Delete on a device node queues a DeletePlanElementProxyCommand for that one device, with
        /// the main form's planning view, followed by the DeletePlanElement marker. Other keys and
        /// other nodes are ignored.
        /// </summary>
        private void deviceSelectionTree_StructureTreeKeyUp(object sender, StructureTreeKeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete) 
                return;

            if (e.Node == null) 
                return;

            if (MainForm.Instance.IsIdentifyLocked ||
                !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DeletePlanElementProxyCommand))))
                return;

            VirtualDeviceStructureTreeNode gsn = e.Node as VirtualDeviceStructureTreeNode;

            if (gsn != null)
            {
                IVirtualDevice virtualDevice = gsn.VirtualDevice;

                IRepository<IBuilding> rep = RepositoryService.GetBuildingRepository();
                IBuilding building = rep[0];

                DeletePlanElementProxyCommand deletePlanElementProxyCommand = new DeletePlanElementProxyCommand();
                deletePlanElementProxyCommand.PlanElements = new List<IPlanElement>(new IPlanElement[]{virtualDevice});
                deletePlanElementProxyCommand.PlanningView = (IPlanningViewControl)MainForm.Instance.PlanningView;
                
                CommandManager.Instance.Add(deletePlanElementProxyCommand);
                CommandManager.Instance.SetMarker(StructureTreeControlResourceDefinition.DeletePlanElement);
            } 
        }

        private void deviceSelectionTree_StructureTreeCutomDrawGetData(object sender, StructureTreeCustomDrawDataEventArgs e)
        {
            // Device nodes are coloured by state. Every other node, including a building, goes to
            // BuildingCustomDrawGetData.
            VirtualDeviceStructureTreeNode virtualDeviceStructureTreeNode = e.Node as VirtualDeviceStructureTreeNode;

            if (virtualDeviceStructureTreeNode != null)
            {
                // The symbol definition is looked up by the node's SymbolID. When it or the node's
                // device is missing, the event args keep their defaults.
                Definition symbolDefinition = Manager.Instance[virtualDeviceStructureTreeNode.SymbolID];

                if (symbolDefinition != null && virtualDeviceStructureTreeNode.VirtualDevice != null)
                {
                    DeviceState deviceState = virtualDeviceStructureTreeNode.VirtualDevice.GetDeviceState();

                    // Regular and black are only starting values passed by ref. They reach the
                    // event args only when GetFontStyleAndColor returns true for the device's
                    // current state.
                    FontStyle fs = FontStyle.Regular;
                    Color fontColor = Color.Black; 

                    if(symbolDefinition.TextParams.GetFontStyleAndColor(deviceState, ref fs, ref fontColor)) 
                    {
                        e.TextColor = fontColor;
                        e.Style = fs;
                    }
                }

            }
            else
            {
                this.BuildingCustomDrawGetData(sender, e);
            }
        }

        /// <summary>
        /// In the bus-topology tree a device node can be dragged if its template's class is
        /// ControlGear or the device has been identified. For example, an unidentified device of
        /// another class cannot be dragged, and non-device nodes never can.
        /// </summary>
        private void busTopologyTree_StructureTreeCanDrag(object sender, StructureTreeCanDragEventArgs e)
        {
            DeviceStructureTreeNode node = e.TreeNode as DeviceStructureTreeNode;

            e.CanDrag = node != null && 
                (node.Device.VirtualDeviceTemplate.DeviceClass == DeviceClass.ControlGear || 
                    node.Device.Identified);
        }

        #endregion


    }
}
