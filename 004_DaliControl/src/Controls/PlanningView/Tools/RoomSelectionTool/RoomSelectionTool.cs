/*
 * Lets the user drag a rectangle on the current floor to highlight rooms, then turns the devices
 * in those rooms (or on the whole floor) into a function-element selection. One shared instance is
 * reached through Instance. Activate subscribes to the Functions tree so that each node change
 * calls TransferHighlightedToSelection with the new node, and Deactivate removes that subscription
 * and clears all room highlighting. The registered states move the drag by setting
 * SelectionRectangle, whose setter repaints the old and new areas and recomputes which rooms are
 * highlighted. The transfer gathers devices or their groups, keeps those the focused function can
 * connect to, and submits a SetSelectionCommand.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows .Forms ;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.Collections;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DaliControl.Util;
using GeometryLib;
using Color = System.Drawing.Color;

namespace DaliControl.Controls.PlanningView.Tools.RoomSelectionTool {

    [Tool( BeginGroup=false, Invisible = true, SortKey = "01 RoomSelectionTool")]
    class RoomSelectionTool : BaseStateTool {

        #region Members

        /// <summary>
        /// Created on the first read of Instance; the private constructor leaves that property as
        /// the only way to get a RoomSelectionTool.
        /// </summary>
        private static RoomSelectionTool instance = null;
        /// <summary>
        /// Held in logical plan coordinates and converted with LogicalToPhysical for drawing and
        /// invalidation. While it is empty, UpdateRoomsHighlighting returns early, so the rooms
        /// from the last drag stay highlighted.
        /// </summary>
        private RectangleD selectionRectangle = RectangleD.Empty;
        /// <summary>
        /// Rebuilt on every rectangle change. Whether it is empty decides if
        /// TransferHighlightedToSelection works on these rooms or on the whole floor, and it sets
        /// the highlight a room returns to once it is no longer hovered.
        /// </summary>
        private HashSet <RoomEditElement> highlightedRoomEditElements =
            new HashSet <RoomEditElement> ();
        private RoomEditElement hoveredRoomEditElement;

        #endregion Members

        #region Construction and Initialization

        /// <summary>
        /// Registers the three drag states; Activate, Reset and Deactivate later switch between
        /// them with GotoState.
        /// </summary>
        private RoomSelectionTool ()
            : base () {
            RegisterState ( States.Default.Instance );
            RegisterState ( States.MoveSelectionRectangle.Instance );
            RegisterState ( States.PreMoveSelectionRectangle.Instance );
        }

        /// <summary>
        /// Passes the newly selected node on, so the selection is rebuilt for whichever function
        /// the user focuses in the tree.
        /// </summary>
        private void RoomSelectionTool_StructureTreeSelectedNodeChanged (
            object sender, StructureTreeSelectedNodeChangedArgs e) {

            TransferHighlightedToSelection ( e.ToTreeNode );
        }

        #endregion Construction and Initialization

        #region BaseStateTool Members

        /// <summary>
        /// Activate and Deactivate must be called in pairs, because each Activate adds another
        /// handler and two subscriptions would run the transfer twice per node change.
        /// </summary>
        public override void Activate () {
            PlanningView.Cursor = Cursors.Default ;
            GotoState ( States.Default.Instance );

            MainForm.Instance.FunctionElementSelector.Active = true;
            
            MainForm.Instance.StructureTree.GetTreeControl ( TreeType.Functions ).StructureTreeSelectedNodeChanged +=
                RoomSelectionTool_StructureTreeSelectedNodeChanged;
        }

        public override void Deactivate () {
            // Cleared through the field rather than the property, so the loop below resets the
            // hovered room's Highlighted flag along with all the others.
            hoveredRoomEditElement = null;
            
            // Resets every room edit element on the current floor, not only those in the set, so
            // no highlight survives deactivation.
            foreach ( IPlanElement planElement in PlanningView.CurrentBuilding.GetPlanElementsForFloor (
                PlanningView.CurrentFloor, PlanElementVisibility.AllVisibleObjects ) ) {
                foreach ( IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement (
                    planElement) ) {
                    if ( editElement is RoomEditElement ) {
                        editElement.Highlighted = false ;
                    }
                }
            }
            // Emptied so that the next transfer after reactivation falls back to the whole floor
            // until a new drag highlights rooms.
            highlightedRoomEditElements.Clear ();
            PlanningView.Cursor = Cursors.Default ;
            GotoState ( null );
            MainForm.Instance.StructureTree.GetTreeControl ( TreeType.Functions ).StructureTreeSelectedNodeChanged -=
                RoomSelectionTool_StructureTreeSelectedNodeChanged;

            MainForm.Instance.FunctionElementSelector.Active = false;
        }

        /// <summary>
        /// Returns to the Default state only; the highlighted rooms and the rectangle are kept.
        /// </summary>
        public override void Reset () {
            PlanningView.Cursor = Cursors.Default ;
            GotoState ( States.Default.Instance );
        }

        public override void Draw ( Graphics g ) {
            // The rectangle is shown only while it is being dragged, even though the field keeps
            // its last value in other states.
            if ( State == States.MoveSelectionRectangle.Instance &&
                !selectionRectangle.IsEmpty ) {

                RectangleF logicalRect = PlanningView.LogicalToPhysical (
                    selectionRectangle );

                // Snapping to whole pixels makes the half-pixel offsets below fall exactly on
                // pixel edges.
                logicalRect = PlanningView.SnapToIntCoords ( logicalRect );

                using ( Brush brush = new SolidBrush ( Color.FromArgb (
                    64, Color.FromKnownColor ( KnownColor.Highlight ) ) ) ) {

                    // The fill is inset inside the border. For X=10 and Width=20, the fill spans
                    // 10.5 to 28.5 and the border is drawn from 10 to 29, so the two do not
                    // overlap.
                    logicalRect.Offset ( -0.5f, -0.5f );
                    g.FillRectangle ( brush, logicalRect.X + 1, logicalRect.Y + 1,
                        logicalRect.Width - 2, logicalRect.Height - 2 );
                }
                using ( Pen pen = new Pen ( Color.FromKnownColor ( KnownColor.Highlight ) ) ) {
                    // Undoes the earlier shift. Width-1 is used because a GDI+ outline reaches one
                    // pixel past the given width, which keeps the border inside the snapped
                    // rectangle.
                    logicalRect.Offset ( 0.5f, 0.5f );
                    g.DrawRectangle ( pen, logicalRect.X, logicalRect.Y,
                        logicalRect.Width - 1, logicalRect.Height - 1 );
                }
            }
        }

        #endregion BaseStateTool Members

        #region RoomSelectionTool Members

        /// <summary>
        /// Hit-test predicate that accepts only rooms; it is false for null because is is false on
        /// null.
        /// </summary>
        public bool HitTestFilterRoomsOnly ( IEditElement editElement ) {
            return editElement is RoomEditElement;
        }

        public void TransferHighlightedToSelection ( BaseStructureTreeNode focusedFunctionsTreeNode ) {
            IEnumerable <IVirtualDevice > devices;
            // Highlighted rooms are resolved through each room's own placement building and floor,
            // not through the view's current floor.
            if ( HighlightedRoomEditElements.Count != 0 ) {
                devices = from RoomEditElement roomEditElement
                              in ( HighlightedRoomEditElements )
                          let room = roomEditElement.Room
                          from IPlanElement planElement in ( ( IPlanElement ) room ).Placement.Building.GetPlanElementsForFloorAndRoom (
                              ( ( IPlanElement ) room ).Placement.Floor, room, PlanElementVisibility.AllVisibleObjects )
                          let virtualDevice = planElement as IVirtualDevice
                          where virtualDevice != null
                          select virtualDevice;
            } else {
                devices = from IPlanElement planElement in PlanningView.CurrentFloor.GetPlanElements (
                              PlanElementVisibility.AllVisibleObjects )
                          let virtualDevice = planElement as IVirtualDevice
                          where virtualDevice != null
                          select virtualDevice;
            }

            // For each device, takes the first entry from its UpAndFlat group traversal that has
            // groups and selects those groups, or the device itself if there is none. Both queries
            // are lazy and run when the set below is built.
            IEnumerable <ISelectable > selectables = from virtualDevice
                                         in ( devices )
                                                     let groupable
                                                         = ( from d
                                                                 in ( virtualDevice.GetVirtualDeviceGroup ( TraverseGroupTreeDirection.UpAndFlat ) )
                                                             where d.Groups != null
                                                             && d.Groups.Count != 0
                                                             select d ).FirstOrDefault ()
                          from selectable in ( ( groupable == null ) ?
                             new ISelectable[] { virtualDevice } :
                             groupable.Groups.Cast <ISelectable> () )
                          select selectable;
            // Adds each device's own groups, or the device when it has no groups, so directly
            // assigned groups are included as well.
            IEnumerable <ISelectable > selectables2 = from virtualDevice
                                               in ( devices )
                                                 from selectable in ( ( virtualDevice.Groups.Count == 0 ) ?
                                                 new ISelectable[] { virtualDevice } :
                                                 virtualDevice.Groups.Cast <ISelectable> () )
                                                      select selectable;
            // The set merges both queries and drops duplicates. For example, two devices in the
            // same group add that group only once.
            HashSet < ISelectable > set
                = new HashSet <ISelectable > ( selectables );
            set.AddRange ( selectables2 );

            // A null node, as passed by a caller outside the tree event, means the tree's current
            // selection is used.
            if ( focusedFunctionsTreeNode == null ) {
                focusedFunctionsTreeNode = MainForm.Instance.StructureTree.GetTreeControl (
                    TreeType.Functions ).SelectedNode;
            }
            // Filters the set in place. When the node is neither a function nor a function stub
            // the set is emptied, and the command is built with no entries.
            FilterSelection ( focusedFunctionsTreeNode, set );

            Dictionary <ISelectable , bool > selectablesForCommand =
                new Dictionary <ISelectable , bool > ();
            foreach ( ISelectable selectable in set ) {
                selectablesForCommand.Add ( selectable, true );
            }
            SetSelectionCommand setSelectionCommand = new SetSelectionCommand () {
                ClearFirst = true,
                Selectables = selectablesForCommand,
                Selection = SelectionManager.Instance.Get ( "FunctionBaseElements" )
            };
            // The selection is changed through CommandManager rather than by setting it directly.
            CommandManager.Instance.Add ( setSelectionCommand );
        }

        private void UpdateRoomsHighlighting () {
            if ( selectionRectangle.IsEmpty ) {
                return;
            }

            // Every room on the floor first gets false, and rooms hit by the rectangle then
            // overwrite it with true. Each room therefore ends with exactly one value, and rooms
            // that have left the rectangle lose their highlight.
            Dictionary <RoomEditElement, bool > highlighting =
                new Dictionary <RoomEditElement,bool > ();
            foreach ( IPlanElement planElement in PlanningView.CurrentBuilding.GetPlanElementsForFloor (
                PlanningView.CurrentFloor, PlanElementVisibility.AllVisibleObjects ) ) {
                foreach ( IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement ( planElement ) ) {
                    if ( editElement is RoomEditElement ) {
                        highlighting [editElement as RoomEditElement] = false ;
                    }
                }
            }
            highlightedRoomEditElements.Clear ();
            // Query yields candidate elements for the rectangle, and IsHitByRect with the click
            // tolerance decides which rooms actually count.
            foreach ( IEditElement editElement in PlanningView.PVDomTree.Query ( selectionRectangle ) ) {
                if ( editElement is RoomEditElement &&
                    editElement.IsHitByRect ( selectionRectangle, ClickTolerance.Tolerance ) ) {

                    RoomEditElement roomEditElement = editElement as RoomEditElement;
                    highlighting [roomEditElement] = true;
                    highlightedRoomEditElements.Add ( roomEditElement );
                }
            }

            // All flags are applied under one UpdateLock to batch the repaint. A hovered room
            // outside the rectangle is also set to false here.
            using ( new UpdateLock ( PlanningView ) ) {
                foreach ( KeyValuePair <RoomEditElement, bool > kvp
                    in highlighting ) {
                    kvp.Key.Highlighted = kvp.Value;
                }
            }
        }

        /// <summary>
        /// A function node supplies its Function and a stub node its FunctionStub. Any other node,
        /// or null, empties the set.
        /// </summary>
        private static void FilterSelection ( BaseStructureTreeNode focusedFunctionsTreeNode,
            HashSet <ISelectable > selectedGroupsAndDevices ) {

            IFunctionConnect functionConnect;
            FunctionStructureTreeNode focusedFunctionNode = focusedFunctionsTreeNode
                as FunctionStructureTreeNode;
            FunctionStubStructureTreeNode functionStubNode = focusedFunctionsTreeNode
                as FunctionStubStructureTreeNode;
            if ( focusedFunctionNode != null ) {
                functionConnect = focusedFunctionNode.Function;
            } else if ( functionStubNode != null ) {
                functionConnect = functionStubNode.FunctionStub;
            } else {
                selectedGroupsAndDevices.Clear ();
                return;
            }

            HashSet <ISelectable > toSelect =
                new HashSet <ISelectable > ();
            // The three casts are checked independently, so one object may pass several checks;
            // toSelect is a set, so it is still added only once.
            foreach ( ISelectable selectable in selectedGroupsAndDevices ) {
                IVirtualDevice virtualDevice = selectable as IVirtualDevice;
                IGroup group = selectable as IGroup;
                ISubGroup subGroup = selectable as ISubGroup;

                if ( virtualDevice != null ) {
                    if ( functionConnect.CanPotentiallyConnect ( virtualDevice ) ) {
                        toSelect.Add ( virtualDevice );
                    }
                }

                if ( group != null ) {
                    if ( functionConnect.CanPotentiallyConnect ( group ) ) {
                        toSelect.Add ( group );
                    }
                }

                if ( subGroup != null ) {
                    if ( functionConnect.CanPotentiallyConnect ( subGroup ) ) {
                        // The parent group is selected in place of the sub-group, so two matching
                        // sub-groups of one group yield a single entry.
                        toSelect.Add ( subGroup.Parent );
                    }
                }
            }

            // The set is refilled in place so that the caller's reference sees the filtered
            // result.
            selectedGroupsAndDevices.Clear ();
            foreach ( ISelectable selectable in toSelect ) {
                selectedGroupsAndDevices.Add ( selectable );
            }
        }

        #endregion RoomSelectionTool Members

        #region Properties

        public static RoomSelectionTool Instance {
            get {
                if ( instance == null ) {
                    instance = new RoomSelectionTool ();
                }
                return instance;
            }
        }

        public RectangleD SelectionRectangle {
            get { return selectionRectangle ; }
            set {
                // Assigning an equal rectangle does nothing, so no repaint and no highlighting
                // pass happen.
                if ( selectionRectangle != value ) {
                    using ( new UpdateLock ( PlanningView ) ) {
                        if ( !selectionRectangle.IsEmpty ) {
                            // The old area is invalidated before the value changes and the new
                            // area after it, so the old rectangle is erased and the new one is
                            // drawn.
                            PlanningView.InvalidateDrawing ( PlanningView.RectangleFToRectangle (
                                PlanningView.LogicalToPhysical ( selectionRectangle ) ) );
                        }
                        selectionRectangle = value ; 
                        if ( !selectionRectangle.IsEmpty ) {
                            PlanningView.InvalidateDrawing ( PlanningView.RectangleFToRectangle (
                                PlanningView.LogicalToPhysical ( selectionRectangle ) ) );
                        }
                        // Highlighting follows every change. Setting Empty leaves the current
                        // highlighting in place because of the early return.
                        UpdateRoomsHighlighting ();
                    }
                }
            }
        }

        public Point MouseStartLocation { get; set; }

        /// <summary>
        /// Replacing the set changes which object UpdateRoomsHighlighting refills and Deactivate
        /// clears.
        /// </summary>
        public HashSet <RoomEditElement > HighlightedRoomEditElements { 
            get {return highlightedRoomEditElements; } 
            set { highlightedRoomEditElements = value ; } 
        }

        public RoomEditElement HoveredRoomEditElement {
            get { return hoveredRoomEditElement; }
            set {
                // A room that stops being hovered falls back to whether the rectangle highlights
                // it, and the newly hovered room is always highlighted.
                if ( hoveredRoomEditElement != value ) {
                    if ( hoveredRoomEditElement != null ) {
                        hoveredRoomEditElement.Highlighted = highlightedRoomEditElements.Contains ( hoveredRoomEditElement );
                    }
                    hoveredRoomEditElement = value; 
                    if ( hoveredRoomEditElement != null ) {
                        hoveredRoomEditElement.Highlighted = true ;
                    }
                }
            }
        }
#endregion  Properties
    }
}
