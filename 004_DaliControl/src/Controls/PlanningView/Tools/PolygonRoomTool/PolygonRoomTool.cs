/*
 * Lets the user draw a new polygonal room click by click. BeginNewRoom creates the room with its
 * first point stored twice, so the last vertex is always a free point that follows the mouse.
 * UpdateNewRoom moves that free point with raster and optional angle snapping, and through
 * IsNewRoomClosed pins it onto the first vertex when their drag handles overlap; ExtendNewRoom
 * fixes the free point by appending a new one. EndNewRoom drops the free point, adds, names and
 * selects the room through commands. NewRoom is the shared state and is null whenever no room is
 * being drawn; every step reruns a GeometryChecker2 to highlight geometry errors and device
 * placement changes.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using DaliControl.Core.GeometryCheck;
using DaliControl.Resources.Controls.PlanningView.Tools;
using System.Drawing.Drawing2D;
using DaliControl.Util;
using GeometryLib;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Rooms;
using DaliControl.Resources;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.Shapes;
using DaliControl.Core.Names;
using DaliControl.Controls.PlanningView.Tools.PolygonRoomTool;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Buildings;
using DaliControl.Core.Selections;
using System;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Common;
using DaliControl.Core.PlanElements;
namespace DaliControl.Controls.PlanningView.Tools.PolygonRoomTool {
    [Tool(
    		typeof(NewToolBitmaps),
    		"NewPolygonRoomTool", 
    		typeof(NewToolStrings),
    		"NewPolygonRoomTool_Caption", 
    		typeof(NewToolStrings),
    		"NewPolygonRoomTool_Tooltip", 
    		ToolGroupEnum.RoomTools, 
    		SortKey="21 NewPolygonRoomTool2",
    		HelpTopicName="room_tool.htm"
    	)]
    internal class PolygonRoomTool : BaseRoomTool, IGeometryCheckableTool {
        /// <summary>
        /// Division count passed to Vec2.SnapToNearestAngle when UpdateNewRoom is asked to snap to
        /// the nearest angle.
        /// </summary>
        private const int NumCircleDivisions = 8;
        private static PolygonRoomTool instance;
        /// <summary>
        /// Only reachable through Instance; every state singleton is registered here so GotoState
        /// can switch between them.
        /// </summary>
        private PolygonRoomTool() {
            RegisterState(States.Default.Instance);
            RegisterState(States.Drawing.Instance);
            RegisterState(States.MoveDragHandle.Instance);
            RegisterState(States.PreMove.Instance);
            RegisterState(States.Selecting.Instance);
        }
        public override void Activate() {
            GotoState(States.Default.Instance);
        }
        /// <summary>
        /// Leaves the state machine and throws away any half-drawn outline, so an unfinished room
        /// never outlives a tool switch.
        /// </summary>
        public override void Deactivate() {
            GotoState(null);
            if (NewRoom != null) {
            	CancelNewRoom();
            }
        }
        /// <summary>
        /// SuppressReset skips exactly one reset and is cleared on use; the tool sets it right
        /// before running commands whose execution would otherwise reset it in the middle of its
        /// own work.
        /// </summary>
        public override void Reset() {
            if (SuppressReset) {
            	SuppressReset = false;
            	return;
            }
            if (NewRoom != null) {
            	CancelNewRoom();
            }
            GotoState(States.Default.Instance);
        }
        
        /// <summary>
        /// Starts an outline at the snapped logical position of the click and returns false if the
        /// existing plan geometry is invalid. The point is added twice: index 0 is the fixed first
        /// vertex and index 1 is the free point, e.g. a click snapped to (10,20) gives
        /// [(10,20),(10,20)].
        /// </summary>
        public bool BeginNewRoom(HandledMouseEventArgs e) {
        	Vec2 location = PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
        	location = PlacementRaster.SnapToRaster(location);
        	NewRoom = new Room();
        	NewRoom.Name = string.Empty;
        	NewRoom.Placement = new Placement(PlanningView.CurrentBuilding, PlanningView.CurrentFloor, null, null);
        	NewRoom.PlanElementType = PlanElementType.Polygon;

        	IPolygonalShape polygon = (IPolygonalShape) ShapeFactory.CreateNewShape(ShapeType.Polygon);
        	NewRoom.Shape = polygon;
        	polygon.AddVertex(location);
        	polygon.AddVertex(location);
        	NewRoom.Shape = polygon;
        	
        	NewRoom.Color = PlanningView.NewRoomColor;
        	NewRoom.LineWidth = PlanningView.NewRoomLineWidth;
        	GeometryChecker2 gc;
        	// On success the edit elements are created and drag handles shown; ClosingLineIndex
        	// holds the free point's index while the outline is open and becomes -1 once it
        	// closes.
        	if (CheckGeometry2(false, out gc)) {
	        	PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(NewRoom, PlanningView);
	        	foreach (IEditElement iee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom)) {
		            if (iee is PlanElementDragHandleEditElement) {
		            	iee.Visible = true;
		            } else if (iee is RoomEditElement) {
		            	 (iee as RoomEditElement).ClosingLineIndex = 1;
		            }
	        	}
	            // The context menu stays locked for the whole drawing and is unlocked in
	            // EndNewRoom.
	            PlanningView.LockContextMenu();
	            return true;
        	} else {
        		// The new room is dropped and the check repeated without it, so highlights show
        		// only the existing plan.
        		NewRoom = null;
        		// No need to call ResetEditElementAppearance() here, since there are no edit elements because the new element has
        		// not yet been added to the tree.
        		CheckGeometry2(true, out gc); // Do not check the new element, since it is not part of the tree
        		return false;
        	}
        }
        
        /// <summary>
        /// Moves the free point to the mouse and returns true only when the outline has been closed
        /// onto its first vertex and that closed shape is valid.
        /// </summary>
        public bool UpdateNewRoom(HandledMouseEventArgs e, bool snapTopNearestAngle) {
        	// If snapped to nearest angle it is also snapped to the raster, no matter if is it set for this tool or not
        	Vec2 location = PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
        	location = PlacementRaster.SnapToRaster(location);
        	
        	ShapeVertex[] vertices = NewRoom.Shape.GetVertices();
  			if (snapTopNearestAngle) {
				// The angle is measured from vertices[Length - 2], the last fixed vertex, and the
				// result is snapped to the raster again.
				location = PlacementRaster.SnapToRaster((Vec2.SnapToNearestAngle(vertices[vertices.Length - 2].Position, location, NumCircleDivisions)));
  			}
        	// Each move starts from the open state; IsNewRoomClosed may then set ClosingLineIndex
        	// to -1.
        	foreach (IEditElement iee in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom)) {
	            if (iee is RoomEditElement) {
	            	 (iee as RoomEditElement).ClosingLineIndex = vertices.Length - 1;
	            }
        	}
        	


        	// Invalidating before and after the free point moves repaints both the area the
        	// outline leaves and the area it moves into.
        	using (new UpdateLock(PlanningView))
        	{
        		Vec2 outLastPoint;
		        bool roomIsValid;
		        // outLastPoint becomes the first vertex when the outline closes, otherwise the
		        // snapped mouse location.
		        IsNewRoomClosed(location, out outLastPoint, out roomIsValid);

		        foreach (IEditElement iee in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
		        {
		            iee.Invalidate();
		        }


                vertices[vertices.Length - 1].Position = outLastPoint;


		        foreach (IEditElement iee in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
		        {
		            iee.Invalidate();
		        }
		        
		        // Drag handles and the room label are refreshed after the free point's position
		        // changes.
		        PlanningView.UpdateDragHandlesAndLabelForPlanElement(NewRoom);
		        PlanningView.UpdateDragHandleVisibilitiesForPlanElement(NewRoom);
		        
		        return roomIsValid;
        	}
        }
        
        /// <summary>
        /// Finishes the outline if the geometry is valid, otherwise cancels the whole room.
        /// </summary>
        public void EndNewRoom(HandledMouseEventArgs e) {        	
        	GeometryChecker2 gc;
        	if (CheckGeometry2(false, out gc)) {
        		// When new room is finished, build a new shape that does not contain the current free point
        		ShapeVertex[] vertices = NewRoom.Shape.GetVertices();
        		IPolygonalShape newRoomShapeCopy = (IPolygonalShape) ShapeFactory.CreateNewShape(ShapeType.Polygon);
        		
            	// All vertices except the free point are copied, e.g. A, B, C plus a free point
            	// lying on A gives A, B, C.
            	for (int i = 0; i < vertices.Length - 1; i++)
		            newRoomShapeCopy.AddVertex(vertices[i].Position);
		            
        		// Also ensure it uses right winding order
        		ShapeVertex[] newVertices = newRoomShapeCopy.GetVertices();
        		// The copy's vertices are put in clockwise winding order before the copy becomes
        		// the room's shape.
        		HitTestUtils.EnsureClockwiseWindingOrder(newVertices);
		        NewRoom.Shape = newRoomShapeCopy;
        		
        		
        		using (new UpdateLock(PlanningView)) {
        			// Remove from tree to get right name to new room. Then add the room to the tree again and create the edit elements
        			PlanningView.PVDomTree.Remove(NewRoom);
        			NewRoom.Name = NamingService.CreateNewName(NewPolygonRoomTool2.Room, NewRoom.NamespaceID);
        			AddPlanElementCommand addNewRoomCmd = new AddPlanElementCommand();
        			addNewRoomCmd.NewPlanElement = NewRoom;
	                addNewRoomCmd.ParentBuilding = PlanningView.CurrentBuilding;
	                
	                SuppressReset = true; // Do not reset when executing the command causing the Adding of Room to the View
	                // Adding the command executes it; SuppressReset keeps the resulting view
	                // rebuild from resetting this tool and discarding NewRoom.
	                CommandManager.Instance.Add(addNewRoomCmd);


                    // Set geometry environment as CommandManager.Instance.Add will cause PlanningView.PVDomTree to be totally recreated
                    gc = new GeometryChecker2(PlanningView, null, null, -1, null);

                    // Errors are always highlighted, but placements are only rewritten when the
                    // whole plan, now holding the new room, is valid.
                    bool geometryIsValid = gc.Check();
                    {
                        gc.HighlightGeometryErrors();

                        if (geometryIsValid)
                        {
                            // Geometry is still valid, thus have to update the placements
                            gc.HighlightPlacementChanges();
                            gc.PerformPlacementUpdates();
                        }
                    }


	                // Also clear the default selection and select the new room
					ClearSelectionCommand c = new ClearSelectionCommand();
				    // Both selection changes go through CommandManager like the add, and SetMarker
				    // follows them so they are recorded together with it.
				    c.Selection = SelectionManager.Instance.Get("Default");
				    CommandManager.Instance.Add(c);
		            AddToSelectionCommand ca = new AddToSelectionCommand();
		            ca.Selection = SelectionManager.Instance.Get("Default");
		            ca.Selectables = new ISelectable[] {NewRoom};
		            CommandManager.Instance.Add(ca);
	               	CommandManager.Instance.SetMarker(NewPolygonRoomTool2.AddNewRoom);
	               	
	               	// NewRoom goes back to null so a later Deactivate or Reset does not cancel the
	               	// room that was just added.
	               	NewRoom = null;
        		}
        		PlanningView.UnlockContextMenu();
            	return;
        	} else {
        		CancelNewRoom();
            	return;
        	}
        	
        }
        
    	/// <summary>
    	/// Closure test for the current free point position, discarding the snapped point and the
    	/// validity result.
    	/// </summary>
    	public bool IsNewRoomClosed() {
    		Vec2 lastPoint;
    		bool roomIsValid;
    		return IsNewRoomClosed(null, out lastPoint, out roomIsValid);
    	}
    	
        /// <summary>
        /// The first point's drag handle bounds, in screen pixels, are shifted by the offset from
        /// the first point to the current point; if the two rectangles overlap, the outline closes.
        /// Example: an 8x8 handle centred on (100,100) and a current point at (105,103) overlap, so
        /// it closes. Closing needs more than three vertices, which means at least three fixed
        /// points plus the free point. Throws if either needed drag handle is missing.
        /// </summary>
        public bool IsNewRoomClosed(Vec2? lastPoint, out Vec2 outLastPoint, out bool roomIsValid) {
        	IPlanElement newElement = NewRoom;
        	
        	PlanElementDragHandleEditElement firstPointDragHandle = null;
        	PlanElementDragHandleEditElement currentFreePointDragHandle = null;
        	ShapeVertex[] vertices = newElement.Shape.GetVertices();
        	
        	foreach (IEditElement iee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(newElement))
        	{
        		if (iee is PlanElementDragHandleEditElement) {
        			PlanElementDragHandleEditElement dheee = iee as PlanElementDragHandleEditElement;
        			if (dheee.Index == 0) {
        				firstPointDragHandle = dheee;
        			} else if (dheee.Index == vertices.Length - 1) {
        				currentFreePointDragHandle = dheee;
        			}
        		}
        	}
        	if (firstPointDragHandle == null || currentFreePointDragHandle == null)
        		throw new System.InvalidOperationException("Could not find first point and/or current free point drag handle edit element for the new room");
        	
        	RectangleF bounds = PlanningView.LogicalToPhysical(firstPointDragHandle.Bounds);
        	PointF firstPoint = PlanningView.LogicalToPhysical(vertices[0].Position);
        	PointF currentPoint = PlanningView.LogicalToPhysical(lastPoint == null ? vertices[vertices.Length - 1].Position : lastPoint.Value);
        	
        	RectangleF bounds2 = bounds;
        	bounds2.Offset(-firstPoint.X + currentPoint.X, -firstPoint.Y + currentPoint.Y);

			// If three or more other vertices and the locations intersect
			if (vertices.Length > 3 && bounds.IntersectsWith(bounds2))
			{
				// The free point is pinned onto the first vertex, and the room is drawn closed
				// with only the free point's handle marked Current.
				outLastPoint = vertices[0].Position;
				foreach (IEditElement iee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(newElement)) {
					if (iee is RoomEditElement) {
						// Show the room as closed
						(iee as RoomEditElement).ClosingLineIndex = -1;
					} else if (iee is PlanElementDragHandleEditElement) {
						// Do show only last drag handle as Current, makes it red..
						(iee as PlanElementDragHandleEditElement).Current = (iee as PlanElementDragHandleEditElement).Index == vertices.Length - 1;
					}
				}
				// The geometry is checked as a closed shape and placement changes are highlighted
				// only; a closed outline with zero area, e.g. all points on one line, is rejected
				// even if the check passes.
				roomIsValid = CheckGeometryEx(false, outLastPoint);
				bool isValid = roomIsValid;
				
				UpdateDevicePlacements(true, outLastPoint);
				
				isValid &= Math.Abs(NewRoom.Shape.Area) > 0;
				// Every edit element of the new room is flagged as an error, so the invalid closed
				// outline shows as a whole.
				if (!isValid) {
					foreach (IEditElement iee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(newElement)) {
						iee.Error = true;
					}
				}
				return isValid;
			}
			else
			{
				// Not closing: handles lose their Current mark, and roomIsValid reports the open
				// outline's check even though the method returns false.
				foreach (IEditElement iee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(newElement)) {
					if (iee is PlanElementDragHandleEditElement) {
						// Tell the edit elements to draw not as Current
						(iee as PlanElementDragHandleEditElement).Current = false;
					}
				}
				GeometryChecker2 gc;
				roomIsValid = CheckGeometry2(false, out gc);
				UpdateDevicePlacements2(gc, true);
				
				// Without a given point the out value is a default Vec2, which callers of the
				// parameterless overload ignore.
				outLastPoint = lastPoint == null ? new Vec2() : lastPoint.Value;
				return false;
			}
        }
        
        /// <summary>
        /// Fixes the free point where the user clicked by appending a new free point there, and
        /// gives it a drag handle indexed as the last vertex so IsNewRoomClosed can find it.
        /// </summary>
        public void ExtendNewRoom(HandledMouseEventArgs e) {
			Vec2 location = PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
        	location = PlacementRaster.SnapToRaster(location);
        	
            ((NewRoom.Shape as IPolygonalShape)).AddVertex(location);
			ShapeVertex[] vertices = NewRoom.Shape.GetVertices();
			
			RoomEditElement roomEditElement = null;
	    	foreach (IEditElement iee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
	    	{
	            if (iee is RoomEditElement) {
	            	roomEditElement = iee as RoomEditElement;
	            }
	        }
        	PlanElementDragHandleEditElement editElement2 = new RoomDragHandleEditElement(PlanningView, roomEditElement, vertices.Length - 1);
        	PlanningView.PVDomTree.Add(NewRoom, editElement2);

			// Update device placements
            GeometryChecker2 gc;
            CheckGeometry2(false, out gc);

            // Placement changes are only highlighted here; they are carried out after EndNewRoom
            // adds the room.
            UpdateDevicePlacements2(gc, true);
        }
        
      /// <summary>
      /// Reuses a checker the caller has already run instead of building a new one.
      /// </summary>
      public override void UpdateDevicePlacements2(GeometryChecker2 geometryChecker, bool highlightOnly) {
			UpdateDevicePlacements(highlightOnly, null, geometryChecker);
		}

		/// <summary>
		/// Builds a checker covering NewRoom with its current ClosingLineIndex (-1 when there is no
		/// new room) and the overriding last point. It highlights errors and placement changes, and
		/// applies the placements only when highlightOnly is false, setting SuppressReset first so
		/// the update does not reset the tool.
		/// </summary>
		private void UpdateDevicePlacements(bool highlightOnly, Vec2? outLastPoint) {
			int ClosingLineIndex = -1;
			if (NewRoom != null) {
	            foreach (IEditElement iee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
	            {
                    if (iee is RoomEditElement)
                    {
                    	ClosingLineIndex = (iee as RoomEditElement).ClosingLineIndex;
                    }
	            }
			}

        	GeometryChecker2 geometryChecker = new GeometryChecker2(this.PlanningView, NewRoom != null ? new IPlanElement[] {NewRoom} : null, NewRoom, ClosingLineIndex, outLastPoint);
            geometryChecker.Check();
            geometryChecker.HighlightGeometryErrors();
            // This is done when placements are to be updated too!
            geometryChecker.HighlightPlacementChanges();			
			if (!highlightOnly) {
                this.SuppressReset = true;
                geometryChecker.PerformPlacementUpdates();
			}
		}
		
		private void UpdateDevicePlacements(bool highlightOnly, Vec2? outLastPoint, GeometryChecker2 geometryChecker) {
			if (NewRoom != null) {
	            foreach (IEditElement iee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
	            {
                    if (iee is RoomEditElement)
                    {
                    	int ClosingLineIndex = (iee as RoomEditElement).ClosingLineIndex;
                    }
	            }
			}

            // The given checker has already been run by the caller, so only highlighting and the
            // optional placement update happen here.
            geometryChecker.HighlightPlacementChanges();
			if (!highlightOnly) {
                this.SuppressReset = true;
                geometryChecker.PerformPlacementUpdates();
			}
		}
		
		
		/// <summary>
		/// Same check with the checker discarded.
		/// </summary>
		private bool CheckGeometryEx(bool ignoreNewElement, Vec2? outLastPoint)
		{
			GeometryChecker2 geometryChecker1;
			return CheckGeometryEx(ignoreNewElement, outLastPoint, out geometryChecker1);
		}
		/// <summary>
		/// This method only works after outLastPoint is valid in the IsNewRoomClosed method call!
		/// </summary>
		/// <param name="outLastPoint">The last point of the polygonal shape, used for closing the polygonal shape, which means it is set to the location of the first point, if valid</param>
		private bool CheckGeometryEx(bool ignoreNewElement, Vec2? outLastPoint, out GeometryChecker2 geometryChecker)
		{
			// ClosingLineIndex stays -1 when the new room is ignored or absent, so the checker
			// then treats nothing as open.
			int ClosingLineIndex = -1;
			if (NewRoom != null && !ignoreNewElement) {
	            foreach (IEditElement iee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
	            {
                    if (iee is RoomEditElement)
                    {
                    	ClosingLineIndex = (iee as RoomEditElement).ClosingLineIndex;
                    }
	            }
			}

				// Pass along whether the shape is closed or not
				bool isClosed = ClosingLineIndex == -1;
				// Pass along the outLastPoint if the last edit action was replacing it..
				// Pass along nothing (null) as open element if the shape is closed
				geometryChecker = new GeometryChecker2(this.PlanningView, NewRoom != null && !ignoreNewElement ? new IPlanElement[]{NewRoom} : null, isClosed ? null : NewRoom, ClosingLineIndex, outLastPoint);
				// Errors are highlighted whatever the outcome, so an earlier error display is
				// replaced by the current result.
				if (geometryChecker.Check()) {
					geometryChecker.HighlightGeometryErrors();
					return true;
				} else {
					geometryChecker.HighlightGeometryErrors();
					return false;
				}
		}

        /// <summary>
        /// The single tool instance is created on first access.
        /// </summary>
        public static PolygonRoomTool Instance {
            get {
                if (instance == null) {
                    instance = new PolygonRoomTool();
                }
                return instance;
            }
        }
        public override Cursor ValidCursor {
            get { return CustomCursors.NewPolygonRoom_Cross; }
        }
        public override Cursor InvalidCursor {
            get { return CustomCursors.NewPolygonRoom_Cross_Invalid; }
        }
        
        /// <summary>
        /// Checks without replacing the last point, so the free point's stored position is used.
        /// </summary>
        public override bool CheckGeometry2(bool ignoreNewElement, out GeometryChecker2 geometryChecker) {
            return CheckGeometryEx(ignoreNewElement, null, out geometryChecker);
        }
	}
}
