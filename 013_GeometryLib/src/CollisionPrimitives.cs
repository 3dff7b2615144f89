/*
 * Answers, for each pairing of circle, axis-aligned ellipse, polygon and axis-aligned rectangle,
 * whether the two shapes overlap, and returns as soon as one test finds contact. Ellipse pairings
 * first scale x so the first ellipse becomes a circle, then hand off to the circle routines.
 * Circle–ellipse solves for the points the two conics share through a quartic eliminant, and if
 * there are none it falls back to a 16-point polygon of the ellipse. Private helpers for
 * point-in-polygon, point-in-circle, edge distance and bounds serve every pairing, and the single
 * epsilon field sets every tolerance margin. A non-null line filter limits the edge tests to the
 * index pairs it accepts and skips the vertex and containment tests.
 */
namespace GeometryLib
{
    using System;
    using System.Collections.Generic;

    public static class CollisionPrimitives
    {
        /// <summary>
        /// Every margin in the class reads this one value: under interiorOnly, overlap must be
        /// deeper than 1e-10, and segments whose direction cross product falls below it are treated
        /// as parallel.
        /// </summary>
        private static double epsilon = 1e-10;

        /// <summary>
        /// Overlap means the centre gap is smaller than the sum of the radii, and interiorOnly
        /// requires it to be at least epsilon smaller. Example: with centres 5 apart and radii 2
        /// and 3, 5 - 5 = 0 is not &lt; 0, so touching circles return false. With radii 2 and 3.1
        /// the result is -0.1, which returns true.
        /// </summary>
        public static bool CircleCircleCollision(
            Vec2 centerA,
            double radiusA,
            Vec2 centerB,
            double radiusB,
            bool interiorOnly)
        {
            var distance = (centerA - centerB).Length();
            var sumOfRadius = radiusA + radiusB;
            var margin = interiorOnly ? -epsilon : 0;

            return distance - sumOfRadius < margin;
        }

