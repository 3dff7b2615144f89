/*
 * Represents one room polygon in the plan view. It answers hit tests against the room's outline or
 * filled area, and finds which polygon edge lies nearest a point and how far along that edge the
 * point falls, as fractions that door and window placements use. Invalidating the room also
 * invalidates the edit elements of its dependent plan elements. It supplies two draw elements, one
 * at the current drag offset and one at the unmoved position while an offset is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using GeometryLib;

using DaliControl.Core.Common;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core.Rooms;
using System.Collections;
using DaliControl.Core.Shapes;
using DaliControl.Core;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal class RoomEditElement : PlanElementEditElement
    {
        const System.Drawing.Drawing2D.LineJoin commonLineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
        const float commonMiterLimit = 2.6f;
        /// <summary>
        /// InvalidateEx passes this value as the width to CalcExtendedBounds.
        /// </summary>
        const float maxLogicalLineWidth = 10f;
        IRoom room;

        private RoomDrawElement offsetDrawElement;
        private RoomDrawElement nonOffsetDrawElement;
        float previousLineWidth = -1;
        /// <summary>
        /// -1 means no edge is set; the setter repaints on every change.
        /// </summary>
        int closingLineIndex = -1;

        #region Constructors / Deconstructor

        public RoomEditElement(PlanningViewControl planningView, IRoom room)
            : base(planningView)
        {
            this.room = room;
            previousLineWidth = room.LineWidth;
        }

        #endregion


        /// <summary>
        /// The dependent plan elements are copied into a list before their edit elements are looked
        /// up in the tree and each one is invalidated.
        /// </summary>
        public override void Invalidate()
        {
            base.Invalidate();

            List<IPlanElement> elems = new List<IPlanElement>(Room.GetDependentPlanElements());

            foreach (IPlanElement elem in elems)
            {
                IEnumerable<IEditElement> list = PlanningView.PVDomTree.GetEditElementsForPlanElement(elem);
                foreach (IEditElement editElem in list)
                {
                    editElem.Invalidate();
                }
            }
        }

        #region EditElement overrides

        /// <summary>
        /// The draw element is created once, but its offset is refreshed on every call so it
        /// follows a drag in progress.
        /// </summary>
        public override IDrawElement GetOffsetDrawElement()
        {
            if (offsetDrawElement == null)
                offsetDrawElement = new RoomDrawElement(PlanningView, this, Offset, false);
            offsetDrawElement.Offset = Offset;

            if (!Visible)
                return null;

            return offsetDrawElement;
        }


        /// <summary>
        /// This element is returned only while the room is visible and displaced, so the room is
        /// also drawn at its unmoved place during a drag.
        /// </summary>
        public override IDrawElement GetNonOffsetDrawElement()
        {
            if (nonOffsetDrawElement == null)
                nonOffsetDrawElement = new RoomDrawElement(PlanningView, this, new Point(0, 0), true);


            if (Visible && (Offset.X != 0 || Offset.Y != 0))
            {
                return nonOffsetDrawElement;
            }
            else
                return null;
        }

        /// <summary>
        /// Here the tolerance is added in logical units, and only a hit on the outline counts.
        /// </summary>
        public override bool IsHitByRect(RectangleD clickRect, float tolerance)
        {
            clickRect.Inflate(tolerance, tolerance);
            return ShapeUtils.IntersectsBoundary(room.Shape, clickRect);
        }

        /// <summary>
        /// When filledRooms is true, a click anywhere inside the room counts; otherwise only the
        /// outline does.
        /// </summary>
        public override bool IsHitByRect(RectangleD clickRect, float tolerance, bool filledRooms)
        {
            clickRect.Inflate(tolerance, tolerance);
            if (!filledRooms)
                return ShapeUtils.IntersectsBoundary(room.Shape, clickRect);
            else
                return ShapeUtils.Intersects(room.Shape, clickRect);
        }

        public int GetNearestLineIndex(Vec2 location)
        {
            double dummy = 0;
            return GetNearestLineIndex(location, out dummy);
        }

        /// <summary>
        /// Every edge is checked, including the closing edge from the last point back to point 0.
        /// Example: edges (0,0)-&gt;(10,0)... and location (3,2) give distance 2 to the first edge,
        /// foot (3,0) and positionAlongLine 0.3. The method returns -1 with positionAlongLine -1
        /// when the room is hidden or has no points.
        /// </summary>
        public int GetNearestLineIndex(Vec2 location, out double positionAlongLine)
        {
            positionAlongLine = -1;
            if (!Visible)
                return -1;

            Vec2[] points = this.PlanElement.Shape.GetPolyPoints();
            if (points == null || points.Length == 0)
                return -1;

            double minDistance = double.MaxValue;
            int minIndex = -1;

            for (int i = 0; i < points.Length; i++)
            {
                Vec2 p0 = points[i];
                Vec2 p1 = points[(i + 1) % points.Length];

                //distance to line
                double distanceToLine = location.DistanceToLine(p0, p1);

                // The strict comparison keeps the first edge when two edges are equally close.
                if (Math.Abs(distanceToLine) < minDistance)
                {
                    minDistance = Math.Abs(distanceToLine);
                    minIndex = i;

                    //calculate position along line: copied from Vec2.DistanceToLine
                    // algorithm: we got a line from p0 to p1
                    // we got a point masspoint
                    // first we need a normalized normal vector from the line
                    Vec2 normalVec = Vec2.Normal2D(p0, p1);
                    Vec2 dirVecNormal = normalVec.Normalize();

                    // now we got a line from masspoint to the normal vector with length = -distance
                    Vec2 nearestPointOnLine = location + (dirVecNormal * -distanceToLine);

                    // This is a ratio of lengths, so it is never negative even when the foot lies
                    // before p0. A zero-length edge makes it a division by zero.
                    positionAlongLine = (nearestPointOnLine - p0).Length() / (p1 - p0).Length();
                }
            }
            return minIndex;
        }

        /// <summary>
        /// Unlike GetNearestLineIndex, this method projects the foot with a dot product, so the
        /// result is signed. Example: edge (0,0)-&gt;(10,0) and location (-2,1) give -0.2, and
        /// values above 1 lie past p1. lineIndex is not range-checked.
        /// </summary>
        public double GetPositionAlongLine(Vec2 location, int lineIndex)
        {
            if (!Visible)
                return -1;

            Vec2[] points = this.PlanElement.Shape.GetPolyPoints();
            if (points == null || points.Length == 0)
                return -1;

            Vec2 p0 = points[lineIndex];
            Vec2 p1 = points[(lineIndex + 1) % points.Length];

            //distance to line
            double distanceToLine = location.DistanceToLine(p0, p1);

            //calculate position along line: copied from Vec2.DistanceToLine
            // algorithm: we got a line from p0 to p1
            // we got a point masspoint
            // first we need a normalized normal vector from the line
            Vec2 normalVec = Vec2.Normal2D(p0, p1);
            Vec2 dirVecNormal = normalVec.Normalize();

            // now we got a line from masspoint to the normal vector with length = -distance
            Vec2 nearestPointOnLine = location + (dirVecNormal * -distanceToLine);

            double h = Vec2.Dot(nearestPointOnLine - p0, (p1 - p0).Normalize());

            return h / (p1 - p0).Length();
        }

        /// <summary>
        /// The room's shape bounds are widened by a fixed 10 logical units on each side; the room's
        /// line width does not change this margin.
        /// </summary>
        public override RectangleD GetNonOffsetBounds()
        {
            //calc room line width
            float lineWidth = this.room.LineWidth;

            RectangleD bounds = this.room.Shape.Bounds;

            float logicalLineWidth = 10;

            bounds.Inflate(logicalLineWidth, logicalLineWidth);
            return bounds;
        }


        /// <summary>
        /// (re-)calculates the bounds.
        /// </summary>
        protected override RectangleD CalcNonOffsetBounds()
        {
            return GetNonOffsetBounds();
        }

        #endregion

        /// <summary>
        /// A change of flags changes how the room is drawn, so it is repainted at once.
        /// </summary>
        protected override void OnFlagsChanged()
        {
            base.OnFlagsChanged();
            Invalidate();
            PlanningView.UpdateDrawing();
        }

        private void InvalidateEx(float lineWidth)
        {
            base.Invalidate();

            if (Visible)
            {
                PlanningView.InvalidateDrawing(PlanningView.RectangleFToRectangle(PlanningView.LogicalToPhysical(CalcExtendedBounds(maxLogicalLineWidth))));
            }
        }

        /// <summary>
        /// The bounds get an extra margin of 10 * 2 * sqrt(2), about 28.28 logical units, on top of
        /// the 10 units already in CalcNonOffsetBounds, which makes about 38.28 per side.
        /// </summary>
        private RectangleD CalcExtendedBounds(float lineWidth)
        {
            RectangleD bounds = CalcNonOffsetBounds();
            double localLineWidth = 10;
            double expansion = localLineWidth * 2 * Math.Sqrt(2);
            bounds.Inflate(expansion, expansion);

            return bounds;
        }

        #region Public Properties

        public IRoom Room
        {
            get
            {
                return room;
            }
        }


        public override IPlanElement PlanElement
        {
            get { return room; }
        }

        public override HitTestType HitTestType
        {
            get
            {
                return HitTestType.PlanElement;
            }
        }

        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return System.Windows.Forms.Cursors.Cross;
            }
        }

        public int ClosingLineIndex
        {
            get
            {
                return closingLineIndex;
            }
            // Invalidating both before and after the change repaints the old and the new closing
            // edge; setting the same value does nothing.
            set
            {
                if (closingLineIndex != value)
                {
                    Invalidate();
                    closingLineIndex = value;
                    Invalidate();
                    PlanningView.UpdateDrawing();
                }
            }
        }
        #endregion
    }
}
