/*
 * Answers whether one shape lies wholly inside another, for points, segments, axis-aligned
 * rectangles (RectangleD, or two opposite corners v1 and v2 in either order), circles,
 * axis-aligned ellipses (semi-axes ra on x and rb on y) and simple polygons. Boundaries count as
 * inside throughout. Comparisons of a distance with a radius, and the on-edge test of polygons,
 * allow the same 1e-10 as CollisionPrimitives. The ...Boundary tests instead ask whether a
 * rectangle touches a shape's outline. Ellipse containers are scaled into the unit circle, which
 * keeps every other shape axis-aligned; the farthest point of an ellipse comes from the roots of a
 * quartic.
 */
namespace GeometryLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class ContainmentPrimitives
    {
        private const double Epsilon = 1e-10;

        /// <summary>
        /// Even-odd rule, with points on an edge counted as inside whatever the winding.
        /// </summary>
        public static bool IsPointInPolygon(Vec2[] polyPoints, Vec2 point)
        {
            var inside = false;
            for (int i = 0, j = polyPoints.Length - 1; i < polyPoints.Length; j = i++)
            {
                var a = polyPoints[j];
                var b = polyPoints[i];
                if (DistanceToSegment(point, a, b) <= Epsilon)
                {
                    return true;
                }

                if ((a.Y > point.Y) != (b.Y > point.Y)
                    && point.X < a.X + (point.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y))
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        public static bool IsPointInCircle(Vec2 center, double radius, Vec2 point)
        {
            return (point - center).Length() <= radius + Epsilon;
        }

        public static bool IsPointInEllipse(Vec2 center, double radiusA, double radiusB, Vec2 point)
        {
            return IsPointInCircle(Vec2.Zero, 1, ToUnitCircle(point, center, radiusA, radiusB));
        }

        public static bool IsPointInRectangle(Vec2 v1, Vec2 v2, Vec2 point)
        {
            return new RectangleD(v1, v2).Contains(point);
        }

        /// <summary>
        /// Both shapes are convex, so the rectangle is inside when its farthest corner is.
        /// </summary>
        public static bool IsRectInCircle(Vec2 center, double radius, RectangleD rect)
        {
            return GetCorners(rect).All(corner => IsPointInCircle(center, radius, corner));
        }

        public static bool IsRectInEllipse(Vec2 center, double radiusA, double radiusB, RectangleD rect)
        {
            return IsRectInCircle(Vec2.Zero, 1, ToUnitCircle(rect, center, radiusA, radiusB));
        }

        /// <summary>
        /// A simple polygon holds the rectangle when it holds its four sides. Edges the filter
        /// rejects for (edge, -1) are not treated as walls the sides must not cross.
        /// </summary>
        public static bool IsRectInPolygon(Vec2[] polyPoints, RectangleD rect, PolygonLineFilterCallback polygonLineFilter)
        {
            var corners = GetCorners(rect);
            for (var i = 0; i < corners.Length; ++i)
            {
                if (!IsLineInPolygon(polyPoints, corners[i], corners[(i + 1) % corners.Length], polygonLineFilter))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool IsRectInRectangle(Vec2 v1, Vec2 v2, RectangleD rect)
        {
            return new RectangleD(v1, v2).Contains(rect);
        }

        /// <summary>
        /// True when the rectangle meets the circle line: its nearest point is not outside the
        /// circle and its farthest corner is not inside it.
        /// </summary>
        public static bool IsRectInCircleBoundary(Vec2 center, double radius, RectangleD rect)
        {
            var nearest = new Vec2(
                Math.Max(rect.X, Math.Min(center.X, rect.X + rect.Width)),
                Math.Max(rect.Y, Math.Min(center.Y, rect.Y + rect.Height)));
            var farthest = GetCorners(rect).Max(corner => (corner - center).Length());
            return (nearest - center).Length() <= radius + Epsilon && farthest >= radius - Epsilon;
        }

        public static bool IsRectInEllipseBoundary(Vec2 center, double radiusA, double radiusB, RectangleD rect)
        {
            return IsRectInCircleBoundary(Vec2.Zero, 1, ToUnitCircle(rect, center, radiusA, radiusB));
        }

        /// <summary>
        /// True when any polygon edge the filter accepts for (edge, -1) meets the rectangle.
        /// </summary>
        public static bool IsRectInPolygonBoundary(Vec2[] polyPoints, RectangleD rect, PolygonLineFilterCallback polygonLineFilter)
        {
            for (var i = 0; i < polyPoints.Length; ++i)
            {
                if ((polygonLineFilter == null || polygonLineFilter(i, -1))
                    && SegmentMeetsRectangle(polyPoints[i], polyPoints[(i + 1) % polyPoints.Length], rect))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the rectangle meets the outline of the rectangle v1-v2: it meets the closed
        /// area but does not lie strictly inside it.
        /// </summary>
        public static bool IsRectInRectangleBoundary(Vec2 v1, Vec2 v2, RectangleD rect)
        {
            var outline = new RectangleD(v1, v2);
            var strictlyInside = rect.X > outline.X && rect.Y > outline.Y
                                 && rect.X + rect.Width < outline.X + outline.Width
                                 && rect.Y + rect.Height < outline.Y + outline.Height;
            return outline.IntersectsWith(rect) && !strictlyInside;
        }

        public static bool IsLineInCircle(Vec2 center, double radius, Vec2 start, Vec2 end)
        {
            return IsPointInCircle(center, radius, start) && IsPointInCircle(center, radius, end);
        }

        public static bool IsLineInEllipse(Vec2 center, double radiusA, double radiusB, Vec2 start, Vec2 end)
        {
            return IsPointInEllipse(center, radiusA, radiusB, start) && IsPointInEllipse(center, radiusA, radiusB, end);
        }

        public static bool IsLineInPolygon(Vec2[] polyPoints, Vec2 start, Vec2 end)
        {
            return IsLineInPolygon(polyPoints, start, end, null);
        }

        public static bool IsLineInRectangle(Vec2 v1, Vec2 v2, Vec2 start, Vec2 end)
        {
            return IsPointInRectangle(v1, v2, start) && IsPointInRectangle(v1, v2, end);
        }

        public static bool CircleContainsCircle(Vec2 centerA, double radiusA, Vec2 centerB, double radiusB)
        {
            return (centerB - centerA).Length() + radiusB <= radiusA + Epsilon;
        }

        public static bool CircleContainsEllipse(Vec2 centerA, double radiusA, Vec2 centerB, double radiusB1, double radiusB2)
        {
            return GetFarthestDistanceOnEllipse(centerA, centerB, radiusB1, radiusB2) <= radiusA + Epsilon;
        }

        public static bool CircleContainsPolygon(Vec2 centerA, double radiusA, Vec2[] polyB)
        {
            return polyB.All(p => IsPointInCircle(centerA, radiusA, p));
        }

        public static bool CircleContainsRectangle(Vec2 centerA, double radiusA, Vec2 rectB1, Vec2 rectB2)
        {
            return IsRectInCircle(centerA, radiusA, new RectangleD(rectB1, rectB2));
        }

        public static bool EllipseContainsCircle(Vec2 centerA, double radiusA1, double radiusA2, Vec2 centerB, double radiusB)
        {
            return EllipseContainsEllipse(centerA, radiusA1, radiusA2, centerB, radiusB, radiusB);
        }

        public static bool EllipseContainsEllipse(Vec2 centerA, double radiusA1, double radiusA2, Vec2 centerB, double radiusB1, double radiusB2)
        {
            return CircleContainsEllipse(
                Vec2.Zero,
                1,
                ToUnitCircle(centerB, centerA, radiusA1, radiusA2),
                radiusB1 / radiusA1,
                radiusB2 / radiusA2);
        }

        public static bool EllipseContainsPolygon(Vec2 centerA, double radiusA1, double radiusA2, Vec2[] polyB)
        {
            return polyB.All(p => IsPointInEllipse(centerA, radiusA1, radiusA2, p));
        }

        public static bool EllipseContainsRectangle(Vec2 centerA, double radiusA1, double radiusA2, Vec2 rectB1, Vec2 rectB2)
        {
            return IsRectInEllipse(centerA, radiusA1, radiusA2, new RectangleD(rectB1, rectB2));
        }

        /// <summary>
        /// The centre must be inside and no edge nearer to it than the radius.
        /// </summary>
        public static bool PolygonContainsCircle(Vec2[] polyA, Vec2 centerB, double radiusB)
        {
            if (!IsPointInPolygon(polyA, centerB))
            {
                return false;
            }

            for (var i = 0; i < polyA.Length; ++i)
            {
                if (DistanceToSegment(centerB, polyA[i], polyA[(i + 1) % polyA.Length]) < radiusB - Epsilon)
                {
                    return false;
                }
            }

            return true;
        }

        public static bool PolygonContainsEllipse(Vec2[] polyA, Vec2 centerB, double radiusB1, double radiusB2)
        {
            var scaled = polyA.Select(p => ToUnitCircle(p, centerB, radiusB1, radiusB2)).ToArray();
            return PolygonContainsCircle(scaled, Vec2.Zero, 1);
        }

        public static bool PolygonContainsPolygon(Vec2[] polyA, Vec2[] polyB)
        {
            for (var i = 0; i < polyB.Length; ++i)
            {
                if (!IsLineInPolygon(polyA, polyB[i], polyB[(i + 1) % polyB.Length], null))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool PolygonContainsRectangle(Vec2[] polyA, Vec2 rectB1, Vec2 rectB2)
        {
            return IsRectInPolygon(polyA, new RectangleD(rectB1, rectB2), null);
        }

        public static bool RectangleContainsCircle(Vec2 rectA1, Vec2 rectA2, Vec2 centerB, double radiusB)
        {
            return RectangleContainsEllipse(rectA1, rectA2, centerB, radiusB, radiusB);
        }

        public static bool RectangleContainsEllipse(Vec2 rectA1, Vec2 rectA2, Vec2 centerB, double radiusB1, double radiusB2)
        {
            return IsRectInRectangle(rectA1, rectA2, new RectangleD(centerB.X - radiusB1, centerB.Y - radiusB2, 2 * radiusB1, 2 * radiusB2));
        }

        public static bool RectangleContainsPolygon(Vec2 rectA1, Vec2 rectA2, Vec2[] polyB)
        {
            return polyB.All(p => IsPointInRectangle(rectA1, rectA2, p));
        }

        public static bool RectangleContainsRectangle(Vec2 rectA1, Vec2 rectA2, Vec2 rectB1, Vec2 rectB2)
        {
            return IsRectInRectangle(rectA1, rectA2, new RectangleD(rectB1, rectB2));
        }

        /// <summary>
        /// Both ends must be inside. The segment is then cut wherever it meets an edge (a crossing,
        /// or an edge's end lying on it), and every piece between two cuts lies wholly on one side
        /// of the outline, so its midpoint decides it. Edges the filter rejects for (edge, -1)
        /// make no cuts.
        /// </summary>
        private static bool IsLineInPolygon(Vec2[] polyPoints, Vec2 start, Vec2 end, PolygonLineFilterCallback polygonLineFilter)
        {
            if (!IsPointInPolygon(polyPoints, start) || !IsPointInPolygon(polyPoints, end))
            {
                return false;
            }

            var direction = end - start;
            var lengthSquared = Vec2.Dot(direction, direction);
            var cuts = new List<double> { 0, 1 };
            for (var i = 0; i < polyPoints.Length; ++i)
            {
                if (polygonLineFilter != null && !polygonLineFilter(i, -1))
                {
                    continue;
                }

                var p = polyPoints[i];
                var edge = polyPoints[(i + 1) % polyPoints.Length] - p;
                if (lengthSquared > 0 && DistanceToSegment(p, start, end) <= Epsilon)
                {
                    cuts.Add(Vec2.Dot(p - start, direction) / lengthSquared);
                }

                var denominator = Cross(direction, edge);
                if (Math.Abs(denominator) > Epsilon)
                {
                    var t = Cross(p - start, edge) / denominator;
                    var u = Cross(p - start, direction) / denominator;
                    if (t > 0 && t < 1 && u >= 0 && u <= 1)
                    {
                        cuts.Add(t);
                    }
                }
            }

            cuts.Sort();
            for (var i = 1; i < cuts.Count; ++i)
            {
                if (cuts[i] > cuts[i - 1] && !IsPointInPolygon(polyPoints, start + direction * ((cuts[i - 1] + cuts[i]) / 2)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Greatest distance from point to the ellipse line around center. The distance is at its
        /// greatest where its derivative along the ellipse is zero; with the ellipse point
        /// (cos t·ra, sin t·rb) and s = tan(t/2) that condition is a quartic in s. t = π, where s
        /// is infinite, is added by hand.
        /// </summary>
        private static double GetFarthestDistanceOnEllipse(Vec2 point, Vec2 center, double radiusA, double radiusB)
        {
            var d = center - point;
            var k = radiusB * radiusB - radiusA * radiusA;
            var stationary = new Polynomial(
                radiusB * d.Y,
                2 * k - 2 * radiusA * d.X,
                0,
                -2 * k - 2 * radiusA * d.X,
                -radiusB * d.Y);

            var angles = stationary.GetRoots().Select(s => 2 * Math.Atan(s)).Concat(new[] { 0, Math.PI / 2, Math.PI, -Math.PI / 2 });
            return angles.Max(t => (d + new Vec2(Math.Cos(t) * radiusA, Math.Sin(t) * radiusB)).Length());
        }

        private static double DistanceToSegment(Vec2 point, Vec2 a, Vec2 b)
        {
            var ab = b - a;
            var lengthSquared = Vec2.Dot(ab, ab);
            var t = lengthSquared > 0 ? Math.Max(0, Math.Min(1, Vec2.Dot(point - a, ab) / lengthSquared)) : 0;
            return (point - (a + ab * t)).Length();
        }

        /// <summary>
        /// A closed segment meets a closed rectangle when their bounds meet and the rectangle's
        /// corners are not all strictly on one side of the segment's line.
        /// </summary>
        private static bool SegmentMeetsRectangle(Vec2 a, Vec2 b, RectangleD rect)
        {
            if (!new RectangleD(a, b).IntersectsWith(rect))
            {
                return false;
            }

            var sides = GetCorners(rect).Select(corner => Math.Sign(Cross(b - a, corner - a))).ToArray();
            return !sides.All(side => side > 0) && !sides.All(side => side < 0);
        }

        private static double Cross(Vec2 a, Vec2 b)
        {
            return a.X * b.Y - a.Y * b.X;
        }

        /// <summary>
        /// The corners in order around the rectangle.
        /// </summary>
        private static Vec2[] GetCorners(RectangleD rect)
        {
            return new[]
                       {
                           new Vec2(rect.X, rect.Y),
                           new Vec2(rect.X + rect.Width, rect.Y),
                           new Vec2(rect.X + rect.Width, rect.Y + rect.Height),
                           new Vec2(rect.X, rect.Y + rect.Height),
                       };
        }

        /// <summary>
        /// Maps the ellipse around center onto the unit circle around the origin.
        /// </summary>
        private static Vec2 ToUnitCircle(Vec2 point, Vec2 center, double radiusA, double radiusB)
        {
            return new Vec2((point.X - center.X) / radiusA, (point.Y - center.Y) / radiusB);
        }

        private static RectangleD ToUnitCircle(RectangleD rect, Vec2 center, double radiusA, double radiusB)
        {
            return new RectangleD(
                ToUnitCircle(new Vec2(rect.X, rect.Y), center, radiusA, radiusB),
                ToUnitCircle(new Vec2(rect.X + rect.Width, rect.Y + rect.Height), center, radiusA, radiusB));
        }
    }
}
