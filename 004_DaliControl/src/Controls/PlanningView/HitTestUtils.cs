/*
 * Static geometry tests for plan hit testing: point in polygon, segment against segment, polygon
 * against polygon, segment against circle and rectangle against shape, plus bounds and winding
 * helpers. PolygonsIntersect builds on the others. It first rejects pairs whose GetPolygonBounds
 * boxes miss, then tests vertices with IsPointInPolygon, then edge crossings with
 * LineSegmentsIntersect and finally edge midpoints. HitTestPolygon tests edges in physical
 * (screen) coordinates and converts the query rectangle back to logical coordinates through the
 * planning view for its interior test. Polygons are vertex arrays closed implicitly from the last
 * vertex back to the first, and no method keeps state between calls.
 */
using System;
using System.Drawing;
using DaliControl.Core.Shapes;
using GeometryLib;
using System.Linq;

namespace DaliControl.Controls.PlanningView
{
    internal static class HitTestUtils
    {
        /// <summary>
        /// Plain containment test with no offset, where a point exactly on an edge is decided by
        /// the crossing rule alone rather than rejected.
        /// </summary>
        public static bool IsPointInPolygon(Vec2 point, Vec2[] polyPoints)
        {
            return IsPointInPolygon(point, polyPoints, Vec2.Zero, false);
        }

        /// <summary>
        /// Casts a ray from the point toward increasing X and flips the result at each edge it
        /// crosses, so an odd count means inside. Every vertex is shifted by polyPointsOffset
        /// first, so callers can test a moved polygon without copying it. With
        /// allowCoincidentLines, a point found inside but within 1e-10 of an edge's line is
        /// reported outside, so shapes that only share a border are not counted as overlapping.
        /// </summary>
        public static bool IsPointInPolygon(Vec2 point, Vec2[] polyPoints, Vec2 polyPointsOffset, bool allowCoincidentLines)
        {
            // The code implements http://www.visibone.com/inpoly 
            // and is valid under the condition that no two lines
            // of the polygon intersect.
            int polyCorners = polyPoints.Length;
            // j trails i by one vertex, starting at the last, so the pair (j, i) walks every edge
            // including the closing one.
            int i = 0;
            int j = polyCorners - 1;
            bool pointIsInPolygon = false;
            while (i < polyCorners)
            {
                Vec2 vi = polyPoints[i] + polyPointsOffset;
                Vec2 vj = polyPoints[j] + polyPointsOffset;
                // The half-open comparison (<= at one end, < at the other) counts a vertex shared
                // by two edges only once and never selects a horizontal edge, which keeps the
                // division below from dividing by zero.
                if (vi.Y <= point.Y && point.Y < vj.Y || vj.Y <= point.Y && point.Y < vi.Y)
                {
                    // X where the edge crosses the point's horizontal line; for an edge from (0,0)
                    // to (0,10) and point (-1,5) this gives 0, and -1 < 0 counts a crossing.
                    if (point.X < (vj.X - vi.X) * (point.Y - vi.Y) / (vj.Y - vi.Y) + vi.X)
                    {
                        pointIsInPolygon = !pointIsInPolygon;
                    }
                }
                // Assigns the current index to j, then advances i.
                j = i++;
            }

            // if the point is in the polygon and coincidence is allowed, that is not the case
            if (pointIsInPolygon)
            {
                if (allowCoincidentLines)
                {
                    for (i = 0; i < polyPoints.Length; i++)
                    {
                        Vec2 vi = polyPoints[i] + polyPointsOffset;
                        // Modulo pairs the last vertex with the first so the closing edge is
                        // checked too.
                        Vec2 vj = polyPoints[(i + 1) % polyPoints.Length] + polyPointsOffset;

                        // Math.Abs discards which side of the line the point is on, so only
                        // nearness counts.
                        double distance = Math.Abs(point.DistanceToLine(vi, vj));
                        if (distance < 1e-10)
                        {
                            return false;
                        }
                    }
                }
            }

            return pointIsInPolygon;
        }

        /// <summary>
        /// Variant in which touching at an endpoint counts as an intersection.
        /// </summary>
        public static bool LineSegmentsIntersect(Vec2 startA, Vec2 endA, Vec2 startB, Vec2 endB)
        {
            return LineSegmentsIntersect(startA, endA, startB, endB, false);
        }