        /// <summary>
        /// Looks for points common to the circle and ellipse B, whose semi-axes are radiusB1 on x
        /// and radiusB2 on y, by solving their conic equations. If no such points exist, it tests
        /// containment by approximating B with a 16-point polygon.
        /// </summary>
        public static bool CircleEllipseCollision(
            Vec2 centerA,
            double radiusA,
            Vec2 centerB,
            double radiusB1,
            double radiusB2,
            bool interiorOnly)
        {
            // shortcut
            var boundsA = new RectangleD(centerA.X - radiusA, centerA.Y - radiusA, 2 * radiusA, 2 * radiusA);
            // Ellipse B's box uses radiusB1 for its width and radiusB2 for its height.
            var boundsB = new RectangleD(centerB.X - radiusB1, centerB.Y - radiusB2, 2 * radiusB1, 2 * radiusB2);

            // When one bounding box contains the other and the inner shape's centre lies in the
            // outer shape, the shapes are reported as overlapping without solving anything.
            if ((boundsA.Contains(boundsB) && IsPointInCircle(centerB, centerA, radiusA, interiorOnly)) ||
                (boundsB.Contains(boundsA) && ContainmentPrimitives.IsPointInEllipse(centerB, radiusB1, radiusB2, centerA)))
            {
                return true;
            }

            // The circle as the conic e[0]x² + e[1]xy + e[2]y² + e[3]x + e[4]y + e[5] = 0, the
            // order the evaluation below uses. These are (x-cx)² + (y-cy)² - r² multiplied by r²,
            // so e[1] is zero.
            double[] e1 =
            {
                radiusA * radiusA,
                0,
                radiusA * radiusA,
                -2 * radiusA * radiusA * centerA.X,
                -2 * radiusA * radiusA * centerA.Y,
                radiusA * radiusA * centerA.X * centerA.X +
                radiusA * radiusA * centerA.Y * centerA.Y - radiusA * radiusA * radiusA * radiusA
            };

            // Ellipse B in the same form: ((x-cx)/radiusB1)² + ((y-cy)/radiusB2)² - 1 multiplied
            // by radiusB1²·radiusB2², so x² carries radiusB2² and y² carries radiusB1².
            double[] e2 =
            {
                radiusB2 * radiusB2,
                0,
                radiusB1 * radiusB1,
                -2 * radiusB2 * radiusB2 * centerB.X,
                -2 * radiusB1 * radiusB1 * centerB.Y,
                radiusB2 * radiusB2 * centerB.X * centerB.X +
                radiusB1 * radiusB1 * centerB.Y * centerB.Y - radiusB1 * radiusB1 * radiusB2 * radiusB2
            };

            // Eliminating x leaves a polynomial in y whose real roots are the y values at which
            // both conics can share a point.
            var eliminant = Bezout(e1, e2);

            var roots = eliminant.GetRoots();

            // The residual tolerances scale epsilon by the quadratic coefficients, so larger
            // shapes get looser checks. A radius-2 circle gives (16 + 0 + 16)·1e-10 = 3.2e-9.
            var scale1 = (e1[0] * e1[0] + 2 * e1[1] * e1[1] + e1[2] * e1[2]) * epsilon;
            var scale2 = (e2[0] * e2[0] + 2 * e2[1] * e2[1] + e2[2] * e2[2]) * epsilon;

            var intersectionPoints = new List<Vec2>();

            for (var i = 0; i < roots.Length; ++i)
            {
                // The circle's equation with y fixed, as coefficients in x from the constant term
                // up to x²: e[5] + y(e[4] + y·e[2]), then e[3] + y·e[1], then e[0].
                var p = new Polynomial(new[] { e1[5] + roots[i] * (e1[4] + roots[i] * e1[2]), e1[3] + roots[i] * e1[1], e1[0] });

                var xRoots = p.GetRoots();

                for (var j = 0; j < xRoots.Length; ++j)
                {
                    // Re-evaluates the circle conic at (x, y) in nested form, so that roots
                    // distorted by rounding are dropped.
                    var value1 = (e1[0] * xRoots[j] + e1[1] * roots[i] + e1[3]) * xRoots[j] +
                                 (e1[2] * roots[i] + e1[4]) * roots[i] + e1[5];

                    if (Math.Abs(value1) < scale1)
                    {
                        // A pair must also satisfy the ellipse to count, because a y root can pair
                        // with an x that lies only on the circle.
                        value1 = (e2[0] * xRoots[j] + e2[1] * roots[i] + e2[3]) * xRoots[j] +
                                 (e2[2] * roots[i] + e2[4]) * roots[i] + e2[5];
                        if (Math.Abs(value1) < scale2)
                        {
                            intersectionPoints.Add(new Vec2(xRoots[j], roots[i]));
                        }
                    }
                }
            }

            // Finding no boundary crossing still leaves the case of one shape lying wholly inside
            // the other, and the 16-gon check covers it.
            if (intersectionPoints.Count == 0)
            {
                const int Steps = 16;
                var points = new Vec2[Steps];

                var r = new Vec2(radiusB1, radiusB2);
                for (var i = 0; i < Steps; ++i)
                {
                    // Steps are 2π/16 = π/8 radians apart; at i = 4, (cos, sin) is (0, 1) before
                    // scaling by r.
                    var angle = i * 2 * Math.PI / Steps;
                    points[i] = new Vec2(Math.Cos(angle), Math.Sin(angle)) * r + centerB;
                }

                // No line filter is passed, so the centre-containment and vertex tests in
                // CirclePolygonCollision run.
                if (CirclePolygonCollision(centerA, radiusA, points, interiorOnly, null))
                {
                    return true;
                }
            }

            // The list is still empty here only if the polygon test failed, so this is true
            // exactly when common points were found.
            return intersectionPoints.Count > 0;
        }

