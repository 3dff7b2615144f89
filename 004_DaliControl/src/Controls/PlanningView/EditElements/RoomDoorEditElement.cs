/*
 * Builds the door symbol for the plan view from a door placement on one edge of its room polygon.
 * CalcDoorGeometry turns the placement's edge index, start and end fractions and orientation into
 * a quarter-circle swing: a hinge point, two arc end points, a bounding square and the start and
 * sweep angles. The hit test and the bounds calculation both recompute that geometry on every
 * call, so they follow the current room shape. The door depends on the RoomEditElement of its
 * room, which UpdatePosition finds in the view's element tree; since the constructor calls
 * UpdatePosition, that room element must already be in the tree when a door element is created.
 */
using System;
using System.Linq;

using System.Drawing;

using GeometryLib;

using DaliControl.Core.Common;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal class RoomDoorEditElement : PlanElementEditElement
    {
        /// <summary>
        /// Holds the result of CalcDoorGeometry; points are in the coordinates of the room polygon
        /// and angles are in degrees.
        /// </summary>
        public struct DoorGeometry
        {
            private Vec2 center;
            private Vec2 arcStart;
            private Vec2 arcEnd;
            private Vec2 arcCentroid;
            private RectangleD arcRect;
            private double radius;
            private double arcStartAngle;
            private double arcSweepAngle;

            public DoorGeometry(Vec2 center, Vec2 arcStart, Vec2 arcEnd, Vec2 arcCentroid,
                RectangleD arcRect, double radius, double arcStartAngle, double arcSweepAngle)
            {
                this.center = center;
                this.arcStart = arcStart;
                this.arcEnd = arcEnd;
                this.arcCentroid = arcCentroid;
                this.arcRect = arcRect;
                this.radius = radius;
                this.arcStartAngle = arcStartAngle;
                this.arcSweepAngle = arcSweepAngle;
            }

            public Vec2 Center { get { return center; } }
            public Vec2 ArcStart { get { return arcStart; } }
            public Vec2 ArcEnd { get { return arcEnd; } }
            public Vec2 ArcCentroid { get { return arcCentroid; } }
            public RectangleD ArcRect { get { return arcRect; } }
            public double Radius { get { return radius; } }
            public double ArcStartAngle { get { return arcStartAngle; } }
            public double ArcSweepAngle { get { return arcSweepAngle; } }
        }

        private IRoomDoor roomDoor;
        /// <summary>
        /// Room element whose polygon supplies the door's wall edge; UpdatePosition sets it, and
        /// every geometry calculation reads it.
        /// </summary>
        private RoomEditElement roomEditElement;
        private IRoom roomOfDoor;

        /// <summary>
        /// Created on the first call to GetOffsetDrawElement and reused after that.
        /// </summary>
        private RoomDoorDrawElement offsetDrawElement;

        public RoomDoorEditElement(PlanningViewControl planningView, IRoomDoor roomDoor) :
            base(planningView)
        {
            this.roomDoor = roomDoor;
            roomOfDoor = roomDoor.Placement.Room;
            UpdatePosition();
        }

        /// <summary>
        /// The door opening is the part of wall edge LineIndex between the fractions Start and End,
        /// and the swing radius equals the opening width. Example: edge (0,0)-&gt;(10,0), Start
        /// 0.2, End 0.6 gives an opening from (2,0) to (6,0) and radius 4. With TopRight1, the
        /// hinge is at (2,0), the start angle is 0 and the sweep is +90, so ArcStart is (6,0) and
        /// ArcEnd is (2,4). With BottomRight2, the hinge is at (6,0), the start angle is 180 and
        /// the sweep is +90, so ArcStart is (2,0) and ArcEnd is (6,-4).
        /// </summary>
        public static DoorGeometry CalcDoorGeometry(IRoomDoor roomDoor, PlanningViewControl planningView,
            RoomEditElement roomEditElement)
        {
            // The cast assumes the placement is a RoomDoorPlacement; for any other type it yields
            // null and the next property access throws a NullReferenceException.
            RoomDoorPlacement placement = roomDoor.Placement as RoomDoorPlacement;
            Vec2[] points = roomEditElement.PlanElement.Shape.GetPolyPoints();
            Vec2 p0 = points[placement.LineIndex];
            // The modulo wraps the last index onto the closing edge back to point 0.
            Vec2 p1 = points[(placement.LineIndex + 1) % points.Length];
            Vec2 delta = p1 - p0;
            Vec2 doorStart = p0 + delta * placement.Start;
            Vec2 doorEnd = p0 + delta * placement.End;
            Vec2 doorDelta = doorEnd - doorStart;

            // hinge1 chooses which end of the opening is the hinge (doorStart when true, doorEnd
            // otherwise); together with hinge2 it also sets the sweep direction.
            bool hinge1 = placement.Orientation == RoomDoorOrientation.LeftIn ||
                placement.Orientation == RoomDoorOrientation.RightIn;
            bool hinge2 = placement.Orientation == RoomDoorOrientation.RightIn ||
                placement.Orientation == RoomDoorOrientation.RightOut;
            double radius = doorDelta.Length();


            //center as hinge
            Vec2 center = hinge1 ? doorStart : doorEnd;
            planningView.LogicalToPhysical(center);

            RectangleD arcRect = new RectangleD(center.X - radius, center.Y - radius,
                2 * radius, 2 * radius);
            //calc start angle
            double startAngle = Math.Atan2(delta.Y, delta.X) * 180 / Math.PI;
            //arc start angle
            double arcStartAngle = hinge1 ? startAngle : startAngle + 180;
            // The sweep is +90 when exactly one of hinge1 and hinge2 is true, and -90 when both
            // are true or neither is.
            double arcSweepAngle = (hinge2 ? -90 : 90) * (hinge1 ? 1 : -1);

            // Because arcStartAngle lies along the wall, ArcStart falls on the far end of the
            // opening; ArcEnd is that point turned by the sweep around the hinge.
            Vec2 arcStart = center + new Vec2(
                Math.Cos(arcStartAngle * Math.PI / 180) * radius,
                Math.Sin(arcStartAngle * Math.PI / 180) * radius);
            Vec2 arcEnd = center + new Vec2(
                Math.Cos((arcStartAngle + arcSweepAngle) * Math.PI / 180) * radius,
                Math.Sin((arcStartAngle + arcSweepAngle) * Math.PI / 180) * radius);

            // This is the midpoint between the hinge and ArcStart, which is the middle of the
            // opening.
            Vec2 arcCentroid = (center + arcStart) / 2;

            return new DoorGeometry(center, arcStart, arcEnd, arcCentroid, arcRect, radius,
                arcStartAngle, arcSweepAngle);
        }


        #region Base overrides

        /// <summary>
        /// Passes false for filledRooms; the door test below never reads that flag.
        /// </summary>
        public override bool IsHitByRect(RectangleD clickRect, float tolerance)
        {
            return IsHitByRect(clickRect, tolerance, false);
        }

        public override bool IsHitByRect(RectangleD clickRect, float tolerance, bool filledRooms)
        {
            // The tolerance is added in pixels and the rectangle is then converted back, so the
            // margin stays the same on screen at any zoom.
            RectangleF physicalClickRect = PlanningView.LogicalToPhysical(clickRect);
            physicalClickRect.Inflate(tolerance, tolerance);
            RectangleD logicalClickRect = PlanningView.PhysicalToLogical(physicalClickRect);

            // The cheap rejection against the bounds runs before the geometry is recomputed.
            if (!Bounds.IntersectsWith(logicalClickRect))
                return false;

            DoorGeometry geometry = CalcDoorGeometry(roomDoor, this.PlanningView, roomEditElement);
            RoomDoorPlacement placement = roomDoor.Placement as RoomDoorPlacement;
            

            // The circle test accepts the whole disk; the two half-plane tests below cut it down
            // to the quarter the leaf sweeps through.
            if (HitTestUtils.CircleIsHitByRect(geometry.Center, geometry.Radius, logicalClickRect))
            {
                Vec2 center = geometry.Center;
                Vec2 arcStart = geometry.ArcStart;
                Vec2 arcEnd = geometry.ArcEnd;

                bool hinge1 = placement.Orientation == RoomDoorOrientation.LeftIn ||
                    placement.Orientation == RoomDoorOrientation.RightIn;
                bool hinge2 = placement.Orientation == RoomDoorOrientation.RightIn ||
                    placement.Orientation == RoomDoorOrientation.RightOut;

                // The two +90 sweep cases (hinge1 only, hinge2 only) share one pair of tests, and
                // the two -90 cases share the other pair with the point order swapped, so each
                // half-plane keeps the side facing the swept quarter.
                if (hinge1)
                {
                    if (hinge2)
                    {
                        //to the left of end, center is centroid
                        if (!HitTestUtils.RectIntersectsWithHalfPlane(logicalClickRect, arcEnd, center))
                            return false;
                        //to the left of center, start is controld
                        if (!HitTestUtils.RectIntersectsWithHalfPlane(logicalClickRect, center, arcStart))
                            return false;
                    }
                    else
                    {
                        //to the left of center, start is controld
                        if (!HitTestUtils.RectIntersectsWithHalfPlane(logicalClickRect, center, arcEnd))
                            return false;
                        //to the left of start, center is centroid
                        if (!HitTestUtils.RectIntersectsWithHalfPlane(logicalClickRect, arcStart, center))
                            return false;
                    }
                }
                else
                {
                    
                    if (hinge2)
                    {
                        //to the left of center, start is controld
                        if (!HitTestUtils.RectIntersectsWithHalfPlane(logicalClickRect, center, arcEnd))
                            return false;
                        //to the left of start, center is centroid
                        if (!HitTestUtils.RectIntersectsWithHalfPlane(logicalClickRect, arcStart, center))
                            return false;
                    }
                    else
                    {
                        //to the left of end, center is centroid
                        if (!HitTestUtils.RectIntersectsWithHalfPlane(logicalClickRect, arcEnd, center))
                            return false;
                        //to the left of center, start is controld
                        if (!HitTestUtils.RectIntersectsWithHalfPlane(logicalClickRect, center, arcStart))
                            return false;
                    }
                }

                // The click rectangle touches the disk and both half-planes.
                return true;
            }

            return false;
        }

        /// <summary>
        /// The bounds cover ArcStart, ArcEnd and the hinge. They also cover the one axis-extreme
        /// point of the circle that the arc passes, which can lie outside the three points, and the
        /// room's line thickness along the door's straight edge. A margin of at least one pixel is
        /// then added.
        /// </summary>
        protected override RectangleD CalcNonOffsetBounds()
        {
            DoorGeometry geometry = CalcDoorGeometry(roomDoor, this.PlanningView, roomEditElement);
            RoomDoorPlacement placement = roomDoor.Placement as RoomDoorPlacement;
            // This is the room line width in pixels. Example: LineWidth 4 at zoom factor 2 gives 8
            // px, so the tolerance is max(0.8, 1) = 1 px.
            float lineWidth = roomDoor.Placement.Room.LineWidth * this.PlanningView.ZoomFactor.Factor;
            float tolerance = Math.Max(lineWidth / 10, 1);
            
            //calc horizontal bounds
            //find the first appearance of 0, 90, 180, 270 degrees
            //if we parameterize the rect with 0->0; 1->90; 2->180, 3->270
            double arcCentralAngle = geometry.ArcStartAngle + geometry.ArcSweepAngle / 2;
            // The mid-angle of the arc is rounded to the nearest multiple of 90 degrees. Example:
            // a start of 30 and a sweep of 90 give 75/90 = 0.83, which rounds to 1, so the point
            // at 90 degrees (Center + (0, r)) is added. That point lies inside the arc from 30 to
            // 120 degrees.
            int rectIdx = (int)Math.Round(arcCentralAngle / 90);
            // Negative mid-angles come from Atan2's range. Example: a start of -150 and a sweep of
            // -90 give -195/90, which rounds to -2; adding 4 gives 2, the point at 180 degrees.
            if (rectIdx < 0) rectIdx += 4;
            
            Vec2 circleCenter;
            // The modulo folds an index of 4 (a mid-angle near 360) back to 0.
            int circleCenterI = rectIdx % 4;
            switch (circleCenterI)
            {
                case 0:
                    circleCenter = geometry.Center + new Vec2(geometry.Radius, 0);
                    break;
                case 1:
                    circleCenter = geometry.Center + new Vec2(0, geometry.Radius);
                    break;
                case 2:
                    circleCenter = geometry.Center + new Vec2(-geometry.Radius, 0);
                    break;
                case 3:
                    circleCenter = geometry.Center + new Vec2(0, -geometry.Radius);
                    break;
                default:
                    circleCenter = geometry.ArcStart;
                    break;
            }

            //calc vertical bounds
            //calc centroid of sweep and slant up for room line width: use clockwise normal vector to arcstart->center vector
            Vec2 arcStartSpoke = geometry.Center - geometry.ArcStart;
            double arcStartSpokeLength = arcStartSpoke.Length();
            Vec2 normalStart = new Vec2(0, 0);
            if (arcStartSpokeLength > 0)
            {
                normalStart = Vec2.Normal2D(geometry.Center, geometry.ArcStart);
                //flip normal
                if (placement.Orientation == RoomDoorOrientation.LeftOut ||
                    placement.Orientation == RoomDoorOrientation.RightOut)
                    normalStart = normalStart * (-1);
            }

            
            //convert line width to logical units by only calculating x coord after zoom
            Vec2 lineWidthVec = PlanningView.PhysicalToLogical(new PointF(lineWidth / 2, 0));
            double lineWidthLogical = lineWidthVec.X;
            
            // The outer straight edge is offset by half the line width, together with the far arc
            // end and the axis-extreme point.
            RectangleD logicalRect = HitTestUtils.GetPolygonBounds(
                new Vec2[] {
                    geometry.ArcStart + normalStart * lineWidthLogical,
                    geometry.ArcEnd,
                    geometry.Center + normalStart * lineWidthLogical,
                    circleCenter});
            // The margin is added in pixels through a round trip to physical coordinates, in the
            // same way as in the hit test.
            RectangleF physicalRect = PlanningView.LogicalToPhysical(logicalRect);
            physicalRect.Inflate(tolerance, tolerance);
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
            // The field is cleared first, so a failed search cannot leave an earlier room element
            // behind; the first matching room element wins.
            roomEditElement = null;
            foreach (IEditElement elem in PlanningView.PVDomTree)
            {
                if (elem is RoomEditElement)
                {
                    RoomEditElement roomEditElement = elem as RoomEditElement;
                    if (roomEditElement.Room == roomDoor.Placement.Room)
                    {
                        this.roomEditElement = roomEditElement;
                        break;
                    }
                }
            }
            // The constructor reaches this line too, so creating a door whose room element is not
            // in the tree throws.
            if (this.roomEditElement == null)
                throw new System.InvalidOperationException("Could not find RoomEditElement for the room of this door");

            ClearCachedBounds();
            // The returned value is not used; only the reading of Bounds right after
            // ClearCachedBounds matters here.
            RectangleD bounds = Bounds;

            Invalidate();
            PlanningView.UpdateDrawing();
        }

        #endregion

        #region EditElement implementation

        /// <summary>
        /// The draw element is created even while the door is hidden, but null is returned until it
        /// becomes visible; its offset is always (0,0).
        /// </summary>
        public override IDrawElement GetOffsetDrawElement()
        {
            if (offsetDrawElement == null)
                offsetDrawElement = new RoomDoorDrawElement(PlanningView, this, new Point(0, 0));

            if (!Visible)
                return null;

            return offsetDrawElement;
        }

        /// <summary>
        /// A door has only the offset draw element.
        /// </summary>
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
            get { return roomDoor; }
        }

        public override HitTestType HitTestType
        {
            get
            {
                return HitTestType.RoomDoor;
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

        public IRoomDoor RoomDoor
        {
            get
            {
                return roomDoor;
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
