/*
 * Wraps a tree list that mirrors a hierarchy of structure-tree nodes built by the tree creator for
 * one tree type, and turns mouse, keyboard, drag and edit activity on it into events and commands.
 * UpdateTree fetches a fresh root node and reconciles the visible rows with it by position,
 * restoring expansion and focus. Each row's first column holds the node object itself, and every
 * handler reads it back through GetNodeDataOf. Clicks and arrow keys push clear-and-add selection
 * commands for the node's plan elements, while focus changes raise events behind a re-entrancy
 * flag. Renames are checked in the editor and committed as a command once it closes; drags start
 * past the system drag threshold, and subscribers decide the drop effect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DaliControl.Util;
using DaliControl.Controls.StructureTree;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Common;
using DaliControl.Core.Devices;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.StructureTrees.Creators2;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DaliControl.Symbols;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using DaliControl.Core.TemplateManager;
using DaliControl.CommandInfrastructure;
using System.Windows.Forms.Integration;
using DaliControl.Core.Rooms;
using DaliControl.Core.Floors;
using DaliControl.Core.Buildings;
using DaliControl.Core.LightFixtures;
using Color = System.Drawing.Color;

namespace DaliControl.Controls
{
	public class StructureTreeBaseControl : DevExpress.XtraEditors.XtraUserControl
	{
        /// <summary>
        /// Fixed at construction; picks the tree creator in UpdateTree and switches behaviour in
        /// click, selection and sub-selection logic.
        /// </summary>
        private readonly TreeType treeType;
        /// <summary>
        /// Set only by UpdateTree from the creator's root, so RootNode stays null until the first
        /// successful update.
        /// </summary>
        private BaseStructureTreeNode cachedRootNode;
        /// <summary>
        /// Left-button press position, the origin for the drag-threshold test in
        /// treeList_MouseMove.
        /// </summary>
        private Point mouseStartLocation;
        /// <summary>
        /// True from drag start or enter until DragLeave or DragDrop clears it; while set,
        /// CheckForNodeSelectionChange raises no selection-changed event.
        /// </summary>
        bool isOnDrag;
        /// <summary>
        /// Node whose plan elements were last selected; backs SelectedNode and is the "old" node in
        /// StructureTreeSelectedNodeChanged.
        /// </summary>
        private BaseStructureTreeNode lastSelectedNode;
        /// <summary>
        /// Row painted with the selection colour while a drag hovers over it; changed only through
        /// SetDragTargetNode so old and new rows both repaint.
        /// </summary>
        private TreeListNode dragTargetNode;
        /// <summary>
        /// Pending rename captured by treeList_ValidatingEditor and applied by
        /// treeList_HiddenEditor, which clears the flag so each accepted edit renames once.
        /// </summary>
        private BaseStructureTreeNode doSetCommonNameNode;
        private String doSetCommonNameName;
        private bool doSetCommonName;
        /// <summary>
        /// Node under the last left-button press, or null if the press hit no cell or state image;
        /// MouseMove drags only this node.
        /// </summary>
        BaseStructureTreeNode potentialDragNode;
        /// <summary>
        /// Re-entrancy guard: while true, treeList_FocusedNodeChanged returns at once, so focus
        /// changes made by code or by selection subscribers raise no further events.
        /// </summary>
        private bool inFocusedNodeChanged;
        /// <summary>
        /// Styled fonts made while custom drawing, reused across paints and disposed with the control.
        /// </summary>
        private readonly Dictionary<Tuple<string, float, FontStyle>, Font> customDrawFonts = new Dictionary<Tuple<string, float, FontStyle>, Font>();

        public StructureTreeBaseControl(TreeType treeType)
        {
        	// InitializeComponent must run first because the lines below use treeList and
        	// imageListNodeDragImages, which it creates.
        	InitializeComponent();
        
            this.treeType = treeType;
            //for performance reasons
            treeList.StateImageList = SymbolImageCollectionCache.Instance.ImageCollection;
            // The default drag-indicator images are replaced by the two arrows from the resource
            // image list, each added with white as its colour key.
            treeList.Painter.NodeDragImages.Images.Clear();
            treeList.Painter.NodeDragImages.Images.Add(imageListNodeDragImages.Images[0], System.Drawing.Color.FromArgb(255,255,255));
            treeList.Painter.NodeDragImages.Images.Add(imageListNodeDragImages.Images[1], System.Drawing.Color.FromArgb(255,255,255));
        }

	    #region Public methods

	    #region TreeList-events

	    /// <summary>
        /// Delegate for StructureTreeDragEnter-events
        /// </summary>
        private void treeList_DragEnter(object sender, DragEventArgs e)
        {
            // GetNodeAt yields null unless the pointer is over a cell, state image or footer
            // panel, so subscribers may get a null target node.
            TreeListNode dragNode = GetNodeAt(treeList.PointToClient(new Point(e.X, e.Y)));
            BaseStructureTreeNode dragNodeData = (dragNode != null ? dragNode.GetValue(treeListColumnNodes) as BaseStructureTreeNode : null);
            isOnDrag = true;
            // Moving the highlight to the hovered row makes treeList_CustomDrawNodeCell paint it
            // as the drop target.
            SetDragTargetNode(dragNode);

            OnStructureTreeDragEnter(e, dragNodeData);
        }

        /// <summary>
        /// Delegate for StructureTreeDragOver-events
        /// </summary>
        private void treeList_DragOver(object sender, DragEventArgs e)
        {
            // Same lookup as DragEnter; it repeats on every move so the highlight and the
            // subscriber's chosen effect follow the pointer row by row.
            TreeListNode dropNode = GetNodeAt(treeList.PointToClient(new Point(e.X, e.Y)));
            BaseStructureTreeNode dropNodeData = (dropNode != null ? dropNode.GetValue(treeListColumnNodes) as BaseStructureTreeNode : null);
            isOnDrag = true;
            SetDragTargetNode(dropNode);
            OnStructureTreeDragOver(e, dropNodeData);
        }

        /// <summary>
        /// Delegate for StructureTreeDragLeave-events
        /// </summary>
        private void treeList_DragLeave(object sender, EventArgs e)
        {
            // Subscribers are told first, then the highlight is cleared and the drag flag reset so
            // selection events resume.
            OnStructureTreeDragLeave();
            SetDragTargetNode(null);
            isOnDrag = false;
        }

        /// <summary>
        /// Delegate for structure tree drag drop events
        /// </summary>
        private void treeList_DragDrop(object sender, DragEventArgs e)
        {
            TreeListNode dropNode = GetNodeAt(treeList.PointToClient(new Point(e.X, e.Y)));
            BaseStructureTreeNode dropNodeData = (dropNode != null ? dropNode.GetValue(treeListColumnNodes) as BaseStructureTreeNode : null);
            // Subscribers do the actual drop; the highlight and drag flag are reset only after
            // they return.
            OnStructureTreeDragDrop(e, dropNodeData);
            SetDragTargetNode(null);
            isOnDrag = false;
        }

        /// <summary>
        /// Only the left button records a drag origin; other buttons leave the previous origin and
        /// candidate node unchanged.
        /// </summary>
        private void treeList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseStartLocation = e.Location;
                TreeListNode pressedNode = GetNodeAt(e.Location);
                // Resolving the node now, on the press, means a drag carries the pressed node even
                // though the pointer has moved off it by the time the threshold is passed.
                potentialDragNode = pressedNode != null ? this.GetNodeDataOf(pressedNode) : null;
            }
        }

        /// <summary>
        /// Delegate for TreeList-MouseMove events
        /// </summary>
        private void treeList_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
			var tmpDif = new Point(
                    e.X - mouseStartLocation.X, 
                    e.Y - mouseStartLocation.Y
                );
            // A drag starts only once the pointer leaves the system drag rectangle on either axis;
            // if DragSize is 4 by 4, a move of 3 px right and 3 px down returns, while 5 px right
            // alone goes on.
            if (Math.Abs(tmpDif.X) < SystemInformation.DragSize.Width && Math.Abs(tmpDif.Y) < SystemInformation.DragSize.Height) return;

			// Subscribers to StructureTreeCanDrag may veto; with none, the initial CanDrag value
			// of the event args decides.
			if (!(potentialDragNode != null && OnStructureTreeCanDrag(potentialDragNode))) return;

            DataObject dragObject = new DataObject();
            // The payload is keyed by the BaseStructureTreeNode type, so drop handlers read it
            // back with that type as the format.
            dragObject.SetData(typeof(BaseStructureTreeNode), potentialDragNode);
            isOnDrag = true;
            OnStructureTreeBeforeDoDragDrop(potentialDragNode);
            // DoDragDrop blocks until the drop finishes or is cancelled, so the after-event fires
            // only when the whole operation is over.
            DoDragDrop(dragObject, DragDropEffects.All);
            OnStructureTreeAfterDoDragDrop(potentialDragNode);
        }

        /// <summary>
        /// Delegate for TreeList-MouseUp events
        /// </summary>
	    private void treeList_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-button release opens the context menu, and only when a popup menu has
            // been assigned.
            if (e.Button != MouseButtons.Right) return;
            if (popupMenu == null) return;
            var senderNode = GetNodeAt(e.Location);
            if (senderNode != null)
            	treeList.FocusedNode = senderNode;
            // Subscribers can disable the whole menu; the command bindings refresh just before
            // showing so item states match the focused node.
            if (DoPreparePopupMenu(e))
            {
                CommandBindingsManager.Instance.Update();
                this.popupMenu.ShowPopup(treeList.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Delegate for TreeList-MouseClick events
        /// </summary>
        private void treeList_MouseClick(object sender, MouseEventArgs e)
        {
            var hitInfo = treeList.CalcHitInfo(e.Location);
            if (hitInfo.Node == null) return;
            // Left clicks select everywhere; in the graphics-selection tree any button does, so a
            // right click there also selects on the plan.
            if  (e.Button != MouseButtons.Left && TreeType != TreeType.GraphicsSelectionTree) return;
            // Clicks on expand buttons, indents or empty space are ignored; only the symbol and
            // the text cell select.
            if (hitInfo.HitInfoType == HitInfoType.StateImage || hitInfo.HitInfoType == HitInfoType.Cell)
                RaiseClickSelection(GetNodeDataOf(hitInfo.Node));
        }

        /// <summary>
        /// Delegate for TreeList-MouseDoubleClick events
        /// </summary>
        private void treeList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var hitInfo = treeList.CalcHitInfo(e.Location);
            if (hitInfo.Node == null) return;
            if  (e.Button != MouseButtons.Left) return;
            // Raises the same plan selection as a single click, so double-clicking selects the
            // node's elements again.
            if (hitInfo.HitInfoType == HitInfoType.StateImage || hitInfo.HitInfoType == HitInfoType.Cell)
                RaiseDoubleClickSelection(this.GetNodeDataOf(hitInfo.Node));
        }

        /// <summary>
        /// Delegate for TreeList-FocusedNodeChanged events
        /// </summary>
        private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (inFocusedNodeChanged)
            {
                return;
            }

			// The node is taken from the first selected row rather than from the event args; the
			// focused-node event fires before the selection check so listeners see focus first.
			var newFocusedNode = this.GetNodeDataOf(treeList.Selection[0]);
            OnFocusedNodeChanged(newFocusedNode);
			
			try
            {
                // The guard is set only around the selection check, so changes its subscribers
                // make to focus come back here and return at once.
                inFocusedNodeChanged = true;
				this.CheckForNodeSelectionChange(newFocusedNode);
            }
			finally
			{
				inFocusedNodeChanged = false;
			}
        }

        /// <summary>
        /// Delegate for StructureTreeKeyUp-events
        /// </summary>
        private void treeList_KeyUp(object sender, KeyEventArgs e)
        {
            // While a cell editor is open the keys belong to the editor and are not forwarded.
            if (treeList.ActiveEditor != null) return;
            BaseStructureTreeNode focusedNode = GetNodeDataOf(treeList.FocusedNode);
            OnStructureTreeKeyUp(e, focusedNode);
        }

		/// <summary>
        /// Event indicating that a specific node in the list needs an image index.
        /// </summary>
        private void treeList_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
		{
			// State icons come from the symbol cache keyed by the node's SymbolID plus an
			// ExtendedParameterObject that carries device state or function check results.
			BaseStructureTreeNode node = this.GetNodeDataOf(e.Node);
			if (node != null)
			{
				string type = node.SymbolID;
				ExtendedParameterObject epo = null;
								
				// The first matching type wins: devices and virtual devices add their drawing
				// state, and functions pass an empty DeviceState with their check result cast to
				// int.
				if (node is VirtualDeviceStructureTreeNode) {
					IVirtualDevice vd = ((VirtualDeviceStructureTreeNode) node).VirtualDevice;
					epo = new ExtendedParameterObject(vd.GetDrawDeviceState(), true, 0);
				} else if (node is FunctionTreeVirtualDeviceStructureTreeNode) {
					IVirtualDevice vd = ((FunctionTreeVirtualDeviceStructureTreeNode) node).Device;
					epo = new ExtendedParameterObject(vd.GetDrawDeviceState(), true, 0);
				} else if (node is DeviceStructureTreeNode) {
					IDevice d = ((DeviceStructureTreeNode) node).Device;
					epo = new ExtendedParameterObject(d.GetDrawDeviceState(), true, 0);
				} else if (node is FunctionStructureTreeNode) {
					IFunction f = ((FunctionStructureTreeNode) node).Function;
					epo = new ExtendedParameterObject(new DeviceState(), true, (int) f.FunctionCheckResults.Result);
				}
				
				// Any other node type gets the plain parameter object so it still resolves to an
				// index.
				if (epo == null) {
					epo = new ExtendedParameterObject(true);
				}
					
				e.NodeImageIndex = SymbolImageCollectionCache.Instance.GetIndex(type, epo);
			}
		}

        private void treeList_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
			// The node column stores the node object, so its shown text is replaced by
			// DisplayText; a row with no node shows an empty string.
			if (e.Column == this.treeListColumnNodes)
            {
                var nodeData = this.GetNodeDataOf(e.Node);
                e.Value = nodeData != null ? nodeData.DisplayText : string.Empty;
            }
            else if (e.Column == this.treeListColumnIA)
			{
				// A value already supplied is kept; otherwise only device nodes produce one.
				if (e.Value != null)
					return;
				
				var displayValue = this.GetDisplayValueForIA(e.Node);
				// A non-blank IA is shown in parentheses, for instance 12 becomes "(12)"; null or
				// whitespace leaves the cell value untouched.
				e.Value = (displayValue != null && displayValue.ToString().Trim().Length > 0) ? "(" + displayValue + ")" : e.Value;
			}            
        }

		private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
			// Tooltips are built on demand for the row under the pointer; when no branch assigns
			// e.Info, no tooltip is shown.
			TreeListHitInfo hitInfo = treeList.CalcHitInfo(e.ControlMousePosition);
			BaseStructureTreeNode node = this.GetNodeDataOf(hitInfo.Node);
			
			if (hitInfo.Column == this.treeListColumnNodes || hitInfo.HitInfoType == HitInfoType.Row || hitInfo.HitInfoType == HitInfoType.Cell)
			{
				// Device and virtual-device branches return early only when the wrapped object
				// exists; otherwise they fall through with no tooltip.
				if (node is VirtualDeviceStructureTreeNode) {
					VirtualDeviceStructureTreeNode node2 = node as VirtualDeviceStructureTreeNode;
					var vd = node2.VirtualDevice;
					if (vd != null) {
						e.Info = ToolTipCreator.CreateVirtualDeviceToolTip(node, vd);
						return;
					}
				} else if (node is DeviceStructureTreeNode) {
					DeviceStructureTreeNode node2 = node as DeviceStructureTreeNode;
					var d = node2.Device;
					if (d != null) {
						e.Info = ToolTipCreator.CreateDeviceToolTip(node, d);
						return;
					}
				} else if (node is GroupStructureTreeNode) {
					e.Info = ToolTipCreator.CreateToolTip(node as GroupStructureTreeNode);
					return;
				} else if (node is GroupGroupStructureTreeNode) {
					e.Info = ToolTipCreator.CreateToolTip(node as GroupGroupStructureTreeNode);
					return;
				} else if (node is FunctionTemplateGroupStructureTreeNode) {
					e.Info = ToolTipCreator.CreateToolTip(node as FunctionTemplateGroupStructureTreeNode);
					return;
				} else if (node is VirtualDeviceGroupStructureTreeNode) {
					e.Info = ToolTipCreator.CreateToolTip(node as VirtualDeviceGroupStructureTreeNode);
					return;
				} else if (node is VirtualDeviceStubStructureTreeNode) {
					e.Info = ToolTipCreator.CreateToolTip(node as VirtualDeviceStubStructureTreeNode);
					return;
				} else if (node is UngroupedVirtualDevicesStructureTreeNode) {
					e.Info = new ToolTipControlInfo(node, Resources.Controls.StructureTreeBaseControl.UngroupedVirtualDevicesTooltip, Resources.Controls.StructureTreeBaseControl.UngroupedVirtualDevicesTooltipTitle);
					return;
				} else if (node is BuildingStructureTreeNode) {
					var building = ((BuildingStructureTreeNode) node).Building;
					
					// The name is passed twice so the format strings may use either placeholder; a
					// missing resource becomes an empty format.
					e.Info = new ToolTipControlInfo(node, string.Format(Resources.Controls.StructureTreeBaseControl.BuildingTooltip ?? "", building.Name, building.Name), string.Format(Resources.Controls.StructureTreeBaseControl.BuildingTooltipTitle ?? "", building.Name, building.Name));
					return;
				} else if (node is FloorStructureTreeNode) {
					var floor = (FloorStructureTreeNode) node;
					
					e.Info = new ToolTipControlInfo(node, string.Format(Resources.Controls.StructureTreeBaseControl.FloorTooltip ?? "", floor.Floor.Name, floor.Floor.Name), string.Format(Resources.Controls.StructureTreeBaseControl.FloorTooltipTitle ?? "", floor.Floor.Name, floor.Floor.Name));
					return;
				} else if (node is RoomStructureTreeNode) {
					var room = ((RoomStructureTreeNode) node).Room;
					
					e.Info = new ToolTipControlInfo(node, string.Format(Resources.Controls.StructureTreeBaseControl.RoomTooltip ?? "", room.Name, room.Name), string.Format(Resources.Controls.StructureTreeBaseControl.RoomTooltipTitle ?? "", room.Name, room.Name));
					return;
				} else if (node is LightFixtureStructureTreeNode) {
					var lightFixture = ((LightFixtureStructureTreeNode) node).LightFixture;
					
					e.Info = new ToolTipControlInfo(node, string.Format(Resources.Controls.StructureTreeBaseControl.LightFixtureTooltip ?? "", lightFixture.Name, lightFixture.Name), string.Format(Resources.Controls.StructureTreeBaseControl.LightFixtureTooltipTitle ?? "", lightFixture.Name, lightFixture.Name));
					return;
				} else if (node is FunctionTreeGroupStructureTreeNode) {
					e.Info = ToolTipCreator.CreateToolTip(node as FunctionTreeGroupStructureTreeNode);
					return;
				} else if (node is FunctionTreeVirtualDeviceStructureTreeNode) {
					FunctionTreeVirtualDeviceStructureTreeNode node2 = node as FunctionTreeVirtualDeviceStructureTreeNode;
					var vd = node2.Device;
					e.Info = ToolTipCreator.CreateVirtualDeviceToolTip(node, vd);
					return;
				} else if (node is FunctionStubStructureTreeNode) {
					e.Info = ToolTipCreator.CreateToolTip(node as FunctionStubStructureTreeNode);
					return;
				} else if (node is FunctionStructureTreeNode) {
					e.Info = ToolTipCreator.CreateToolTip(node as FunctionStructureTreeNode);
					return;
				}
			}
		}

		private void treeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // The drag-target row is painted with the selection colour and white text, whatever
            // its own state.
            if (e.Node == this.dragTargetNode)
            {
                e.Appearance.BackColor = Globals.SelectionColor;
                e.Appearance.ForeColor = Color.White;
            }

            var structureTreeNode = this.GetNodeDataOf(e.Node);
            // Subscribers may change text colour and font style per node; with no subscriber the
            // default appearance stays.
            if (structureTreeNode != null && this.StructureTreeCustomDrawGetData != null)
            {
                var eventArgs = new StructureTreeCustomDrawDataEventArgs(structureTreeNode, e.Appearance.ForeColor, e.Appearance.Font.Style);
                this.StructureTreeCustomDrawGetData(this, eventArgs);
                // Focused or selected rows keep their highlight text colour so they stay readable.
                if (!e.Focused && !e.Node.Selected)
                {
                    e.Appearance.ForeColor = eventArgs.TextColor;
                }
                // A new Font is made only when the style differs, so unchanged rows allocate
                // nothing while painting.
                if (e.Appearance.Font.Style != eventArgs.Style)
                {
                    var fontKey = Tuple.Create(e.Appearance.Font.Name, e.Appearance.Font.SizeInPoints, eventArgs.Style);
                    Font styledFont;
                    if (!this.customDrawFonts.TryGetValue(fontKey, out styledFont))
                    {
                        styledFont = new Font(e.Appearance.Font, eventArgs.Style);
                        this.customDrawFonts[fontKey] = styledFont;
                    }
                    e.Appearance.Font = styledFont;
                }
            }
        }

        private void treeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            // Reuses the GetStateImage logic so custom-drawn icons always agree with the state
            // image index; Handled stays false so default drawing uses the new index.
            DevExpress.XtraTreeList.GetStateImageEventArgs eventArgs = new GetStateImageEventArgs(e.Node, e.StateImageIndex);
            this.treeList_GetStateImage(sender, eventArgs);
            e.StateImageIndex = eventArgs.NodeImageIndex;
			e.Handled = false;
        }

        private void treeList_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Renaming needs the user level required by SetCommonNameCommand, no identify lock on
            // the main form, and a node that allows name editing; a null node also cancels.
            if (!Util.UserLevelChecks.RequiredUserLevelSatisfied(DaliControl.Core.CommandInfrastructure.RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetCommonNameCommand)))) {
            	e.Cancel = true;
            	return;
            }
            
            if (MainForm.Instance.IsIdentifyLocked) {
            	e.Cancel = true;
            	return;
            }
            var node = this.GetNodeDataOf(treeList.FocusedNode);
            e.Cancel = node != null ? !node.CanEditName : true;
        }

        private void treeList_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // Starts invalid and clears any pending rename, so an edit that fails validation or
            // has no node never renames anything.
            e.Valid = false;
            this.doSetCommonName = false;
            var node = this.GetNodeDataOf(treeList.FocusedNode);
            if (node == null)
                return;
            if (node.IsValidName(e.Value.ToString()))
            {
                e.Valid = true;
                this.doSetCommonName = true;
                this.doSetCommonNameNode = node;
                this.doSetCommonNameName = e.Value.ToString();
                // The cell value is put back to the node object so the node column keeps holding
                // the node and not the typed text.
                e.Value = node;
            }
            else
            {
                // Leaving Valid false with error text keeps the editor open for correction.
                e.ErrorText = Resources.Controls.StructureTreeBaseControl.Error_InvalidName;
            }
        }

        private void treeList_HiddenEditor(object sender, EventArgs e)
        {
			// The rename is committed only after the editor has closed, using the node and name
			// captured during validation.
			if (!this.doSetCommonName)
                return;
            this.doSetCommonName = false;
            this.SetCommonName(this.doSetCommonNameNode, this.doSetCommonNameName);
        }
        
		private void treeList_AfterCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			// Expansion is mirrored into the data node because UpdateTreeNode restores each row's
			// Expanded from it after every rebuild.
			this.GetNodeDataOf(e.Node).Expanded = e.Node.Expanded;
		}
		
		private void treeList_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			this.GetNodeDataOf(e.Node).Expanded = e.Node.Expanded;
		}

		#endregion

		/// <summary>
		/// Does nothing when no node has been selected.
		/// </summary>
		public void GotoParent()
		{
			if (this.SelectedNode != null)
			{
				this.GotoParent(this.SelectedNode);
			}
		}

		/// <summary>
		/// Focuses the parent without raising focus events, scrolls it into view, then selects it
		/// and its subtree's plan elements as a click would.
		/// </summary>
		public void GotoParent(BaseStructureTreeNode node)
		{
			if (node != null && node.Parent != null) {
				this.SetSelectedNode(node.Parent, true);
				this.EnsureNodeVisible(node.Parent);
				this.SetSelectionForNode(node.Parent, true);
			}
		}
		
		public bool CanGotoParent()
		{
			return this.CanGotoParent(this.SelectedNode);
		}

		public bool CanGotoParent(BaseStructureTreeNode node)
		{
			if (node != null) {
				return node.Parent != null;
			}
		
			return false;
		}
		
		/// <summary>
		/// Looks the row up by its node object and scrolls only when it is not already visible.
		/// </summary>
		public void EnsureNodeVisible(BaseStructureTreeNode node)
		{
			if (!treeList.IsNodeVisible(this.GetTreeListNodeBy(node)))
                this.treeList.MakeNodeVisible(this.GetTreeListNodeBy(node));
		}

        /// <summary>
        /// Does nothing if no creator is registered for this tree type; otherwise the creator is
        /// updated before its root is read.
        /// </summary>
        public void UpdateTree()
        {
            ITreeCreator treeCreator = StructureTreeManager.Instance.GetTreeCreator(treeType);
            if (treeCreator != null)
            {
                treeCreator.Update();

                cachedRootNode = treeCreator.GetRootNode();

                // Loading and painting are batched until both End calls, so the row-by-row
                // reconciliation causes one repaint.
                this.treeList.BeginUnboundLoad();
                this.treeList.BeginUpdate();
               
                // Focus is remembered by IdentifyingData rather than by node reference, so it can
                // return to the row showing the same item even when the creator hands back new
                // node objects.
                object previouslyFocusedIdentifyingData = null;
                
                if(treeList.FocusedNode != null && treeList.FocusedNode.TreeList != null) 
                	previouslyFocusedIdentifyingData =treeList.FocusedNode!=null ?  GetNodeDataOf(treeList.FocusedNode).IdentifyingData : null;

                BaseStructureTreeNode structureTreeNodeToFocus = null;
                // Called with a one-element array, so the root becomes the single top-level row.
                UpdateTreeNode(new BaseStructureTreeNode[] { cachedRootNode }, treeList.Nodes, previouslyFocusedIdentifyingData, ref structureTreeNodeToFocus);
                // With no match the null node is passed on; this goes through normal focus
                // handling, so focus and selection-change events can fire here.
                SetSelectedNode(structureTreeNodeToFocus);
                this.treeList.EndUpdate();
                this.treeList.EndUnboundLoad();
            }
        }
		
		public void SetSelectedNodeNoRaiseEvent(BaseStructureTreeNode node)
		{
			this.SetSelectedNodeNoRaiseEvent(node, false);
		}
		
		public void SetSelectedNodeNoRaiseEvent(BaseStructureTreeNode node, bool expandAsNecessary)
		{
			// The previous guard value is restored instead of reset to false, so a call nested
			// inside a guarded section leaves the outer guard in place.
			bool inFocusedNodeChanged = this.inFocusedNodeChanged;
            try
            {
                this.inFocusedNodeChanged = true;
				SetSelectedNode(node, expandAsNecessary);
            }
			finally
			{
				this.inFocusedNodeChanged = inFocusedNodeChanged;
			}
		}
		
		public void RefreshTreeNodes()
		{
			// Forces every row to re-request its icon, text and colours and paints at once, for
			// state that changed without the tree structure changing.
			treeList.InvalidateNodes();
			treeList.Update();
		}
		
		#endregion

        #region Event-raising

        public event EventHandler<PreparePopupMenuEventArgs> PreparePopupMenu;

        /// <summary>
        /// With no subscribers the menu always shows; a subscriber can suppress it by setting
        /// DisableEntireMenu.
        /// </summary>
        protected virtual bool OnPreparePopupMenu(BaseStructureTreeNode treeNode)
        {
            if (PreparePopupMenu != null)
            {
                PreparePopupMenuEventArgs eventArgs = new PreparePopupMenuEventArgs(treeNode);
                PreparePopupMenu(this, eventArgs);
                return !eventArgs.DisableEntireMenu;
            }
            else
            {
                return true;
            }
        }

		/// <summary>
        /// Is raised when the mouse button is hold down while being over the drag node
        /// </summary>
        public event EventHandler<StructureTreeDragEventArgs> StructureTreeDragEnter;
        protected virtual void OnStructureTreeDragEnter(DragEventArgs e, BaseStructureTreeNode targetNode)
        {
            if (StructureTreeDragEnter != null)
            {
                StructureTreeDragEventArgs eventArgs = new StructureTreeDragEventArgs(e, targetNode);
                StructureTreeDragEnter(this, eventArgs);
                // The effect chosen by the subscriber is copied back so Windows Forms shows the
                // matching cursor and permits only that drop.
                e.Effect = eventArgs.Effect;
            }
        }

        /// <summary>
        ///  Is raised when the structure tree is draged over another node
        /// </summary>
        public event EventHandler<StructureTreeDragEventArgs> StructureTreeDragOver;
        protected virtual void OnStructureTreeDragOver(DragEventArgs e, BaseStructureTreeNode targetNode)
        {
            if (StructureTreeDragOver != null)
            {
                StructureTreeDragEventArgs eventArgs = new StructureTreeDragEventArgs(e, targetNode);
                StructureTreeDragOver(this, eventArgs);
                e.Effect = eventArgs.Effect;
            }
        }

        /// <summary>
        ///  Is raised when a drag operation leaves the structure tree
        /// </summary>
        public event EventHandler StructureTreeDragLeave;
        protected virtual void OnStructureTreeDragLeave()
        {
            if (StructureTreeDragLeave != null)
                StructureTreeDragLeave(this, EventArgs.Empty);
        }

        /// <summary>
        /// Is raised when an tree structure node is dragged and dropped
        /// </summary>
        public event EventHandler<StructureTreeDragEventArgs> StructureTreeDragDrop;
        protected virtual void OnStructureTreeDragDrop(DragEventArgs e, BaseStructureTreeNode targetNode)
        {
            if (StructureTreeDragDrop != null)
            {
                StructureTreeDragEventArgs eventArgs = new StructureTreeDragEventArgs(e, targetNode);
                StructureTreeDragDrop(this, eventArgs);
                e.Effect = eventArgs.Effect;
            }
        }

        public event EventHandler<StructureTreeCanDragEventArgs> StructureTreeCanDrag;
        /// <summary>
        /// The args are created even with no subscribers so their initial CanDrag value becomes the
        /// answer.
        /// </summary>
        protected virtual bool OnStructureTreeCanDrag(BaseStructureTreeNode treeNode)
        {
            StructureTreeCanDragEventArgs eventArgs = new StructureTreeCanDragEventArgs(treeNode);
            if (StructureTreeCanDrag != null)
                StructureTreeCanDrag(this, eventArgs);
            return eventArgs.CanDrag;
        }

        public event EventHandler<StructureTreeSelectedNodeChangedArgs> StructureTreeSelectedNodeChanged;

        public event EventHandler<StructureTreeFocusedNodeChanged> FocusedNodeChanged;

        /// <summary>
        /// The tree type is passed along so a listener shared by several trees can tell them apart.
        /// </summary>
        protected virtual void OnFocusedNodeChanged(BaseStructureTreeNode focusedNode)
        {
            if (FocusedNodeChanged != null)
                FocusedNodeChanged(this, new StructureTreeFocusedNodeChanged(focusedNode, treeType));
        }

        public event EventHandler<StructureTreeKeyEventArgs> StructureTreeKeyUp;

        public event EventHandler<StructureTreeCustomDrawDataEventArgs> StructureTreeCustomDrawGetData;

        /// <summary>
        /// Up and Down arrows select the newly focused node on the plan, like a click, and are not
        /// forwarded; every other key goes to StructureTreeKeyUp.
        /// </summary>
        protected virtual void OnStructureTreeKeyUp(KeyEventArgs e, BaseStructureTreeNode node)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                RaiseClickSelection(node);
            else
                if (StructureTreeKeyUp != null)
                {
                StructureTreeKeyEventArgs eventArgs = new StructureTreeKeyEventArgs(e, node);
                StructureTreeKeyUp(this, eventArgs);
            }
        }

        public event EventHandler<StructureTreeEventArgs> StructureTreeBeforeDoDragDrop;

        protected virtual void OnStructureTreeBeforeDoDragDrop(BaseStructureTreeNode draggedNode)
        {
            if (StructureTreeBeforeDoDragDrop != null)
                StructureTreeBeforeDoDragDrop(this, new StructureTreeEventArgs(draggedNode));
        }

        public event EventHandler<StructureTreeEventArgs> StructureTreeAfterDoDragDrop;

        protected virtual void OnStructureTreeAfterDoDragDrop(BaseStructureTreeNode draggedNode)
        {
            if (StructureTreeAfterDoDragDrop != null)
                StructureTreeAfterDoDragDrop(this, new StructureTreeEventArgs(draggedNode));
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Uses the row under the pointer, which may be null, so subscribers can also decide for
        /// clicks on empty space.
        /// </summary>
        bool DoPreparePopupMenu(MouseEventArgs e)
        {
            BaseStructureTreeNode treeNode = GetNodeDataOf(GetNodeAt(new Point(e.X, e.Y)));
            return OnPreparePopupMenu(treeNode);
        }

        /// <summary>
        /// Reconciles existing rows with the data by position instead of rebuilding, reusing rows
        /// and writing new node objects into them. Example: 3 sorted nodes and 5 rows update rows 0
        /// to 2, then at i = 3 rows 4 and 3 are removed and it returns; 5 nodes and 3 rows append
        /// rows 3 and 4.
        /// </summary>
        private void UpdateTreeNode(IEnumerable<BaseStructureTreeNode> structureTreeNodes, TreeListNodes treeListNodes, object previouslyFocusedIdentifyingData, ref BaseStructureTreeNode newFocusedNode)
        {
            List<BaseStructureTreeNode> list = new List<BaseStructureTreeNode>(structureTreeNodes);
            // Sorting before matching keeps row order stable and uses the numeric-suffix
            // comparison, so "Room 2" comes before "Room 10".
            list.Sort((BaseStructureTreeNode nodeA, BaseStructureTreeNode nodeB) => CompareNodeSortTexts(nodeA.SortText, nodeB.SortText));

            for (int i = 0; i < Math.Max(list.Count, treeListNodes.Count); i++)
            {
                if (i >= treeListNodes.Count)
                {
					this.treeList.AppendNode(new object[]{ list[i] }, treeListNodes.ParentNode);
                }
                else if (i < list.Count)
                {
                    treeListNodes[i].SetValue(treeListColumnNodes, list[i]);
                }
                if (i >= list.Count)
                {
                    // Removing from the end keeps the remaining indexes valid while rows are
                    // deleted.
                    for (int j = treeListNodes.Count - 1; j >= i; j--)
                    {
                        treeListNodes.RemoveAt(j);
                    }
                    return;
                }

                // Children are reconciled before this row's Expanded is set, so the expansion
                // applies to an up-to-date subtree.
                this.UpdateTreeNode(list[i].Children, treeListNodes[i].Nodes, previouslyFocusedIdentifyingData, ref newFocusedNode);
                treeListNodes[i].Expanded = list[i].Expanded;

                var idPreList = list[i].IdentifyingData;
                // Every matching node overwrites the focus target, so when several share the
                // identifying data the last one visited wins.
                if (idPreList.Equals(previouslyFocusedIdentifyingData))
                {
                    newFocusedNode = list[i];
                }
            }
        }

        /// <summary>
        /// Compares two SortTexts of two BaseStructureTreeNode
        /// </summary>
        private static int CompareNodeSortTexts(string a, string b)
        {
            // Texts whose last word is an integer compare by the part before it, then by that
            // number: "Room 2" vs "Room 10" gives equal prefixes and 2 < 10, where an ordinal
            // compare would put "Room 10" first.
            int lastIdxOfSpaceA = a.LastIndexOf(' ');
            int lastIdxOfSpaceB = b.LastIndexOf(' ');

            if (lastIdxOfSpaceA != -1 && lastIdxOfSpaceB != -1)
            {
                var aPre = a.Substring(0, lastIdxOfSpaceA);
                var bPre = b.Substring(0, lastIdxOfSpaceB);
                var aPost = a.Substring(lastIdxOfSpaceA + 1);
                var bPost = b.Substring(lastIdxOfSpaceB + 1);

                int aPostN, bPostN;
                if (int.TryParse(aPost, out aPostN) && int.TryParse(bPost, out bPostN))
                {
                    // Prefixes use culture-sensitive String.Compare, while texts without a numeric
                    // last word fall back to an ordinal comparison.
                    int ret = String.Compare(aPre, bPre);
                    if (ret == 0)
                        return aPostN.CompareTo(bPostN);
                    return ret;
                }
            }

            return String.CompareOrdinal(a, b);
        }

        /// <summary>
        /// Sets the given node as the dragTargetNode and invalides both nodes for an update.
        /// </summary>
        private void SetDragTargetNode(TreeListNode node)
        {
            // The old target's cells are invalidated before the field changes so its highlight is
            // cleared on the next paint.
            if (this.dragTargetNode != null)
            {
                foreach (TreeListColumn treeListColumn in this.treeList.VisibleColumns)
                {
                    this.treeList.InvalidateCell(this.dragTargetNode, treeListColumn);
                }
            }

            this.dragTargetNode = node;
            if (this.dragTargetNode != null)
            {
                foreach (TreeListColumn treeListColumn2 in this.treeList.VisibleColumns)
                {
                    this.treeList.InvalidateCell(this.dragTargetNode, treeListColumn2);
                }
            }

            // Painting at once keeps the highlight in step with the pointer during the modal drag
            // loop.
            this.treeList.Update();
        }

        public PopupMenu PopupMenu
        {
            get { return this.popupMenu; }
            set { this.popupMenu = value; }
        }

        /// <summary>
        /// Returns false and ignores writes when the column does not exist.
        /// </summary>
        public bool ColumnIAVisible
        {
            get
            {
                if (this.treeListColumnIA == null)
                    return false;
                return this.treeListColumnIA.Visible;
            }
            set
            {
                if (this.treeListColumnIA != null)
                    this.treeListColumnIA.Visible = value;
            }
        }

        /// <summary>
        /// Retrieves display value for an IA column
        /// </summary>
        /// <param name="treeListNode">Tree list node</param>
        /// <returns>Format IA number string</returns>
        private Object GetDisplayValueForIA(TreeListNode treeListNode)
        {

            // Only device nodes supply an IA; every other node type yields null, which leaves the
            // cell empty.
            BaseStructureTreeNode solrodorNode = this.GetNodeDataOf(treeListNode);
            if (solrodorNode is DeviceStructureTreeNode)
            {
                DeviceStructureTreeNode deviceStructureTreeNode = solrodorNode as DeviceStructureTreeNode;
                
                return deviceStructureTreeNode.IA;
            }

            return null;
        }

        /// <summary>
        /// Returns <see cref="BaseStructureTreeNode"/> for a <see cref="TreeListNode"/>
        /// </summary>
        private BaseStructureTreeNode GetNodeDataOf(TreeListNode treeNode)
        {
            // A row whose TreeList is null has been removed from the tree, so it is treated as
            // having no node.
            if (treeNode != null  && treeNode.TreeList!=null )
                return treeNode.GetValue(treeListColumnNodes) as BaseStructureTreeNode;
            return null;
        }

        private TreeListNode GetTreeListNodeBy(BaseStructureTreeNode structureTreeNode)
        {
            // Searches the whole tree for the row whose node column holds this object; returns
            // null when it is not loaded.
            return this.treeList.FindNodeByFieldValue(this.treeListColumnNodes.FieldName, structureTreeNode);
        }

        private TreeListNode GetTreeListNodeByBelow(TreeListNode node, BaseStructureTreeNode structureTreeNode)
        {
            // Checks only the direct children of the given row, or the top-level rows when it is
            // null, comparing by reference.
            TreeListNodes nodes = ((node == null) ? this.treeList.Nodes : node.Nodes);
            foreach (TreeListNode treeListNode in nodes)
            {
                if (treeListNode[this.treeListColumnNodes] == structureTreeNode)
                {
                    return treeListNode;
                }
            }

            return null;
        }

		protected TreeListNode GetNodeAt(Point p)
		{
			TreeListHitInfo hitInfo = this.treeList.CalcHitInfo(p);
			// Only cell, state-image and footer-panel hits count, so expand buttons, indents and
			// blank area give null.
			return (hitInfo.HitInfoType != HitInfoType.StateImage && hitInfo.HitInfoType != HitInfoType.FooterPanel && hitInfo.HitInfoType != HitInfoType.Cell) ? null : hitInfo.Node;
		}

        private void SetCommonName(BaseStructureTreeNode structureTreeNode, string newName)
        {
        	ICommon common = null;
            // Each editable node type is mapped to the ICommon object that carries its name; any
            // other type throws.
            if (structureTreeNode is VirtualDeviceStructureTreeNode) {
                common = (structureTreeNode as VirtualDeviceStructureTreeNode).VirtualDevice;
            } else if (structureTreeNode is DeviceStructureTreeNode) {
                common = (structureTreeNode as DeviceStructureTreeNode).Device;
            } else if (structureTreeNode is FloorStructureTreeNode) {
                common = (structureTreeNode as FloorStructureTreeNode).Floor;
            } else if (structureTreeNode is FunctionStructureTreeNode) {
                common = (structureTreeNode as FunctionStructureTreeNode).Function;
            } else if (structureTreeNode is LightFixtureStructureTreeNode) {
                common = (structureTreeNode as LightFixtureStructureTreeNode).LightFixture;
            } else if (structureTreeNode is RoomStructureTreeNode) {
                common = (structureTreeNode as RoomStructureTreeNode).Room;
            } else if (structureTreeNode is GroupStructureTreeNode) {
                common = (structureTreeNode as GroupStructureTreeNode).Group;
            } else if (structureTreeNode is BuildingStructureTreeNode) {
                common = (structureTreeNode as BuildingStructureTreeNode).Building;
            } else if (structureTreeNode is FunctionTreeGroupStructureTreeNode) {
                common = (structureTreeNode as FunctionTreeGroupStructureTreeNode).GroupCommon;
            } else if (structureTreeNode is FunctionTreeVirtualDeviceStructureTreeNode) {
                common = (structureTreeNode as FunctionTreeVirtualDeviceStructureTreeNode).Device;
            } else {
            	throw new InvalidOperationException("Unhandled structure tree node type");
            }

            if (common != null) {
				// The rename goes through the command manager, so it is carried out by
				// SetCommonNameCommand and not written here; a marker with the Rename text is set
				// after it.
				var cmd = new SetCommonNameCommand() { Common = common, NewName = newName };
				CommandManager.Instance.Add(cmd);
            	
            	CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeBaseControl.Rename);
            } else {
            	throw new ArgumentException("Cannot rename this type of BaseStructureTreeNode", "structureTreeNode");
            }
        }
        
		private void CheckForNodeSelectionChange(BaseStructureTreeNode node)
		{
			// No event fires during a drag, for a null node, or when the node is already the last
			// selected; a null node still clears the remembered selection.
			if (this.isOnDrag || node == null || node == this.lastSelectedNode)
			{
				if (node == null)
				{
					this.lastSelectedNode = node;
				}
				return;
			}
			
			if (this.StructureTreeSelectedNodeChanged != null)
			{
				// Subscribers get both the previous and the new node before the remembered node
				// changes.
				this.StructureTreeSelectedNodeChanged(this, new StructureTreeSelectedNodeChangedArgs(this.lastSelectedNode, node));
			}
			
			this.lastSelectedNode = node;
		}

        public void SetSelectedNode(BaseStructureTreeNode structureTreeNode)
        {
            this.SetSelectedNode(structureTreeNode, false);
        }

        /// <summary>
        /// Selects a node in the StructureTree based on its value
        /// </summary>
        /// <param name="structureTreeNode">BaseStructureTreeNode that should be selected</param>
        private void SetSelectedNode(BaseStructureTreeNode structureTreeNode, bool expandAsNecessary)
        {
            // A row that is already loaded is focused directly, and focus-change events fire as
            // usual.
            TreeListNode node = GetTreeListNodeBy(structureTreeNode);
            if (node != null)
            {
                this.treeList.FocusedNode = node;
                return;
            }

            if (expandAsNecessary)
            {
                // build a list with path-nodes that need to be expanded
                List<BaseStructureTreeNode> expandPath = new List<BaseStructureTreeNode>();
                // The path is gathered from the node up to the root, then reversed so ancestors
                // are expanded before their children.
                for (BaseStructureTreeNode n = structureTreeNode; n != null; n = n.Parent)
                {
                    expandPath.Add(n);
                }

                expandPath.Reverse();
                // make sure that nodes actually get expanded, because DevExpress seems to fail sometimes
                foreach (BaseStructureTreeNode n in expandPath)
                {
                    n.Expanded = false;
                    n.Expanded = true;
                }

                // The lookup is repeated after expanding; if the row still is not loaded, focus is
                // set to whatever it returns.
                node = GetTreeListNodeBy(structureTreeNode);
                this.treeList.FocusedNode = node;
            }
        }

        /// <summary>
        /// Remembers the node first so the selection-changed check treats it as already selected.
        /// </summary>
        private void RaiseClickSelection(BaseStructureTreeNode baseStructureTreeNode)
        {
            this.lastSelectedNode = baseStructureTreeNode;
            SetSelectionForNode(lastSelectedNode, true);
        }

        private void RaiseDoubleClickSelection(BaseStructureTreeNode baseStructureTreeNode)
        {
            this.lastSelectedNode = baseStructureTreeNode;
            SetSelectionForNode(lastSelectedNode, true);
        }
        
        /// <summary>
        /// Clears the "Default" selection and fills it with the node's plan elements, with the
        /// planning view locked so it redraws once at the end.
        /// </summary>
        private void SetSelectionForNode(BaseStructureTreeNode node, bool WithChildren)
        {
            // Do not touch the selection with this tree
            if (TreeType == TreeType.EmailTree) return;
            UpdateLock lck = new UpdateLock(MainForm.Instance.PlanningView);
            try
            {

				var commandClearSelection =
					new ClearSelectionCommand() { Selection = SelectionManager.Instance.Get("Default") };

				CommandManager.Instance.Add(commandClearSelection);
	               
                List<IPlanElement> IPlanElementList = new List<IPlanElement>();
                // Collects the plan elements of the node and its descendants, filtered for the
                // templates tree.
                this.RecursiveNodeSelection(node, ref IPlanElementList);

                if (IPlanElementList.Count > 0)
                {
                	List<ISelectable> selectables;
                	// Outside the floor-planning tree the selection widens to the dependent plan
                	// elements of what was collected; the floor-planning tree selects only the
                	// collected elements.
                	if (this.TreeType != TreeType.FloorplanningTree)
                    {
                        var elementsInClosure = new List<IPlanElement>();
                        CalcClosureOfPlanElementsToSelectRecursive(IPlanElementList, elementsInClosure);
                        selectables = elementsInClosure.Cast<ISelectable>().ToList();
                        if (this.TreeType == TreeType.GroupsSelectionTree)
                        {
							GroupStructureTreeNode groupNode = node as GroupStructureTreeNode;
							if (groupNode != null)
							{
								// In the groups-selection tree a group node's group is put first
								// in the list.
								selectables.Insert(0, groupNode.Group);
							}
                        }
                    }
                    else
                    {
                        selectables = IPlanElementList.Cast<ISelectable>().ToList();
                    }

					var commandAddToSelection = new AddToSelectionCommand();
                    commandAddToSelection.Selection = SelectionManager.Instance.Get("Default");
                    commandAddToSelection.Selectables = selectables;

                    CommandManager.Instance.Add(commandAddToSelection);
                }

                // Goes through SetSelectedNodeNoRaiseEvent, so focus follows the node without
                // raising focus or selection-changed events again.
                SelectedNode = node;
            }
            finally
            {
                // The lock is disposed even when a command throws, so the planning view never
                // stays locked.
                if (lck != null)
                    lck.Dispose();
            }
        }


        /// <summary>
        /// Dependencies are added before the element that needs them, and duplicates once only.
        /// Example: A depends on B and B on C, so the closure is C, B, A.
        /// </summary>
        private void CalcClosureOfPlanElementsToSelectRecursive(IEnumerable<IPlanElement> IPlanElementList, List<IPlanElement> closure)
        {
            foreach (IPlanElement element in IPlanElementList)
            {
                this.CalcClosureOfPlanElementsToSelectRecursive(element.GetDependentPlanElements(), closure);
                if (!closure.Contains(element))
                {
                    closure.Add(element);
                }
            }
        }

        private void RecursiveNodeSelection(BaseStructureTreeNode selectedNode, ref List<IPlanElement> IPlanElementList)
        {
            RecursiveNodeSelection(selectedNode, selectedNode, ref IPlanElementList);
        }

        /// <summary>
        /// The original node is passed down unchanged because the templates-tree mapping check
        /// compares each child against it.
        /// </summary>
        private void RecursiveNodeSelection(BaseStructureTreeNode selectedNode, BaseStructureTreeNode node, ref List<IPlanElement> IPlanElementList)
        {
            if (node.DataAsPlanElement() != null)
            {
                IPlanElementList.Add(node.DataAsPlanElement());
            }

            foreach (BaseStructureTreeNode child in node.Children)
            {
                // Only the templates tree filters children; every other tree takes the whole
                // subtree.
                if (treeType != TreeType.TemplatesTree || TemplateManager.CheckSubSelectionMapping(selectedNode, child))
                {
                    RecursiveNodeSelection(selectedNode, child, ref IPlanElementList);
                }
            }
        }
        #endregion
       	
	protected override void Dispose(bool disposing)
	{
		// Disposing the container frees the bar manager, tooltip controller and image list, which
		// were created with it.
		if (disposing && (components != null)) 
		{
			components.Dispose();
		}
		if (disposing)
		{
			foreach (Font styledFont in customDrawFonts.Values)
				styledFont.Dispose();
			customDrawFonts.Clear();
		}
		base.Dispose(disposing);
	}

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraTreeList.TreeList treeList;
	/// <summary>
	/// Holds the BaseStructureTreeNode object itself for each row; its text is supplied through
	/// treeList_GetNodeDisplayValue.
	/// </summary>
	private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnNodes;
	private DevExpress.XtraBars.BarManager barManager;
	private DevExpress.XtraBars.BarDockControl barDockControlTop;
	private DevExpress.XtraBars.BarDockControl barDockControlBottom;
	private DevExpress.XtraBars.BarDockControl barDockControlLeft;
	private DevExpress.XtraBars.BarDockControl barDockControlRight;
	private DevExpress.XtraBars.PopupMenu popupMenu;
	private System.Windows.Forms.ImageList imageListNodeDragImages;
	private DevExpress.Utils.ToolTipController toolTipController;
	/// <summary>
	/// Read-only column whose text is filled on demand for device nodes only.
	/// </summary>
	private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnIA;

#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DaliControl.Controls.StructureTreeBaseControl));
		this.treeList = new DevExpress.XtraTreeList.TreeList();
		this.treeListColumnNodes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.treeListColumnIA = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.barManager = new DevExpress.XtraBars.BarManager(this.components);
		this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
		this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
		this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
		this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
		this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
		this.imageListNodeDragImages = new System.Windows.Forms.ImageList(this.components);
		((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
		this.SuspendLayout();
		//
		//treeList
		//
		this.treeList.AllowDrop = true;
		this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumnNodes,
			this.treeListColumnIA});
		resources.ApplyResources(this.treeList, "treeList");
		this.treeList.MenuManager = this.barManager;
		this.treeList.Name = "treeList";
		this.treeList.OptionsBehavior.AllowExpandOnDblClick = false;
		this.treeList.OptionsBehavior.ImmediateEditor = false;
		this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.treeList.OptionsView.ShowColumns = false;
		this.treeList.OptionsView.ShowHorzLines = false;
		this.treeList.OptionsView.ShowIndentAsRowStyle = true;
		this.treeList.OptionsView.ShowIndicator = false;
		this.treeList.OptionsView.ShowVertLines = false;
		this.treeList.ToolTipController = this.toolTipController;
		this.treeList.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.treeList_CustomDrawNodeImages);
		this.treeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeList_ShowingEditor);
		this.treeList.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList_AfterExpand);
		this.treeList.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList_AfterCollapse);
		this.treeList.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(this.treeList_GetNodeDisplayValue);
		this.treeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.treeList_GetStateImage);
		this.treeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList_CustomDrawNodeCell);
		this.treeList.HiddenEditor += new System.EventHandler(this.treeList_HiddenEditor);
		this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
		this.treeList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.treeList_ValidatingEditor);
		this.treeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDown);
		this.treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseUp);
		this.treeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseMove);
		this.treeList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseClick);
		this.treeList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDoubleClick);
		this.treeList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeList_KeyUp);
		this.treeList.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeList_DragEnter);
		this.treeList.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList_DragOver);
		this.treeList.DragLeave += new System.EventHandler(this.treeList_DragLeave);
		this.treeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeList_DragDrop);
		//
		//treeListColumnNodes
		//
		this.treeListColumnNodes.AppearanceCell.BackColor2 = System.Drawing.Color.White;
		resources.ApplyResources(this.treeListColumnNodes, "treeListColumnNodes");
		this.treeListColumnNodes.FieldName = "treeListColumnNodes";
		this.treeListColumnNodes.Name = "treeListColumnNodes";
		//
		//treeListColumnIA
		//
		this.treeListColumnIA.AppearanceCell.Options.UseTextOptions = true;
		this.treeListColumnIA.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		resources.ApplyResources(this.treeListColumnIA, "treeListColumnIA");
		this.treeListColumnIA.FieldName = "treeListColumnIA";
		this.treeListColumnIA.Name = "treeListColumnIA";
		this.treeListColumnIA.OptionsColumn.AllowEdit = false;
		this.treeListColumnIA.OptionsColumn.AllowSort = false;
		this.treeListColumnIA.OptionsColumn.FixedWidth = true;
		this.treeListColumnIA.OptionsColumn.ReadOnly = true;
		//
		//barManager
		//
		this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
			((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories"))),
			((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories1"))),
			((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories2")))});
		this.barManager.DockControls.Add(this.barDockControlTop);
		this.barManager.DockControls.Add(this.barDockControlBottom);
		this.barManager.DockControls.Add(this.barDockControlLeft);
		this.barManager.DockControls.Add(this.barDockControlRight);
		this.barManager.Form = this;
		this.barManager.MaxItemId = 6;
		//
		//toolTipController
		//
		this.toolTipController.AutoPopDelay = 25000;
		this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
		this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
		//
		//imageListNodeDragImages
		//
		this.imageListNodeDragImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNodeDragImages.ImageStream")));
		this.imageListNodeDragImages.TransparentColor = System.Drawing.Color.Transparent;
		this.imageListNodeDragImages.Images.SetKeyName(0, "arrow_right_green_15x10_2.png");
		this.imageListNodeDragImages.Images.SetKeyName(1, "arrow_right_blue_15x10_2.png");
		//
		//StructureTreeBaseControl
		//
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.treeList);
		this.Controls.Add(this.barDockControlLeft);
		this.Controls.Add(this.barDockControlRight);
		this.Controls.Add(this.barDockControlBottom);
		this.Controls.Add(this.barDockControlTop);
		this.Name = "StructureTreeBaseControl";
		((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
		this.ResumeLayout(false);
	}
#endregion
	
	/// <summary>
	/// Null until UpdateTree has run with a registered creator.
	/// </summary>
	public DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode RootNode
	{
		 get { return cachedRootNode; }
	}

    /// <summary>
    /// Reads the node last selected on the plan, which can differ from the focused row; setting it
    /// moves focus without raising events.
    /// </summary>
    public BaseStructureTreeNode SelectedNode
    {
        get { return this.lastSelectedNode; }
        set { this.SetSelectedNodeNoRaiseEvent(value); }
    }

	public BaseStructureTreeNode FocusedNode
	{
		// Reads the first selected row and returns null when it holds no node or has been removed.
		get { return this.GetNodeDataOf(treeList.Selection[0]); }
	}

    public TreeType TreeType
    {
        get { return treeType; }
    }

    /// <summary>
    /// True while a rename editor is open, the same test used to skip key handling.
    /// </summary>
    public bool IsEditorActive
    {
        get { return treeList.ActiveEditor != null; }
    }
	}
}
