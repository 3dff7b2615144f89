/*
 * Builds the window symbol for the plan view: a straight segment on one edge of its room polygon,
 * taken from a door-type placement's edge index and its start and end fractions.
 * CalcWindowGeometry yields the segment's ends and midpoint. The hit test and the bounds
 * calculation recompute it from the current room polygon, and the window drag handles use it to
 * place themselves. As with doors, UpdatePosition must find the room's RoomEditElement in the
 * view's tree, or construction throws.
 */
using System;
using System.Linq;

using System.Drawing;

using GeometryLib;

using DaliControl.Core.Common;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core.RoomWindows;
using DaliControl.Core;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal class RoomWindowEditElement : PlanElementEditElement
    {
        /// <summary>
        /// Holds the window's segment ends and midpoint, in the coordinates of the room polygon.
        /// </summary>
        public struct WindowGeometry
        {
            private Vec2 start;
            private Vec2 end;
            private Vec2 center;

            public WindowGeometry(Vec2 start, Vec2 end, Vec2 center)
            {
                this.start = start;
                this.end = end;
                this.center = center;
            }

            public Vec2 Start { get { return start; } }
            public Vec2 End { get { return end; } }
            public Vec2 Center { get { return center; } }
        }

        private IRoomWindow roomWindow;
        private RoomEditElement roomEditElement;
        private IRoom roomOfWindow;

        private RoomWindowDrawElement offsetDrawElement;

        public RoomWindowEditElement(PlanningViewControl planningView, IRoomWindow roomWindow) :
            base(planningView)
        {
            this.roomWindow = roomWindow;
            roomOfWindow = roomWindow.Placement.Room;
            UpdatePosition();
        }

        /// <summary>
        /// The window is the part of edge LineIndex between the fractions Start and End. Example:
        /// edge (0,0)-&gt;(10,0) with Start 0.2 and End 0.6 gives Start (2,0), End (6,0) and Center
        /// (4,0). The arguments are checked first, so bad input throws an argument exception before
        /// any array access.
        /// </summary>
        public static WindowGeometry CalcWindowGeometry(IRoomWindow roomWindow, PlanningViewControl planningView,
            RoomEditElement roomEditElement)
        {
            if (roomWindow == null)
                throw new ArgumentNullException("roomWindow");
            // Windows reuse the door placement type, and this check enforces that.
            if (!(roomWindow.Placement is RoomDoorPlacement))
                throw new ArgumentException("roomWindow.Placement must be a RoomDoorPlacement", "roomWindow");
            if (roomEditElement == null)
                throw new ArgumentNullException("roomEditElement");

            RoomDoorPlacement placement = roomWindow.Placement as RoomDoorPlacement;
            Vec2[] points = roomEditElement.PlanElement.Shape.GetPolyPoints();
            Vec2 p0 = points[placement.LineIndex];
            // The modulo wraps the last index onto the closing edge back to point 0.
            Vec2 p1 = points[(placement.LineIndex + 1) % points.Length];
            Vec2 delta = p1 - p0;
            Vec2 doorStart = p0 + delta * placement.Start;
            Vec2 doorEnd = p0 + delta * placement.End;

            return new WindowGeometry(doorStart, doorEnd, (doorStart + doorEnd) / 2);
        }
        #region Base overrides

        public override bool IsHitByRect(RectangleD clickRect, float tolerance)
        {
            return IsHitByRect(clickRect, tolerance, false);
        }

        public override bool IsHitByRect(RectangleD clickRect, float tolerance, bool filledRooms)
        {
            RectangleF physicalClickRect = PlanningView.LogicalToPhysical(clickRect);
            physicalClickRect.Inflate(tolerance, tolerance);
            // The tolerance is added in pixels, so the margin stays the same on screen at any
            // zoom.
            RectangleD logicalClickRect = PlanningView.PhysicalToLogical(physicalClickRect);

            // The cheap rejection against the bounds runs before the geometry is recomputed.
            if (!Bounds.IntersectsWith(logicalClickRect))
                return false;

            WindowGeometry geometry = CalcWindowGeometry(roomWindow, this.PlanningView, roomEditElement);
            RoomDoorPlacement placement = roomWindow.Placement as RoomDoorPlacement;
            

            //convert logicalClickRect to physical space before line hit test:
            //otherwise the hit test snakes because of offset rounding errors
            return HitTestUtils.HitTestLine(
                PlanningView.LogicalToPhysical(logicalClickRect),
                PlanningView.LogicalToPhysical(geometry.Start),
                PlanningView.LogicalToPhysical(geometry.End), placement.Room.LineWidth);
        }

        /// <summary>
        /// The bounds are the box around the window segment thickened by half the line width on
        /// both sides along its normal. A pixel margin is then added.
        /// </summary>
        protected override RectangleD CalcNonOffsetBounds()
        {
            WindowGeometry geometry = CalcWindowGeometry(roomWindow, this.PlanningView, roomEditElement);
            RoomDoorPlacement placement = roomWindow.Placement as RoomDoorPlacement;
            // This is the room line width in pixels. Example: LineWidth 3 at zoom factor 2 gives 6
            // px and a tolerance of max(0.6, 1) = 1 px.
            float lineWidth = placement.Room.LineWidth * this.PlanningView.ZoomFactor.Factor;
            float tolerance = Math.Max(lineWidth / 10, 1);
            
            //calc normal of the window line for room line width
            Vec2 startEndSpoke = geometry.Start - geometry.End;
            double startEndSpokeLength = startEndSpoke.Length();
            Vec2 normal = new Vec2(0, 0);
            // A zero-length window keeps a zero normal, so the box collapses to a point before the
            // margin is added.
            if (startEndSpokeLength > 0)
            {
                normal = Vec2.Normal2D(geometry.Start, geometry.End);
            }

            
            //convert line width to logical units by only calculating x coord after zoom
            Vec2 lineWidthVec = PlanningView.PhysicalToLogical(new PointF(lineWidth / 2, 0));
            double lineWidthLogical = lineWidthVec.X;
            
            // These are the four corners of the thickened segment on both sides of the window
            // line.
            RectangleD logicalRect = HitTestUtils.GetPolygonBounds(
                new Vec2[] {
                    geometry.Start + normal * lineWidthLogical,
                    geometry.Start - normal * lineWidthLogical,
                    geometry.End + normal * lineWidthLogical,
                    geometry.End - normal * lineWidthLogical});
            RectangleF physicalRect = PlanningView.LogicalToPhysical(logicalRect);
            // The inflation is uneven: it adds the small tolerance horizontally but the full pixel
            // line width vertically. In the example above that is 1 px on the left and right and 6
            // px on the top and bottom.
            physicalRect.Inflate(tolerance, lineWidth);
            logicalRect = PlanningView.PhysicalToLogical(physicalRect);

            return logicalRect;
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Recalculates geometry, etc.
        /// </summary>
        public void UpdatePosition()
        {
            // The field is cleared first, and the first room element whose room matches is used.
            roomEditElement = null;
            foreach (IEditElement elem in PlanningView.PVDomTree)
            {
                if (elem is RoomEditElement)
                {
                    RoomEditElement roomEditElement = elem as RoomEditElement;
                    if (roomEditElement.Room == roomWindow.Placement.Room)
                    {
                        this.roomEditElement = roomEditElement;
                        break;
                    }
                }
            }
            if (this.roomEditElement == null)
                throw new System.InvalidOperationException("Could not find RoomEditElement for the room of this window");
            
            // Invalidating before the bounds are recomputed and again afterwards repaints both the
            // old and the new area.
            Invalidate();

            ClearCachedBounds();
            RectangleD bounds = Bounds;

            Invalidate();

            PlanningView.UpdateDrawing();
        }

        #endregion

        #region EditElement implementation

        /// <summary>
        /// The draw element is created even while the window is hidden, but null is returned until
        /// it becomes visible; its offset is always (0,0).
        /// </summary>
        public override IDrawElement GetOffsetDrawElement()
        {
            if (offsetDrawElement == null)
                offsetDrawElement = new RoomWindowDrawElement(PlanningView, this, new Point(0, 0));

            if (!Visible)
                return null;

            return offsetDrawElement;
        }

        public override IDrawElement GetNonOffsetDrawElement()
        {
            return null;
        }
        #endregion

        protected override void DisposeCore()
        {
            base.DisposeCore();
        }

        #region Properties

        public override IPlanElement PlanElement
        {
            get { return roomWindow; }
        }

        public override HitTestType HitTestType
        {
            get
            {
                return HitTestType.RoomWindow;
            }
        }

        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion

        #region Public properties

        public IRoomWindow RoomWindow
        {
            get
            {
                return roomWindow;
            }
        }

        public RoomEditElement RoomEditElement
        {
            get
            {
                return roomEditElement;
            }
        }


        #endregion



        
    }
}