        /// <summary>
        /// Checks three things in order: the centre inside the polygon, any vertex inside the
        /// circle, and each edge whose perpendicular foot lies on the segment within the radius.
        /// Edges wrap from the last vertex back to the first. With a filter, only edges accepted
        /// for (-1, i) are tested, -1 standing for the circle, and both containment stages are
        /// skipped.
        /// </summary>
        public static bool CirclePolygonCollision(
            Vec2 centerA,
            double radiusA,
            Vec2[] polyB,
            bool interiorOnly,
            PolygonLineFilterCallback polygonLineFilter)
        {
            if (polygonLineFilter == null)
            {
                // The allowCoincidentLines argument is the negation of interiorOnly. When that
                // argument is true, a centre on any edge is counted as outside.
                if (IsPointInPolygon(centerA, polyB, !interiorOnly))
                {
                    return true;
                }

                for (var i = 0; i < polyB.Length; ++i)
                {
                    if (IsPointInCircle(polyB[i], centerA, radiusA, interiorOnly))
                    {
                        return true;
                    }
                }
            }

            // Under interiorOnly, an edge counts only when it reaches at least epsilon inside the
            // radius; otherwise an edge at exactly the radius counts.
            var margin = interiorOnly ? -epsilon : 0;

            for (var i = 0; i < polyB.Length; ++i)
            {
                if (polygonLineFilter == null || polygonLineFilter(-1, i))
                {
                    double distance;
                    // Only edges whose perpendicular foot from the centre falls between their two
                    // vertices pass here. Contact nearest a vertex is left to the vertex loop.
                    if (DistanceToLineSegment(polyB[i], polyB[(i + 1) % polyB.Length], centerA, radiusA, out distance)
                        && distance - radiusA <= margin)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The corners may be given in either diagonal order; min/max normalise them to a lower
        /// (x1, y1) and an upper (x2, y2).
        /// </summary>
        public static bool CircleRectangleCollision(
            Vec2 centerA,
            double radiusA,
            Vec2 rectB1,
            Vec2 rectB2,
            bool interiorOnly)
        {
            var x1 = Math.Min(rectB1.X, rectB2.X);
            var y1 = Math.Min(rectB1.Y, rectB2.Y);
            var x2 = Math.Max(rectB1.X, rectB2.X);
            var y2 = Math.Max(rectB1.Y, rectB2.Y);

            // A centre inside the rectangle or on its border counts as overlap regardless of
            // interiorOnly.
            if (centerA.X >= x1 && centerA.Y >= y1 && centerA.X <= x2 && centerA.Y <= y2)
            {
                return true;
            }

            // Corner tests catch contact where no edge has its perpendicular foot within the
            // segment.
            if (IsPointInCircle(x1, y1, centerA, radiusA, interiorOnly))
            {
                return true;
            }

            if (IsPointInCircle(x2, y1, centerA, radiusA, interiorOnly))
            {
                return true;
            }

            if (IsPointInCircle(x1, y2, centerA, radiusA, interiorOnly))
            {
                return true;
            }

            if (IsPointInCircle(x2, y2, centerA, radiusA, interiorOnly))
            {
                return true;
            }

            var margin = interiorOnly ? -epsilon : 0;

            double distance;
            // Edges are walked around the perimeter: the y1 edge, the x2 edge, the y2 edge, then
            // the x1 edge. Each counts when its perpendicular foot lies on it and the distance is
            // within radius + margin.
            if (DistanceToLineSegment(new Vec2(x1, y1), new Vec2(x2, y1), centerA, radiusA, out distance)
                && distance - radiusA <= margin)
            {
                return true;
            }

            if (DistanceToLineSegment(new Vec2(x2, y1), new Vec2(x2, y2), centerA, radiusA, out distance)
                && distance - radiusA <= margin)
            {
                return true;
            }

            if (DistanceToLineSegment(new Vec2(x2, y2), new Vec2(x1, y2), centerA, radiusA, out distance)
                && distance - radiusA <= margin)
            {
                return true;
            }

            if (DistanceToLineSegment(new Vec2(x1, y2), new Vec2(x1, y1), centerA, radiusA, out distance)
                && distance - radiusA <= margin)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Scales x by radiusA2 / radiusA1 so that ellipse A becomes a circle of radius radiusA2,
        /// scales B's x semi-axis the same way, and reuses CircleEllipseCollision. Example:
        /// radiusA1 = 4 and radiusA2 = 2 give scaleFactor 2, so x is halved and radiusB1 = 6
        /// becomes 3.
        /// </summary>
        public static bool EllipseEllipseCollision(
            Vec2 centerA,
            double radiusA1,
            double radiusA2,
            Vec2 centerB,
            double radiusB1,
            double radiusB2,
            bool interiorOnly)
        {
            // A zero y radius would put a division by zero into scaleFactor, so the pairing is
            // reported as no overlap.
            if (radiusA2 == 0)
            {
                return false;
            }

            var scaleFactor = radiusA1 / radiusA2;
            var Matrix = Mat3x3.Scale(1 / scaleFactor, 1);

            var transformedCenterA = centerA * Matrix;
            var transformedCenterB = centerB * Matrix;

            return CircleEllipseCollision(
                transformedCenterA,
                radiusA2,
                transformedCenterB,
                radiusB1 / scaleFactor,
                radiusB2,
                interiorOnly);
        }

        /// <summary>
        /// Applies the same x scaling as EllipseEllipseCollision to every polygon vertex. Scaling
        /// keeps edges straight and keeps vertex order, so filter indices still refer to the same
        /// edges.
        /// </summary>
        public static bool EllipsePolygonCollision(
            Vec2 centerA,
            double radiusA1,
            double radiusA2,
            Vec2[] polyB,
            bool interiorOnly,
            PolygonLineFilterCallback polygonLineFilter)
        {
            if (radiusA2 == 0)
            {
                return false;
            }

            var scaleFactor = radiusA1 / radiusA2;
            var matrix = Mat3x3.Scale(1 / scaleFactor, 1);

            var transformedCenter = centerA * matrix;

            var transformedPolygon = new Vec2[polyB.Length];

            for (var i = 0; i < polyB.Length; ++i)
            {
                transformedPolygon[i] = polyB[i] * matrix;
            }

            return CirclePolygonCollision(
                transformedCenter,
                radiusA2,
                transformedPolygon,
                interiorOnly,
                polygonLineFilter);
        }

        /// <summary>
        /// Scaling only x keeps the rectangle axis-aligned, so transforming its two corners is
        /// enough before the circle test.
        /// </summary>
        public static bool EllipseRectangleCollision(
            Vec2 centerA,
            double radiusA1,
            double radiusA2,
            Vec2 rectB1,
            Vec2 rectB2,
            bool interiorOnly)
        {
            if (radiusA2 == 0)
            {
                return false;
            }

            var scaleFactor = radiusA1 / radiusA2;
            var Matrix = Mat3x3.Scale(1 / scaleFactor, 1);

            var transformedCenter = centerA * Matrix;
            var transformedRectB1 = rectB1 * Matrix;
            var transformedRectB2 = rectB2 * Matrix;

            return CircleRectangleCollision(
                transformedCenter,
                radiusA2,
                transformedRectB1,
                transformedRectB2,
                interiorOnly);
        }

        /// <summary>
        /// Rejects pairs whose bounding boxes are disjoint. Without a filter, it tests each
        /// polygon's vertices inside the other, then every edge pair for a crossing, then each edge
        /// midpoint strictly inside the other polygon. A filter receives the edge indices (i, j) of
        /// polyA and polyB and limits the tests to the pairs it accepts.
        /// </summary>
        public static bool PolygonPolygonCollision(
            Vec2[] polyA,
            Vec2[] polyB,
            bool interiorOnly,
            PolygonLineFilterCallback polygonLineFilter)
        {
            var bounds1 = GetPolygonBounds(polyA);
            var bounds2 = GetPolygonBounds(polyB);

            if (!bounds1.IntersectsWith(bounds2))
            {
                return false;
            }

            if (polygonLineFilter == null)
            {
                for (var i = 0; i < polyA.Length; ++i)
                {
                    // interiorOnly is passed as allowCoincidentLines, so under interiorOnly a
                    // vertex on an edge of the other polygon does not count.
                    if (IsPointInPolygon(polyA[i], polyB, interiorOnly))
                    {
                        return true;
                    }
                }
            }

            if (polygonLineFilter == null)
            {
                for (var i = 0; i < polyB.Length; ++i)
                {
                    if (IsPointInPolygon(polyB[i], polyA, interiorOnly))
                    {
                        return true;
                    }
                }
            }

            for (var i = 0; i < polyA.Length; ++i)
            {
                for (var j = 0; j < polyB.Length; ++j)
                {
                    if (polygonLineFilter == null || polygonLineFilter(i, j))
                    {
                        // interiorOnly again becomes allowCoincidentLines, so under interiorOnly a
                        // crossing exactly at an endpoint is ignored.
                        if (LineSegmentsIntersect(
                            polyA[i],
                            polyA[(i + 1) % polyA.Length],
                            polyB[j],
                            polyB[(j + 1) % polyB.Length],
                            interiorOnly))
                        {
                            return true;
                        }

                        // Midpoints catch overlap where edges meet only at vertices. Example under
                        // interiorOnly: take square (0,0),(2,0),(2,2),(0,2) and triangle
                        // (0,0),(2,2),(0,2). Every vertex lies on a boundary and the diagonal
                        // meets the square's edges only at endpoints, yet the diagonal's midpoint
                        // (1,1) is strictly inside the square.
                        var midA = (polyA[i] + polyA[(i + 1) % polyA.Length]) * 0.5;
                        var midB = (polyB[j] + polyB[(j + 1) % polyB.Length]) * 0.5;

                        // Midpoints are always tested with allowCoincidentLines true, so a
                        // midpoint on the other polygon's edge never counts.
                        var aIsInB = IsPointInPolygon(midA, polyB, true);
                        var bIsInA = IsPointInPolygon(midB, polyA, true);

                        if (polygonLineFilter == null)
                        {
                            if (aIsInB || bIsInA)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Tests each polygon edge against the rectangle, then, without a filter, the rectangle's
        /// corners inside the polygon; interiorOnly affects only the corner stage. A filter is
        /// called with (i, -1), -1 standing for the rectangle.
        /// </summary>
        public static bool PolygonRectangleCollision(
            Vec2[] polyA,
            Vec2 rectB1,
            Vec2 rectB2,
            bool interiorOnly,
            PolygonLineFilterCallback polygonLineFilter)
        {
            var rectB = new RectangleD(rectB1, rectB2);

            // collision check for line segments in polygon
            for (var i = 0; i < polyA.Length; ++i)
            {
                var x1 = polyA[i].X;
                var y1 = polyA[i].Y;
                var x2 = polyA[(i + 1) % polyA.Length].X;
                var y2 = polyA[(i + 1) % polyA.Length].Y;

                var auxX = Math.Min(x1, x2);
                var auxY = Math.Min(y1, y2);
                var auxWidth = Math.Max(x1, x2) - auxX;
                var auxHeight = Math.Max(y1, y2) - auxY;

                // This is edge i's bounding box. The segment meets the rectangle only if this box
                // overlaps it and the segment's line does not leave all four corners on one side.
                var rectAux = new RectangleD(auxX, auxY, auxWidth, auxHeight);

                if (polygonLineFilter == null || polygonLineFilter(i, -1))
                {
                    if (rectAux.IntersectsWith(rectB) && RectangleIntersectsLine(rectB, polyA[i], polyA[(i + 1) % polyA.Length]))
                    {
                        return true;
                    }
                }
            }

            // Corner tests cover a rectangle lying inside the polygon, where the edge tests alone
            // may not find it.
            if (polygonLineFilter == null)
            {
                // collision check for points of the rectangle in polygon
                if (
                    IsPointInPolygon(new Vec2(rectB.X, rectB.Y), polyA, interiorOnly)
                    || IsPointInPolygon(new Vec2(rectB.X + rectB.Width, rectB.Y), polyA, interiorOnly)
                    || IsPointInPolygon(new Vec2(rectB.X, rectB.Y + rectB.Height), polyA, interiorOnly)
                    || IsPointInPolygon(new Vec2(rectB.X + rectB.Width, rectB.Y + rectB.Height), polyA, interiorOnly))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Intersects the two intervals on each axis and requires a positive overlap on both, so
        /// touching rectangles (overlap 0) never count, and interiorOnly raises the bar to epsilon.
        /// Example: x ranges [0, 2] and [1, 3] overlap from 1 to 2, a width of 1.
        /// </summary>
        public static bool RectangleRectangleCollision(
            Vec2 rectA1,
            Vec2 rectA2,
            Vec2 rectB1,
            Vec2 rectB2,
            bool interiorOnly)
        {
            var x1a = Math.Min(rectA1.X, rectA2.X);
            var y1a = Math.Min(rectA1.Y, rectA2.Y);
            var x2a = Math.Max(rectA1.X, rectA2.X);
            var y2a = Math.Max(rectA1.Y, rectA2.Y);

            var x1b = Math.Min(rectB1.X, rectB2.X);
            var y1b = Math.Min(rectB1.Y, rectB2.Y);
            var x2b = Math.Max(rectB1.X, rectB2.X);
            var y2b = Math.Max(rectB1.Y, rectB2.Y);

            var auxX1 = Math.Max(x1a, x1b);
            var auxY1 = Math.Max(y1a, y1b);
            var auxX2 = Math.Min(x2a, x2b);
            var auxY2 = Math.Min(y2a, y2b);

            var epsilonValue = interiorOnly ? epsilon : 0;
            return auxX2 - auxX1 > epsilonValue && auxY2 - auxY1 > epsilonValue;
        }

        /// <summary>
        /// After a bounding-box reject, solves startA + ta·(endA - startA) = startB + tb·(endB -
        /// startB); both parameters in [0, 1] means the segments cross. With allowCoincidentLines
        /// true, a crossing equal to one of the four endpoints is not counted.
        /// </summary>
        public static bool LineSegmentsIntersect(Vec2 startA, Vec2 endA, Vec2 startB, Vec2 endB, bool allowCoincidentLines)
        {
            var x1a = Math.Min(startA.X, endA.X);
            var y1a = Math.Min(startA.Y, endA.Y);
            var x2a = Math.Max(startA.X, endA.X);
            var y2a = Math.Max(startA.Y, endA.Y);

            var rect1 = new RectangleD(x1a, y1a, x2a - x1a, y2a - y1a);

            var x1b = Math.Min(startB.X, endB.X);
            var y1b = Math.Min(startB.Y, endB.Y);
            var x2b = Math.Max(startB.X, endB.X);
            var y2b = Math.Max(startB.Y, endB.Y);

            var rect2 = new RectangleD(x1b, y1b, x2b - x1b, y2b - y1b);

            if (!rect1.IntersectsWith(rect2))
            {
                return false;
            }

            var ax1 = startA.X;
            var ay1 = startA.Y;
            var ax2 = endA.X;
            var ay2 = endA.Y;

            var bx1 = startB.X;
            var by1 = startB.Y;
            var bx2 = endB.X;
            var by2 = endB.Y;

            // This is the cross product of the two direction vectors. Near zero means parallel or
            // collinear, which returns false even for collinear segments that overlap.
            var denominator = (by2 - by1) * (ax2 - ax1) - (bx2 - bx1) * (ay2 - ay1);

            if (Math.Abs(denominator) < epsilon)
            {
                return false;
            }

            // Example: for A (0,0)-(2,2) and B (0,2)-(2,0), the denominator is (-2)(2) - (2)(2) =
            // -8. Then ta = (2·(-2) - (-2)·0) / -8 = 0.5 and tb = (2·(-2) - 2·0) / -8 = 0.5, a
            // crossing at (1,1).
            var ta = ((bx2 - bx1) * (ay1 - by1) - (by2 - by1) * (ax1 - bx1)) / denominator;
            var tb = ((ax2 - ax1) * (ay1 - by1) - (ay2 - ay1) * (ax1 - bx1)) / denominator;

            if (ta >= 0 && ta <= 1 && tb >= 0 && tb <= 1)
            {
                var xIntersection = ax1 + ta * (ax2 - ax1);
                var yIntersection = ay1 + ta * (ay2 - ay1);

                if (allowCoincidentLines)
                {
                    var intersection = new Vec2(xIntersection, yIntersection);
                    // Under this flag, adjacent edges that touch at a shared vertex are not
                    // counted as crossing.
                    if (intersection == startA || intersection == endA || intersection == startB || intersection == endB)
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Works relative to the circle centre, where det is the cross product of the two
        /// endpoints. radius²·|v|² - det² is the discriminant for the infinite line against the
        /// circle, and a negative value means the line misses. r0 and r1 are the two crossing
        /// points, and the segment counts only if one of them projects between its ends.
        /// </summary>
        internal static bool LineSegmentAndCircleIntersects(Vec2 center, double radius, Vec2 lineA, Vec2 lineB)
        {
            var vA = lineA - center;
            var vB = lineB - center;

            var v = vB - vA;

            var sqrD = v.X * v.X + v.Y * v.Y;
            var d = Math.Sqrt(sqrD);
            var det = vA.X * vB.Y - vB.X * vA.Y;

            var test = radius * radius * sqrD - det * det;

            if (test < 0)
            {
                return false;
            }

            // Example: centre (0,0), radius 1 and segment (-2,0)-(2,0) give sqrD 16, det 0 and
            // test 16, so r0 = (1, 0) and r1 = (-1, 0).
            var r0 = new Vec2(
                (det * v.Y + Sgn(v.Y) * v.X * Math.Sqrt(test)) / sqrD,
                (-det * v.X + Math.Abs(v.Y) * Math.Sqrt(test)) / sqrD);
            var r1 = new Vec2(
                (det * v.Y - Sgn(v.Y) * v.X * Math.Sqrt(test)) / sqrD,
                (-det * v.X - Math.Abs(v.Y) * Math.Sqrt(test)) / sqrD);

            var dN = v.Normalize();
            // This is the parameter along the segment, 0 at lineA and 1 at lineB; in the example,
            // y0 = (1 - (-2)) / 4 = 0.75, so the result is true. A segment lying wholly inside the
            // circle has both crossings outside [0, 1] and returns false.
            var y0 = Vec2.Dot(r0 - vA, dN) / d;
            var y1 = Vec2.Dot(r1 - vA, dN) / d;

            if (y0 >= 0 && y0 <= 1)
            {
                return true;
            }

            if (y1 >= 0 && y1 <= 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The inside test comes from ContainmentPrimitives. When allowCoincidentLines is true, an
        /// inside result is overturned if the point is within epsilon of any edge, so points on the
        /// boundary count as outside.
        /// </summary>
        private static bool IsPointInPolygon(Vec2 point, Vec2[] polyPoints, bool allowCoincidentLines)
        {
            var isInside = ContainmentPrimitives.IsPointInPolygon(polyPoints, point);

            if (isInside)
            {
                if (allowCoincidentLines)
                {
                    for (var i = 0; i < polyPoints.Length; ++i)
                    {
                        var p1 = polyPoints[i];
                        var p2 = polyPoints[(i + 1) % polyPoints.Length];
                        double distance;

                        if (DistanceToLineSegment(p1, p2, point, 0, out distance) && distance < epsilon)
                        {
                            return false;
                        }
                    }
                }
            }

            return isInside;
        }

        private static bool IsPointInCircle(double x, double y, Vec2 center, double radius, bool interiorOnly)
        {
            return IsPointInCircle(new Vec2(x, y), center, radius, interiorOnly);
        }

        /// <summary>
        /// The boundary counts unless interiorOnly is set, which requires the point to be at least
        /// epsilon inside. A point at distance exactly 1 from a radius-1 centre is true normally
        /// and false under interiorOnly.
        /// </summary>
        private static bool IsPointInCircle(Vec2 v, Vec2 center, double radius, bool interiorOnly)
        {
            return (v - center).Length() <= (interiorOnly ? radius - epsilon : radius);
        }

        /// <summary>
        /// Starts from the extreme doubles so the first vertex sets all four bounds; an empty array
        /// leaves the minimums above the maximums, giving a negative width and height.
        /// </summary>
        private static RectangleD GetPolygonBounds(Vec2[] polyPoints)
        {
            var x1 = Double.MaxValue;
            var y1 = Double.MaxValue;
            var x2 = Double.MinValue;
            var y2 = Double.MinValue;

            for (var i = 0; i < polyPoints.Length; ++i)
            {
                x1 = Math.Min(x1, polyPoints[i].X);
                y1 = Math.Min(y1, polyPoints[i].Y);
                x2 = Math.Max(x2, polyPoints[i].X);
                y2 = Math.Max(y2, polyPoints[i].Y);
            }
            
            return new RectangleD(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>
        /// Outputs the centre's distance to the infinite line through a and b, on either side of
        /// it. It returns true when cc, reached by stepping the signed distance along Normal2D(b,
        /// a), projects onto the segment. segmentCoord is 0 at a and 1 at b; for a = (0,0), b =
        /// (4,0) and cc at x = 1 it is 0.25.
        /// </summary>
        private static bool DistanceToLineSegment(Vec2 a, Vec2 b, Vec2 center, double radius, out double distanceToLine)
        {
            distanceToLine = center.DistanceToLine(a, b);

            var v = Vec2.Normal2D(b, a);
            var cc = center + v * distanceToLine;

            var vAB = b - a;
            var vAD = cc - a;

            var segDistAB = vAB.Length();
            var segN = vAB / segDistAB;
            var segmentCoord = Vec2.Dot(vAD, segN) / segDistAB;

            distanceToLine = Math.Abs(distanceToLine);
            return segmentCoord >= 0 && segmentCoord <= 1;
        }

        /// <summary>
        /// Counts the corners strictly on each side of the line through a and b, and corners
        /// exactly on the line count for neither side. Only four corners on one side means a miss,
        /// so a line through a corner still counts.
        /// </summary>
        private static bool RectangleIntersectsLine(RectangleD rectangle, Vec2 a, Vec2 b)
        {
            var rect = new[]
                           {
                               new Vec2(rectangle.X, rectangle.Y),
                               new Vec2(rectangle.X + rectangle.Width, rectangle.Y),
                               new Vec2(rectangle.X, rectangle.Y + rectangle.Height),
                               new Vec2(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height),
                           };

            var cornersAbove = 0;
            var cornersBelow = 0;

            for (var i = 0; i < 4; ++i)
            {
                var distanceToLine = rect[i].DistanceToLine(a, b);
                if (distanceToLine > 0)
                {
                    ++cornersAbove;
                }

                if (distanceToLine < 0)
                {
                    ++cornersBelow;
                }
            }

            return cornersBelow != 4 && cornersAbove != 4;
        }

        /// <summary>
        /// Combines the pairwise 2×2 determinants of the two conics' coefficients into a degree-4
        /// polynomial in y, constant term first, whose real roots are the y values of their common
        /// points. Both e[1] are zero for the circle and ellipse here, so ab, bc, be and bf are
        /// zero.
        /// </summary>
        private static Polynomial Bezout(double[] e1, double[] e2)
        {
            // This is the Bezoutian as explained in Dr.Dobbs JRM - August2007
            // http://drdobbs.com/article/print?articleId=201202873&siteSectionName=mobile

            var ab = e1[0] * e2[1] - e2[0] * e1[1];
            var ac = e1[0] * e2[2] - e2[0] * e1[2];
            var ad = e1[0] * e2[3] - e2[0] * e1[3];
            var ae = e1[0] * e2[4] - e2[0] * e1[4];
            var af = e1[0] * e2[5] - e2[0] * e1[5];
            var bc = e1[1] * e2[2] - e2[1] * e1[2];
            var be = e1[1] * e2[4] - e2[1] * e1[4];
            var bf = e1[1] * e2[5] - e2[1] * e1[5];
            var cd = e1[2] * e2[3] - e2[2] * e1[3];
            var de = e1[3] * e2[4] - e2[3] * e1[4];
            var df = e1[3] * e2[5] - e2[3] * e1[5];
            var bfpde = bf + de;
            var bemcd = be - cd;

            double[] eliminant =
            {
                ad * df - af * af, ab * df + ad * bfpde - 2 * ae * af, ab * bfpde + ad * bemcd - ae * ae - 2 * ac * af,
                ab * bemcd + ad * bc - 2 * ac * ae, ab * bc - ac * ac
            };

            return new Polynomial(eliminant);
        }

        /// <summary>
        /// Zero maps to 1, not 0, so LineSegmentAndCircleIntersects still gets two distinct points
        /// for a horizontal segment.
        /// </summary>
        private static double Sgn(double x)
        {
            return x < 0 ? -1 : 1;
        }
    }
}