        /// <summary>
        /// Solves for the fractions a along A and b along B at which the two supporting lines meet,
        /// and reports a hit when both lie in [0, 1]. Parallel and collinear segments always return
        /// false, even when they overlap. With allowCoincidentLines, a crossing that lands exactly
        /// on one of the four endpoints is not counted, so segments that only touch at their ends
        /// do not intersect.
        /// </summary>
        public static bool LineSegmentsIntersect(Vec2 startA, Vec2 endA, Vec2 startB, Vec2 endB, bool allowCoincidentLines)
        {
            // Quick test to rule out intersections
            var ax = Math.Min(startA.X, endA.X);
            var ay = Math.Min(startA.Y, endA.Y);
            var ax2 = Math.Max(startA.X, endA.X);
            var ay2 = Math.Max(startA.Y, endA.Y);
            // Axis-aligned boxes of the two segments; if they do not meet, the segments cannot
            // cross and the division work is skipped.
            var rectA = new RectangleD(ax, ay, ax2 - ax, ay2 - ay);

            var bx = Math.Min(startB.X, endB.X);
            var by = Math.Min(startB.Y, endB.Y);
            var bx2 = Math.Max(startB.X, endB.X);
            var by2 = Math.Max(startB.Y, endB.Y);
            var rectB = new RectangleD(bx, by, bx2 - bx, by2 - by);

            if (!rectA.IntersectsWith(rectB))
            {
                return false;
            }

            double x1 = startA.X;
            double y1 = startA.Y;
            double x2 = endA.X;
            double y2 = endA.Y;
            double x3 = startB.X;
            double y3 = startB.Y;
            double x4 = endB.X;
            double y4 = endB.Y;

            // Check whether the lines are parallel
            double denominator = (y4 - y3) * (x2 - x1) - (x4 - x3) * (y2 - y1);
            // A near-zero denominator means parallel or collinear lines, and both are reported as
            // non-intersecting, including overlapping collinear segments.
            if (Math.Abs(denominator) < 1e-10)
            {
                return false;
            }

            // Compute relative position of the intersection (given by a and b)
            double a = ((x4 - x3) * (y1 - y3) - (y4 - y3) * (x1 - x3)) / denominator;
            double b = ((x2 - x1) * (y1 - y3) - (y2 - y1) * (x1 - x3)) / denominator;

            // A and b is within [0, 1], we know that the rays have intersected 
            if (a >= 0.0 && a <= 1.0 && b >= 0.0 && b <= 1.0)
            {
                // Compute point of intersection (given by intX and intY)
                double intX = x1 + a * (x2 - x1);
                double intY = y1 + a * (y2 - y1);

                // if touching points are allowed that is not the case
                if (allowCoincidentLines)
                {
                    Vec2 intersectionPoint = new Vec2(intX, intY);
                    // Exact comparison, so a crossing that is merely close to an endpoint still
                    // counts.
                    if (intersectionPoint == startA || intersectionPoint == endA || intersectionPoint == startB || intersectionPoint == endB)
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Overlap test for two offset polygons that returns at the first sign of overlap. Each
        /// skip flag turns off the vertex and midpoint containment tests in one direction. An
        /// ignored line index drops edge i (from vertex i to i+1) of that polygon from the edge
        /// loop; a value outside the vertex range, such as -1, drops nothing. With
        /// allowCoincidentLines, shared borders and touching endpoints are not counted.
        /// </summary>
        public static bool PolygonsIntersect(
            Vec2[] polyAPoints, Vec2[] polyBPoints,
            Vec2 polyAPointsOffset, Vec2 polyBPointsOffset,
            bool skipPointsInPolyATest, bool skipPointsInPolyBTest,
            bool allowCoincidentLines, int polyAIgnoredLineIndex, int polyBIgnoredLineIndex)
        {
            // Quick test to rule out intersections
            RectangleD boundsA = GetPolygonBounds(polyAPoints);
            RectangleD boundsB = GetPolygonBounds(polyBPoints);
            // GetPolygonBounds works on the raw points, so the boxes are shifted afterwards to
            // match the offsets.
            boundsA.Offset(polyAPointsOffset);
            boundsB.Offset(polyBPointsOffset);
            if (!boundsA.IntersectsWith(boundsB))
            {
                return false;
            }

            // Check whether points of polyA lie in polyB
            if (!skipPointsInPolyBTest)
            {
                // Any vertex of A found inside B proves overlap at once.
                for (int i = 0; i < polyAPoints.Length; i++)
                {
                    if (IsPointInPolygon(polyAPoints[i] + polyAPointsOffset, polyBPoints, polyBPointsOffset, allowCoincidentLines))
                    {
                        return true;
                    }
                }
            }

            // Check whether points of polyB lie in polyA
            if (!skipPointsInPolyATest)
            {
                for (int i = 0; i < polyBPoints.Length; i++)
                {
                    if (IsPointInPolygon(polyBPoints[i] + polyBPointsOffset, polyAPoints, polyAPointsOffset, allowCoincidentLines))
                    {
                        return true;
                    }
                }
            }

            // Check whether sides touch / intersect or polygons are completely one in the other
            for (int i = 0; i < polyAPoints.Length; i++)
            {
                for (int j = 0; j < polyBPoints.Length; j++)
                {
                    // Skips every pair that involves either ignored edge, not only the pair made
                    // of both.
                    if (i != polyAIgnoredLineIndex && j != polyBIgnoredLineIndex)
                    {
                        if (LineSegmentsIntersect(
                            polyAPoints[i] + polyAPointsOffset, polyAPoints[(i + 1) % polyAPoints.Length] + polyAPointsOffset,
                            polyBPoints[j] + polyBPointsOffset, polyBPoints[(j + 1) % polyBPoints.Length] + polyBPointsOffset,
                            allowCoincidentLines))
                        {
                            return true;
                        }

                        // Lines may lie in another, check this by testing the lines' mids in the poylgons
                        Vec2 midLineAPoint = ((polyAPoints[i] + polyAPointsOffset) + (polyAPoints[(i + 1) % polyAPoints.Length] + polyAPointsOffset)) / 2;
                        Vec2 midLineBPoint = ((polyBPoints[j] + polyBPointsOffset) + (polyBPoints[(j + 1) % polyBPoints.Length] + polyBPointsOffset)) / 2;
                        bool midOfLineAInPolyB = false;
                        bool midOfLineBInPolyA = false;

                        // In case of coincident lines one has to test whether the others are also coincident 
                        // (whether the polygons actually have a coincident side)
                        bool testCoincidentLines = true;

                        if (!skipPointsInPolyBTest)
                        {
                            midOfLineAInPolyB = IsPointInPolygon(midLineAPoint, polyBPoints, polyBPointsOffset, testCoincidentLines);
                        }

                        if (!skipPointsInPolyATest)
                        {
                            midOfLineBInPolyA = IsPointInPolygon(midLineBPoint, polyAPoints, polyAPointsOffset, testCoincidentLines);
                        }

                        if (midOfLineAInPolyB || midOfLineBInPolyA)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        static SizeF clickSelectionTolerance = new SizeF(7.0f, 7.0f);

        /// <summary>
        /// Tests whether a line of half-width lineWidth touches the rectangle by classifying the
        /// rectangle's four corners against the line through a and b. Any corner within lineWidth
        /// counts as a hit; otherwise the rectangle is hit unless all four corners lie on the same
        /// side. HitTestPolygon pairs this with a widened bounding-box test of the segment.
        /// </summary>
        public static bool HitTestLine(RectangleF rectangle, PointF a, PointF b, float lineWidth)
        {
            // Corner order does not matter, since each corner is classified on its own.
            Vec2[] rectPoints = new Vec2[]
            {
                new Vec2(rectangle.X, rectangle.Y),
                new Vec2(rectangle.X + rectangle.Width, rectangle.Y),
                new Vec2(rectangle.X, rectangle.Y + rectangle.Height),
                new Vec2(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height)                
            };

            int countLeft = 0, countRight = 0, countInTolerance = 0;

            Vec2 start = new Vec2(a.X, a.Y);
            Vec2 end = new Vec2(b.X, b.Y);

            for (int i = 0; i < 4; ++i)
            {
                double distance = rectPoints[i].DistanceToLine(start, end);

                if (distance > lineWidth)
                    countLeft += 1;
                if (distance < -lineWidth)
                    countRight += 1;
                if (distance >= -lineWidth && distance <= lineWidth)
                    countInTolerance += 1;
            }

            // Example with lineWidth 2: corner distances 5, 3, -4 and -6 give countLeft 2 and
            // countRight 2, so the line passes between the corners and the rectangle is hit;
            // distances 5, 3, 4 and 6 give countLeft 4 and no hit.
            return countInTolerance > 0 || !(countLeft == 4 || countRight == 4);
        }

        /// <summary>
        /// The query rectangle is in physical coordinates and the polygon points in logical ones.
        /// Each edge is converted to physical coordinates and passed to HitTestLine only when its
        /// box, grown by lineWidth on every side, meets the rectangle. For filled polygons, a hit
        /// is also reported when any corner of the rectangle, converted back to logical
        /// coordinates, lies inside the polygon.
        /// </summary>
        public static bool HitTestPolygon(System.Drawing.RectangleF rectangle, Vec2[] points, PlanningViewControl planningView, float lineWidth, bool filled)
        {
            // Check hit in outline
            for (int i = 0; i < points.Length; ++i)
            {
                PointF a = planningView.LogicalToPhysical(points[i]);
                PointF b = planningView.LogicalToPhysical(points[(i + 1) % points.Length]);

                float boundsLeft = Math.Min(a.X, b.X);
                float boundsTop = Math.Min(a.Y, b.Y);
                float boundsWidth = Math.Max(a.X, b.X) - boundsLeft;
                float boundsHeight = Math.Max(a.Y, b.Y) - boundsTop;

                // Example: an edge from (10,10) to (30,10) with lineWidth 3 gives bounds (7, 7,
                // 26, 6), so a horizontal edge still has a box with height.
                boundsLeft -= lineWidth;
                boundsTop -= lineWidth;
                boundsWidth += 2.0f * lineWidth;
                boundsHeight += 2.0f * lineWidth;

                RectangleF bounds = new RectangleF(boundsLeft, boundsTop, boundsWidth, boundsHeight);
                if (bounds.IntersectsWith(rectangle))
                {
                    if (HitTestLine(rectangle, a, b, lineWidth))
                    {
                        return true;
                    }
                }
            }

            // Check hit in interior
            if (filled)
            {
                var rectBoundsLogical = planningView.PhysicalToLogical(rectangle);

                if (IsPointInPolygon(new Vec2(rectBoundsLogical.X, rectBoundsLogical.Y), points) ||
                    IsPointInPolygon(new Vec2(rectBoundsLogical.X + rectBoundsLogical.Width, rectBoundsLogical.Y), points) ||
                    IsPointInPolygon(new Vec2(rectBoundsLogical.X, rectBoundsLogical.Y + rectBoundsLogical.Height), points) ||
                    IsPointInPolygon(new Vec2(rectBoundsLogical.X + rectBoundsLogical.Width, rectBoundsLogical.Y + rectBoundsLogical.Height), points))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The boundary counts: a point exactly at radius distance is inside.
        /// </summary>
        public static bool IsPointInCircle(Vec2 center, double radius, Vec2 point)
        {
            return (point - center).Length() <= radius;
        }

        /// <summary>
        /// Projects the center onto the segment as a fraction t of its length and measures from
        /// that foot point. When the foot falls outside [0, 1), the segment is not counted here,
        /// leaving its ends to the corner tests in CircleIsHitByRect. Example: segment
        /// (0,0)-(10,0), center (4,3), radius 3: t = 40/100 = 0.4, foot (4,0), distance 3, hit.
        /// </summary>
        public static bool LineSegmentIntersectsWithCircle(Vec2 center, double radius, Vec2 lineStart, Vec2 lineEnd)
        {
            // Check if projection to line lies on line segment
            Vec2 seg = lineEnd - lineStart;
            double t = Vec2.Dot(center - lineStart, seg) / Vec2.Dot(seg, seg);
            if (t < 0 || t >= 1)
                return false;

            Vec2 projection = lineStart + seg * t;

            return (projection - center).Length() <= radius;
        }

        /// <summary>
        /// The circle touches the rectangle if the center is inside, if a corner is within the
        /// radius, or if an edge passes within the radius between its ends. Together these three
        /// cases cover every way the shapes can meet.
        /// </summary>
        public static bool CircleIsHitByRect(Vec2 center, double radius, RectangleD rect)
        {
            if (rect.Contains(center))
                return true;

            Vec2 rectTopLeft = new Vec2(rect.X, rect.Y);
            Vec2 rectTopRight = new Vec2(rect.X + rect.Width, rect.Y);
            Vec2 rectBottomRight = new Vec2(rect.X + rect.Width, rect.Y + rect.Height);
            Vec2 rectBottomLeft = new Vec2(rect.X, rect.Y + rect.Height);

            if (IsPointInCircle(center, radius, rectTopLeft) ||
                IsPointInCircle(center, radius, rectTopRight) ||
                IsPointInCircle(center, radius, rectBottomRight) ||
                IsPointInCircle(center, radius, rectBottomLeft))
                return true;

            if (LineSegmentIntersectsWithCircle(center, radius, rectTopLeft, rectTopRight) ||
                LineSegmentIntersectsWithCircle(center, radius, rectTopRight, rectBottomRight) ||
                LineSegmentIntersectsWithCircle(center, radius, rectBottomRight, rectBottomLeft) ||
                LineSegmentIntersectsWithCircle(center, radius, rectBottomLeft, rectTopLeft))
                return true;
            
            return false;
        }

        /// <summary>
        /// True when any corner has a non-negative distance to the line through a and b, meaning
        /// part of the rectangle lies on the line or on the side that DistanceToLine reports as
        /// positive.
        /// </summary>
        public static bool RectIntersectsWithHalfPlane(RectangleD rect, Vec2 a, Vec2 b)
        {
            Vec2 rectTopLeft = new Vec2(rect.X, rect.Y);
            Vec2 rectTopRight = new Vec2(rect.X + rect.Width, rect.Y);
            Vec2 rectBottomRight = new Vec2(rect.X + rect.Width, rect.Y + rect.Height);
            Vec2 rectBottomLeft = new Vec2(rect.X, rect.Y + rect.Height);

            double distTopLeft = rectTopLeft.DistanceToLine(a, b);
            double distTopRight = rectTopRight.DistanceToLine(a, b);
            double distBottomRight = rectBottomRight.DistanceToLine(a, b);
            double distBottomLeft = rectBottomLeft.DistanceToLine(a, b);

            return distTopLeft >= 0.0 || distTopRight >= 0.0 || distBottomRight >= 0.0 || distBottomLeft >= 0.0;
        }

        /// <summary>
        /// Reverses the vertex positions in place when they wind counter-clockwise, and leaves
        /// arrays of fewer than three vertices untouched. Only the Position of each vertex is
        /// rewritten; the vertex entries keep their array slots.
        /// </summary>
        public static void EnsureClockwiseWindingOrder(ShapeVertex[] shapeVertices)
        {
            if (shapeVertices.Length < 3)
                return;

            var points = shapeVertices.Select(sv => sv.Position).ToArray();

            if (HasCounterClockwiseWindingOrder(points))
            {
                // Reverse points
                for (int i = 0; i < points.Length / 2; ++i)
                {
                    Vec2 temp = points[i];
                    points[i] = points[points.Length - 1 - i];
                    points[points.Length - 1 - i] = temp;
                }

                // Write back reversed points
                for (int i = 0; i < points.Length; ++i)
                {
                    shapeVertices[i].Position = points[i];
                }
            }
        }

        /// <summary>
        /// Sums the cross product of each pair of consecutive vertices, which gives twice the
        /// signed area. A negative total is treated as counter-clockwise; a positive total or
        /// zero, including all-collinear points, returns false. Example: (0,0), (1,0), (1,1),
        /// (0,1) give a total of 2, so false.
        /// </summary>
        private static bool HasCounterClockwiseWindingOrder(Vec2[] p)
        {
            int n = p.Length;
            if (n < 3)
                return false;

            double convexity = 0.0;
            for (var i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                double z = p[i].X * p[j].Y - p[j].X * p[i].Y;
                convexity += z;
            }
            if (convexity > 0)
                return false;
            else if (convexity < 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Empty input leaves the sentinels in place, giving a rectangle at double.MaxValue whose
        /// width and height overflow to negative infinity.
        /// </summary>
        public static RectangleD GetPolygonBounds(Vec2[] polyPoints)
        {
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;

            for (int i = 0; i < polyPoints.Length; ++i)
            {
                minX = Math.Min(minX, polyPoints[i].X);
                minY = Math.Min(minY, polyPoints[i].Y);
                maxX = Math.Max(maxX, polyPoints[i].X);
                maxY = Math.Max(maxY, polyPoints[i].Y);
            }

            return new RectangleD(minX, minY, maxX - minX, maxY - minY);
        }
    }
}
