/*
 * Hosts one structure tree per tree type, each in its own tab page, and switches between them.
 * InitializeTrees creates the trees, wires each to its popup menu and to its drag, key, focus and
 * draw handlers, tags the tab pages and binds the menu buttons to commands. Trees are added to
 * their pages and filled lazily by UpdateStructureTreeBaseControl when their type becomes current.
 * A lock counter pins the current tree type, and UpdateButtons enables only that tab while any
 * lock is held. Selecting a function or virtual-device node replaces a shared selection of
 * connection elements and redraws the plan.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DaliControl.CommandInfrastructure;
using DaliControl.Core.Buildings;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Floors;
using DaliControl.Core.Floors.Commands;
using DaliControl.Core.Functions;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.Selections;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using DaliControl.Forms;
using DaliControl.Resources;
using DaliControl.Resources.Controls.StructureTreeControl_;
using DaliControl.Symbols;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using DaliControl.Core.Devices;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

namespace DaliControl.Controls
{
    /// <summary>
    /// A user control representing a Winforms tree control for a specific structure (rooms, functions, groups ...)
    /// </summary>
    public partial class StructureTreeControl : DevExpress.XtraEditors.XtraUserControl, ISelectionBindable
    {
        /// <summary>
        /// The GoToParent handling  for the device selection tree
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Calls tree which does the checking.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Calls tree which does the checking.")]
        private void barButtonItemDeviceSelectionTreeGotoParent_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Works only after InitializeTrees has stored the device selection tree; this handler
            // checks nothing itself and leaves all checking to the tree.
            this.structureTrees[TreeType.DeviceSelection].GotoParent();
        }

        /// <summary>
        /// The GoTo Parent handling for the groups tree
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Calls tree which does the checking.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Calls tree which does the checking.")]
        private void barButtonItemGroupsTreeGotoParent_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same pattern as the device selection handler, but for the groups tree stored by
            // InitializeTrees.
            this.structureTrees[TreeType.Groups].GotoParent();
        }

        /// <summary>
        /// The GoTo Parent handling for the functions tree
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Calls tree which does the checking.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Calls tree which does the checking.")]
        private void barButtonItemFunctionsTreeGotoParent_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same pattern again, for the functions tree stored by InitializeTrees.
            this.structureTrees[TreeType.Functions].GotoParent();
        }

        /// <summary>
        /// Locks the current tree type.
        /// </summary>
        /// <remarks>Not only one lock can be in place. There may be multiple lock calls. As long as there
        /// are locks in place, the tree type cannot be changed.</remarks>
        public void LockTreeType()
        {
            // Locks nest: each call raises the count, and only the first one, taking it from 0 to
            // 1, records the type to pin and refreshes the tabs. Example: two calls while Rooms is
            // current leave the count at 2 with Rooms pinned. A later call does not move the pin.
            treeTypeLock++;

            if (treeTypeLock == 1)
            {
                // Captured once here, so the pinned tab stays the one that was current when the
                // first lock was taken.
                treeTypeLockTreeType = currentTreeType;

                UpdateButtons();
            }
        }

        /// <summary>
        /// Removes one lock of the tree type
        /// </summary>
        public void UnlockTreeType()
        {
            // Each call must match an earlier LockTreeType. The tabs are refreshed only when the
            // last lock is released and the count reaches 0, so inner unlocks leave them
            // unchanged.
            treeTypeLock--;

            if (treeTypeLock == 0)
            {
                UpdateButtons();
            }
        }

        /// <summary>
        /// Forces to unlock the tree type.
        /// </summary>
        public void ForceUnlockTreeType()
        {
            // Drops all locks at once, regardless of how many lock calls were made.
            // treeTypeLockTreeType keeps its old value, but it is ignored while the count is 0 and
            // replaced by the next first lock.
            this.treeTypeLock = 0;

            UpdateButtons();
        }

        /// <summary>
        /// Updates all trees by creating the data structure and filling the tree with it.
        /// </summary>
        public void UpdateTrees()
        {
            // Rebuilds every tree, not only the visible one. The entry for TreeType.None holds
            // null and is skipped.
            foreach (KeyValuePair<TreeType, StructureTreeBaseControl> entry in this.structureTrees)
            {
                if (this.structureTrees[entry.Key] != null)
                {
                    this.structureTrees[entry.Key].UpdateTree();
                }
            }

            // Runs once, after all trees are rebuilt, so the selected node is set against the
            // refreshed nodes.
            UpdateSelectedNodeFromSelection();
        }

        /// <summary>
        /// Locks the context menus
        /// </summary>
        /// <remarks>Not only one lock can be in place. There may be multiple lock calls. As long as there
        /// are locks in place, the context menus cannot be changed.</remarks>
        public void LockContextMenus()
        {
            // A counter rather than a flag, so nested lock and unlock pairs balance. Each
            // LockContextMenus call needs one UnlockContextMenus call.
            this.contextMenusLock++;
        }

        /// <summary>
        /// Unlocks the context menus
        /// </summary>
        public void UnlockContextMenus()
        {
            this.contextMenusLock--;
        }

        /// <summary>
        /// Changes the connections in the planning view when the function ctree is selected
        /// </summary>
        /// <param name="node"></param>
        public void UpdateFunctionConnectionsForFunctionTree(BaseStructureTreeNode node)
        {
            // Collects the devices whose connections should be drawn. Example: a function with two
            // stubs of two virtual devices each yields four elements, and a device shared by two
            // stubs appears twice. Any other node type, or null, leaves the list empty, which
            // clears the shared selection below.
            List<ISelectable> elements = new List<ISelectable>();

            FunctionStructureTreeNode funcNode = node as FunctionStructureTreeNode;
            FunctionTreeVirtualDeviceStructureTreeNode virtualDeviceNode = node as FunctionTreeVirtualDeviceStructureTreeNode;

            // For a function node, every virtual device of every stub is gathered, and each gets
            // its connected devices filled.
            if (funcNode != null)
            {
                IFunction func = funcNode.Function;

                foreach (IFunctionStub stub in func.Stubs)
                {
                    elements.AddRange(stub.VirtualDevices.Cast<ISelectable>());

                    foreach (IVirtualDevice device in stub.VirtualDevices)
                    {
                        ConnectedDevices.FillConnectedDevices(device);
                    }
                }
            }

            else if (virtualDeviceNode != null)
            {
                // For a single virtual-device node, only that device is added and filled.
                IVirtualDevice device = virtualDeviceNode.Device;
                elements.Add(device);

                ConnectedDevices.FillConnectedDevices(device);
            }

            // The named selection is replaced, not merged. It is cleared first so that devices of
            // the previously selected node no longer show.
            SelectionManager.Instance.Get("FunctionConnectionElements").Clear();
            SelectionManager.Instance.Get("FunctionConnectionElements").AddRange(elements);

            // Both MainForm.Instance and its planning view may be absent; then only the selection
            // changes and no redraw happens.
            if (MainForm.Instance != null && MainForm.Instance.PlanningView != null)
            {
                // Force update of planning view is only interested if it is allowed to build the
                // connection lines
                MainForm.Instance.PlanningView.Refresh();
            }
        }

        /// <summary>
        /// Updates the selected XtraTabPage after the initialization of the user control
        /// </summary>
        internal void UpdateSelectedPage()
        {
            // Maps the current tree type to its tab page. TreeType.None and any other value leave
            // the selected tab unchanged.
            switch (this.currentTreeType)
            {
                
                case TreeType.BusTopology:
                    this.xtraTabControlTrees.SelectedTabPage = this.xtraTabPageBusTopologyTree;
                    break;
                case TreeType.DeviceSelection:
                    this.xtraTabControlTrees.SelectedTabPage = this.xtraTabPageDeviceSelectionTree;
                    break;

                case TreeType.Rooms:
                    this.xtraTabControlTrees.SelectedTabPage = this.xtraTabPageRoomsTree;
                    break;

                case TreeType.Groups:
                    this.xtraTabControlTrees.SelectedTabPage = this.xtraTabPageGroupsTree;
                    break;

                case TreeType.Functions:
                    this.xtraTabControlTrees.SelectedTabPage = this.xtraTabPageFunctionsTree;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Gets the tree control for the specified tree type.
        /// </summary>
        /// <param name="treeType">The type of tree to fetch.</param>
        /// <returns>Tree control containing the specified tree.</returns>
        internal StructureTreeBaseControl GetTreeControl(TreeType treeType)
        {
            // Returns null for TreeType.None, which InitializeTrees stores as null, so callers
            // must check for that.
            return structureTrees[treeType];
        }

        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "style")]
        internal void BuildingCustomDrawGetData(object sender, StructureTreeCustomDrawDataEventArgs e)
        {
            // Fills the draw arguments from the symbol definition found under the node's SymbolID.
            // The node, the definition and a true result from GetFontStyleAndColor are all
            // required. If any of them is missing, the arguments keep whatever style and color
            // they already had.
            BaseStructureTreeNode node = e.Node;
            if (node != null)
            {
                Definition def = Manager.Instance[node.SymbolID];
                if (def != null)
                {
                    // Regular and black are only starting values passed by reference. They reach
                    // the arguments only when GetFontStyleAndColor returns true.
                    FontStyle style = FontStyle.Regular;
                    Color color = Color.Black;
                    if (def.TextParams.GetFontStyleAndColor(ref style, ref color))
                    {
                        e.Style = style;
                        e.TextColor = color;
                    }
                }
            }
        }

        protected virtual void OnCurrentTreeTypeChanged(TreeType newTreeType)
        {
            // The old type must be read before UpdateStructureTreeBaseControl, which overwrites
            // currentTreeType, so that the event can report what was shown before.
            TreeType oldType = this.currentTreeType;

            // With refill false, an already filled tree is shown as it is, and only an empty one
            // is built.
            this.UpdateStructureTreeBaseControl(newTreeType, false);

            ((ISelectionBindable)this).Update(null);

            // The event is raised only when a handler is attached, after the switch and the
            // selection update are done, so handlers see the new tree as current.
            if (this.currentTreeTypeChanged != null)
            {
                currentTreeTypeChanged(this, new CurrentTreeTypeChangedEventArgs(oldType)
                {
                    // Indicates the currenttree type changed because we pressed the mouse button on a workspace tab 
                    TreeChangeByUserAction = this._treeChangeByUserAction 
                });
            }
        }

        /// <summary>
        /// Initializes the image collection bar items.
        /// </summary>
        private void InitializeImageCollectionBarItems()
        {
            // Clearing first lets the method run again without appending duplicates. The add order
            // fixes each image's index, 0 to 7, matching the number in its resource name.
            imageCollectionBarImages.Clear();
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._0_Bustopologie);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._1_cpu);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._2_house);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._3_Workflow_Grouping2);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._4_gear);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._5_delete2);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._6_add2);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._7_RemoveGroupElement);
        }

        /// <summary>
        /// Initializes the tree structure trees representaions
        /// </summary>
        private void InitializeTrees()
        {
            // TreeType.None is kept as an explicit null entry, so lookups for it yield null. Every
            // loop over structureTrees must therefore skip null values.
            this.structureTrees[TreeType.None] = null;

            // Each tree gets its popup menu, a handler that prepares that menu, and the drag, key,
            // focus and custom-draw handlers it supports. The rooms tree accepts drag over and
            // drop and decides which nodes can be dragged, but has no drag-enter handler.
            this.structureTrees[TreeType.Rooms] = new StructureTreeBaseControl(TreeType.Rooms);
            this.structureTrees[TreeType.Rooms].PopupMenu = this.popupMenuRoomTree;
            this.structureTrees[TreeType.Rooms].PreparePopupMenu += new EventHandler<PreparePopupMenuEventArgs>(this.roomsTree_PreparePopupMenu);
            this.structureTrees[TreeType.Rooms].StructureTreeDragOver += new EventHandler<StructureTreeDragEventArgs>(this.roomTree_StructureTreeDragOver);
            this.structureTrees[TreeType.Rooms].StructureTreeDragDrop += new EventHandler<StructureTreeDragEventArgs>(this.roomTree_StructureTreeDragDrop);
            this.structureTrees[TreeType.Rooms].StructureTreeCanDrag +=new EventHandler<StructureTreeCanDragEventArgs>(this.roomsTree_StructureTreeCanDrag);
            this.structureTrees[TreeType.Rooms].StructureTreeKeyUp += new EventHandler<StructureTreeKeyEventArgs>(roomsTree_StructureTreeKeyUp);
            this.structureTrees[TreeType.Rooms].FocusedNodeChanged += new EventHandler<StructureTreeFocusedNodeChanged>(StructureTreeControl_FocusedNodeChanged);
                        
            this.structureTrees[TreeType.Rooms].StructureTreeCustomDrawGetData += new EventHandler<StructureTreeCustomDrawDataEventArgs>(this.roomsTree_StructureTreeCutomDrawGetData);
            
            // The groups tree handles drag enter, drag over and drop, and decides itself which
            // nodes may be dragged.
            this.structureTrees[TreeType.Groups] = new StructureTreeBaseControl(TreeType.Groups);
            this.structureTrees[TreeType.Groups].PopupMenu = this.popupMenuGroupsTree;
            this.structureTrees[TreeType.Groups].PreparePopupMenu += new EventHandler<PreparePopupMenuEventArgs>(this.groupsTree_PreparePopupMenu);
            this.structureTrees[TreeType.Groups].StructureTreeDragEnter += new EventHandler<StructureTreeDragEventArgs>(this.groupsTree_StructureTreeDragEnter);
            this.structureTrees[TreeType.Groups].StructureTreeDragOver += new EventHandler<StructureTreeDragEventArgs>(this.groupsTree_StructureTreeDragOver);
            this.structureTrees[TreeType.Groups].StructureTreeDragDrop += new EventHandler<StructureTreeDragEventArgs>(this.groupsTree_StructureTreeDragDrop);
            this.structureTrees[TreeType.Groups].StructureTreeCanDrag += new EventHandler<StructureTreeCanDragEventArgs>(this.groupsTree_StructureTreeCanDrag);
            this.structureTrees[TreeType.Groups].FocusedNodeChanged += new EventHandler<StructureTreeFocusedNodeChanged>(StructureTreeControl_FocusedNodeChanged);
            this.structureTrees[TreeType.Groups].StructureTreeKeyUp += new EventHandler<StructureTreeKeyEventArgs>(groupsTree_StructureTreeKeyUp);

            this.structureTrees[TreeType.Groups].StructureTreeCustomDrawGetData += new EventHandler<StructureTreeCustomDrawDataEventArgs>(this.groupsTree_StructureTreeCutomDrawGetData);

            // The functions tree is wired as a drop target only: it has drag enter, drag over and
            // drop handlers but no can-drag handler.
            this.structureTrees[TreeType.Functions] = new StructureTreeBaseControl(TreeType.Functions);
            this.structureTrees[TreeType.Functions].PopupMenu = this.popupMenuFunctionsTree;
            this.structureTrees[TreeType.Functions].PreparePopupMenu += new EventHandler<PreparePopupMenuEventArgs>(this.functionsTree_PreparePopupMenu);
                        
            this.structureTrees[TreeType.Functions].StructureTreeDragDrop += new EventHandler<StructureTreeDragEventArgs>(this.functionsTree_StructureTreeDragDrop);
            this.structureTrees[TreeType.Functions].StructureTreeDragEnter += new EventHandler<StructureTreeDragEventArgs>(this.functionsTree_StructureTreeDragEnter);
            this.structureTrees[TreeType.Functions].StructureTreeDragOver += new EventHandler<StructureTreeDragEventArgs>(this.functionsTree_StructureTreeDragOver);
            this.structureTrees[TreeType.Functions].FocusedNodeChanged += new EventHandler<StructureTreeFocusedNodeChanged>(StructureTreeControl_FocusedNodeChanged);
            this.structureTrees[TreeType.Functions].StructureTreeKeyUp += new EventHandler<StructureTreeKeyEventArgs>(functionsTree_StructureTreeKeyUp);

            this.structureTrees[TreeType.Functions].StructureTreeCustomDrawGetData += new EventHandler<StructureTreeCustomDrawDataEventArgs>(this.functionsTree_StructureTreeCustomDrawGetData);

            // The device selection tree is wired as a drag source only; no drop handlers are
            // attached.
            this.structureTrees[TreeType.DeviceSelection] = new StructureTreeBaseControl(TreeType.DeviceSelection);
            this.structureTrees[TreeType.DeviceSelection].PopupMenu = this.popupMenuDeviceSelectionTree;
            this.structureTrees[TreeType.DeviceSelection].PreparePopupMenu += new EventHandler<PreparePopupMenuEventArgs>(this.deviceSelectionTree_PreparePopupMenu);            
            this.structureTrees[TreeType.DeviceSelection].StructureTreeCanDrag += new EventHandler<StructureTreeCanDragEventArgs>(this.deviceSelectionTree_StructureTreeCanDrag);
            this.structureTrees[TreeType.DeviceSelection].FocusedNodeChanged += new EventHandler<StructureTreeFocusedNodeChanged>(StructureTreeControl_FocusedNodeChanged);
            this.structureTrees[TreeType.DeviceSelection].StructureTreeKeyUp += new EventHandler<StructureTreeKeyEventArgs>(this.deviceSelectionTree_StructureTreeKeyUp);

            this.structureTrees[TreeType.DeviceSelection].StructureTreeCustomDrawGetData += new EventHandler<StructureTreeCustomDrawDataEventArgs>(this.deviceSelectionTree_StructureTreeCutomDrawGetData);

            // The bus topology tree uses one handler for both drag enter and drag over. It also
            // hooks the moments before and after its own DoDragDrop, and has no key handler.
            this.structureTrees[TreeType.BusTopology] = new StructureTreeBaseControl(TreeType.BusTopology);
            this.structureTrees[TreeType.BusTopology].PopupMenu = this.popupMenuBustopologyTree;
            this.structureTrees[TreeType.BusTopology].PreparePopupMenu += new EventHandler<PreparePopupMenuEventArgs>(this.busTopologyTree_PreparePopupMenu);            
            this.structureTrees[TreeType.BusTopology].StructureTreeCanDrag += new EventHandler<StructureTreeCanDragEventArgs>(this.busTopologyTree_StructureTreeCanDrag);
            this.structureTrees[TreeType.BusTopology].FocusedNodeChanged += new EventHandler<StructureTreeFocusedNodeChanged>(StructureTreeControl_FocusedNodeChanged);
            this.structureTrees[TreeType.BusTopology].StructureTreeCustomDrawGetData += new EventHandler<StructureTreeCustomDrawDataEventArgs>(this.busTopologyTree_StructureTreeCutomDrawGetData);
            this.structureTrees[TreeType.BusTopology].StructureTreeDragEnter += new EventHandler<StructureTreeDragEventArgs>(this.busTopologyTree_StructureTreeDragEnterOrOver);
            this.structureTrees[TreeType.BusTopology].StructureTreeDragOver +=new EventHandler<StructureTreeDragEventArgs>(this.busTopologyTree_StructureTreeDragEnterOrOver);
            this.structureTrees[TreeType.BusTopology].StructureTreeDragDrop += new EventHandler<StructureTreeDragEventArgs>(this.busTopologyTree_StructureTreeDragDrop);
            this.structureTrees[TreeType.BusTopology].StructureTreeBeforeDoDragDrop += new EventHandler<StructureTreeEventArgs>(this.busTopologyTree_StructureTreeBeforeDoDragDrop);
            this.structureTrees[TreeType.BusTopology].StructureTreeAfterDoDragDrop += new EventHandler<StructureTreeEventArgs>(this.busTopologyTree_StructureTreeAfterDoDragDrop);

            // Let all trees fill their tab pages
            foreach (KeyValuePair<TreeType, StructureTreeBaseControl> entry in structureTrees)
            {
                // Fill docking makes each tree take its whole tab page once it is added; null
                // entries are skipped.
                if (entry.Value != null)
                {
                    entry.Value.Dock = DockStyle.Fill;
                }
            }

            // TreeType.None gets no tab page; only the five real tree types are mapped.
            this.treeTypeToTabPages[TreeType.Rooms] = this.xtraTabPageRoomsTree;
            this.treeTypeToTabPages[TreeType.DeviceSelection] = this.xtraTabPageDeviceSelectionTree;
            this.treeTypeToTabPages[TreeType.Groups] = this.xtraTabPageGroupsTree;
            this.treeTypeToTabPages[TreeType.Functions] = this.xtraTabPageFunctionsTree;
            this.treeTypeToTabPages[TreeType.BusTopology] = this.xtraTabPageBusTopologyTree;

            // Fill tab pages with TreeTypes and disable disabled pages
            foreach (KeyValuePair<TreeType, XtraTabPage> entry in this.treeTypeToTabPages)
            {
                // The tag lets a tab page be mapped back to its tree type. Disabled types are
                // switched off here and again in every UpdateButtons call, so locking and
                // unlocking never re-enable them.
                entry.Value.Tag = entry.Key;
                if (this.disabledTreeTypes.Contains(entry.Key))
                {
                    entry.Value.Enabled = false;
                }
            }

            // Binds the popup menu buttons to their commands. This needs at least one building in
            // the repository; see the last line of InitializeCommandBindings.
            InitializeCommandBindings();
        }

        /// <summary>
        /// Updates the structure tree in the child window provider according to the input type.
        /// </summary>
        /// <param name="newTreeType">New type of the structure tree.</param>
        /// <param name="refill">Indicates whether the structure tree will be refilled - The Treelist will be rebuilt</param>
        private void UpdateStructureTreeBaseControl(TreeType newTreeType, bool refill)
        {
            StructureTreeBaseControl oldControl = this.structureTrees[this.currentTreeType];

            // Set before the lookups below, which all go through currentTreeType. Example:
            // switching from Rooms to Groups for the first time finds the Groups page empty, adds
            // the control, sees no root node and fills it. Switching back to Rooms with refill
            // false finds the control on its page with a root node and returns without a rebuild.
            this.currentTreeType = newTreeType;
            
            StructureTreeBaseControl newControl = this.structureTrees[this.currentTreeType];

            // Controls are placed on their tab page lazily, the first time their type becomes
            // current. A page that already holds a control is left alone.
            if (this.structureTrees[this.currentTreeType] != null)
            {
                // Add control to tab page if not already on page
                if (this.treeTypeToTabPages[this.currentTreeType].Controls.Count == 0)
                {
                    this.treeTypeToTabPages[this.currentTreeType].Controls.Add(newControl);
                }
            }
            else
            {
                // The tree type was deactivated. Remove visibility
                if (this.treeTypeToTabPages[this.currentTreeType].Controls.Count > 0)
                {
                    // A null entry means the type has no tree, so anything on its page is removed.
                    this.treeTypeToTabPages[this.currentTreeType].Controls.Clear();
                }
            }


            // Without a tree control there is nothing to configure or fill.
            if (newControl == null)
            {
                return;
            }

            // Column IA is visible only for the bus topology tree
            newControl.ColumnIAVisible = (newTreeType == TreeType.BusTopology);

            // RootNode null means the tree was never filled. With refill true, the tree is rebuilt
            // even when it is already filled.
            if (!refill && newControl.RootNode != null)
            {
                // We refill only on missing data, like a new project is loaded
                // otherwise we give a hold on refilling for performance
                return;
            }
            
            structureTrees[newTreeType].UpdateTree();
            
        }

        /// <summary>
        /// Binds all commands to the buttons and adds the binding to the command binding manager.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "No parameter checking required")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeCommandBindings()
        {
            // Registers each popup button with the command type it triggers through the shared
            // CommandBindingsManager. Several menus share RenameCommonCommand, and two share
            // DeletePlanElementProxyCommand.
            CommandBindingsManager.Instance.AddRange(new[]
            {
                new DevExpressCommandBinding(barButtonSearchDevices, typeof(ScanDevicesCommand)),
                new DevExpressCommandBinding(barButtonItemBusTopologyTreeRename, typeof(RenameCommonCommand)),
                new DevExpressCommandBinding(barButtonItemRoomTreeDeletePlanElement, typeof(DeletePlanElementProxyCommand), 0),
                new DevExpressCommandBinding(barButtonItemRoomTreeDeleteFloor, typeof(DeleteFloorProxyCommand), 0),
                new DevExpressCommandBinding(barButtonItemRoomTreeRename, typeof(RenameCommonCommand)),
                new DevExpressCommandBinding(barButtonItemRoomsTreeAddFloor, typeof(AddFloorCommand)),                                
                new DevExpressCommandBinding(barButtonItemDeviceSelectionTreeDelete, typeof(DeletePlanElementProxyCommand)),
                new DevExpressCommandBinding(barButtonItemDeviceSelectionTreeRename, typeof(RenameCommonCommand)),
                new DevExpressCommandBinding(barButtonItemGroupsTreeDeleteGroup, typeof(DeleteGroupCommand), 1),
                new DevExpressCommandBinding(barButtonItemGroupsTreeRemoveGroupElement, typeof(RemoveElementFromGroupCommand), 1),
                new DevExpressCommandBinding(barButtonItemGroupsTreeRenameGroup, typeof(RenameCommonCommand)),
                new DevExpressCommandBinding(barButtonItemFunctionsTreeRename, typeof(RenameCommonCommand)),
                new DevExpressCommandBinding(barButtonItemFunctionsTreeDisconnectVirtualDeviceFromFunctionStub, typeof(DisconnectVirtualDeviceFromFunctionStubCommand)),
                new DevExpressCommandBinding(barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub, typeof(DisconnectGroupFromFunctionStubCommand)),
                new DevExpressCommandBinding(barButtonItemFunctionsTreeDeleteFunction, typeof(DeleteFunctionProxyCommand))
            });

            // Must come after AddRange, since the AddFloorCommand instance is looked up from the
            // registered bindings. First() throws InvalidOperationException when the building
            // repository is empty. The floor command always targets the first building.
            CommandBindingsManager.Instance.GetCommandByType<AddFloorCommand>().ParentBuilding = RepositoryService.GetBuildingRepository().First();            
            
        }

        /// <summary>
        /// Checks the drop target to wether the element, defined by the current drag nodes, can be
        /// dropped to the target group common.
        /// </summary>
        /// <param name="targetNode">Node that is the drop target.</param>
        /// <param name="groupCommon">The group common that can be targeted, if present.</param>
        /// <returns>Indicator whether the element can be dropped to the group common.</returns>
        private bool CheckGroupTreeDropTargetForNewDevice(BaseStructureTreeNode targetNode, out IGroupCommon groupCommon)
        {
            // groupCommon is null on every false result, so callers may use it only when the
            // method returns true.
            groupCommon = null;
            if (targetNode is GroupStructureTreeNode)
            {
                GroupStructureTreeNode node = targetNode as GroupStructureTreeNode;
                // A group that has subgroups takes no devices directly; they must be dropped on
                // one of its subgroups.
                if (node.Group.HasSubGroups)
                {
                    return false;
                }

                groupCommon = node.Group;
                return true;
            }
            
            // A subgroup is always a valid target and is returned as the group common.
            if (targetNode is SubGroupStructureTreeNode)
            {
                SubGroupStructureTreeNode node = targetNode as SubGroupStructureTreeNode;
                groupCommon = node.SubGroup;
                return true;
            }

            // Any other node, including the ungrouped devices node, rejects a new device.
            return false;
        }

        /// <summary>
        /// Checks the drop target to wether the element, defined by the current drag nodes, can be
        /// moved to the target group common.
        /// </summary>
        /// <param name="targetNode">Node that is the drop target.</param>
        /// <param name="virtualDevice">The virtual device being the source.</param>
        /// <returns>Indicator whether the element can be moved.</returns>
        private bool CheckGroupTreeDropTargetForMoveDevice(BaseStructureTreeNode targetNode, IVirtualDevice virtualDevice)
        {
            // Unlike adding a new device, moving onto the ungrouped devices node is allowed, so a
            // grouped device can be dragged there.
            if (targetNode is UngroupedVirtualDevicesStructureTreeNode)
            {
                return true;
            }

            if (targetNode is GroupStructureTreeNode)
            {
                // Same rule as for new devices: only a group without subgroups accepts the device
                // directly.
                GroupStructureTreeNode node = targetNode as GroupStructureTreeNode;
                if (node.Group.HasSubGroups)
                {
                    return false;
                }

                return true;
            }

            if (targetNode is SubGroupStructureTreeNode)
            {
                return true;
            }

            // The result depends only on the kind of target node; the device passed in does not
            // change it.
            return false;
        }

        /// <summary>
        /// Recomputes the Enabled state of every tab page from scratch. Example: with Groups locked
        /// and Functions in disabledTreeTypes, only the Groups tab is enabled. With no lock, every
        /// tab except Functions is enabled.
        /// </summary>
        private void UpdateButtons()
        {
            bool isEnabled;

            foreach (KeyValuePair<TreeType, XtraTabPage> entry in this.treeTypeToTabPages)
            {
                // With no lock, every type starts enabled; while locked, only the pinned type
                // does.
                isEnabled = (this.treeTypeLock > 0) ? (entry.Key == this.treeTypeLockTreeType): true;

                // Disabled types override the lock, so even the pinned tab stays off if its type
                // is disabled.
                if (this.disabledTreeTypes.Contains(entry.Key))
                {
                    isEnabled = false;
                }
                
                entry.Value.Enabled = isEnabled;
            }
        }
    }
}
