using System.Linq;
using GeometryLib;
using Xunit;
using P = GeometryLib.ContainmentPrimitives;

namespace DaliControl.Tests.GeometryLib
{
    // L4: a shape wholly inside another (the placement checks), and a rectangle on a shape's
    // outline (clicks and device footprints on walls). Boundaries count as inside.
    public class ContainmentTests
    {
        private static Vec2 V(double x, double y)
        {
            return new Vec2(x, y);
        }

        // A U open at the top: the notch is x 2..4 above y 2.
        private static readonly Vec2[] U = { V(0, 0), V(6, 0), V(6, 6), V(4, 6), V(4, 2), V(2, 2), V(2, 6), V(0, 6) };

        [Fact]
        public void ConcavePolygonInEitherWinding()
        {
            foreach (var poly in new[] { U, U.Reverse().ToArray() })
            {
                Assert.True(P.IsPointInPolygon(poly, V(1, 5)));
                Assert.False(P.IsPointInPolygon(poly, V(3, 5)));
                Assert.True(P.IsPointInPolygon(poly, V(3, 2)));
                Assert.True(P.IsPointInPolygon(poly, V(4, 4)));
                // Both ends inside, but the segment bridges the notch.
                Assert.False(P.IsLineInPolygon(poly, V(1, 4), V(5, 4)));
                Assert.True(P.IsLineInPolygon(poly, V(1, 1), V(5, 1)));
                // Along the notch's floor and walls, touching its corners.
                Assert.True(P.IsLineInPolygon(poly, V(1, 2), V(5, 2)));
                Assert.True(P.PolygonContainsPolygon(poly, new[] { V(0, 0), V(6, 0), V(4, 2), V(2, 2) }));
                Assert.False(P.PolygonContainsPolygon(poly, new[] { V(1, 1), V(5, 1), V(5, 3), V(1, 3) }));
                Assert.True(P.PolygonContainsRectangle(poly, V(4, 2), V(6, 6)));
                Assert.False(P.IsRectInPolygon(poly, new RectangleD(1, 3, 4, 1), null));
                Assert.True(P.PolygonContainsCircle(poly, V(3, 1), 1));
                Assert.False(P.PolygonContainsCircle(poly, V(3, 1), 1.1));
                // Touching the walls, and reaching into the notch.
                Assert.True(P.PolygonContainsEllipse(poly, V(5, 3), 1, 3));
                Assert.True(P.PolygonContainsEllipse(poly, V(3, 1), 2, 1));
                Assert.False(P.PolygonContainsEllipse(poly, V(3, 1), 2, 1.2));
            }
        }

        [Fact]
        public void RoundContainers()
        {
            // Circle around circle, ellipse, polygon and rectangle; tangency still counts.
            Assert.True(P.CircleContainsCircle(V(0, 0), 3, V(1, 0), 2));
            Assert.False(P.CircleContainsCircle(V(0, 0), 3, V(1.1, 0), 2));
            Assert.True(P.CircleContainsEllipse(V(0, 0), 2, V(0.5, 0), 1.5, 0.5));
            Assert.False(P.CircleContainsEllipse(V(0, 0), 2, V(0.6, 0), 1.5, 0.5));
            // The farthest point of this ellipse, at 2.507, lies off its axes.
            Assert.True(P.CircleContainsEllipse(V(0, 0), 2.51, V(0, 1), 2, 1.5));
            Assert.False(P.CircleContainsEllipse(V(0, 0), 2.5, V(0, 1), 2, 1.5));
            Assert.True(P.CircleContainsPolygon(V(0, 0), 5, new[] { V(3, 4), V(-5, 0), V(0, -5) }));
            Assert.False(P.CircleContainsRectangle(V(0, 0), 5, V(-3, -4), V(3.1, 4)));
            Assert.True(P.IsLineInCircle(V(0, 0), 5, V(-3, -4), V(3, 4)));
            // Ellipse around circle (the first touches at the vertex, with the same curvature),
            // ellipse, polygon and rectangle.
            Assert.True(P.EllipseContainsCircle(V(0, 0), 4, 2, V(3, 0), 1));
            Assert.False(P.EllipseContainsCircle(V(0, 0), 4, 2, V(3.1, 0), 1));
            Assert.True(P.EllipseContainsEllipse(V(0, 0), 4, 2, V(1, 0), 3, 1.5));
            Assert.False(P.EllipseContainsEllipse(V(0, 0), 4, 2, V(0, 0), 3, 2.1));
            Assert.True(P.EllipseContainsPolygon(V(0, 0), 4, 2, new[] { V(4, 0), V(0, 2), V(-4, 0) }));
            Assert.False(P.EllipseContainsRectangle(V(0, 0), 4, 2, V(-2, -1.8), V(2, 1.8)));
            Assert.True(P.IsRectInEllipse(V(0, 0), 4, 2, new RectangleD(-2, -1, 4, 2)));
            Assert.True(P.IsPointInEllipse(V(1, 1), 4, 2, V(1, 3)));
            Assert.False(P.IsLineInEllipse(V(0, 0), 4, 2, V(0, 0), V(3, 1.5)));
        }

        [Fact]
        public void CircleAsEllipseAgreesWithCircle()
        {
            foreach (var x in new[] { 0.5, 1.0, 1.5 })
            {
                var expected = P.CircleContainsCircle(V(0, 0), 3, V(x, 0), 2);
                Assert.Equal(expected, P.CircleContainsEllipse(V(0, 0), 3, V(x, 0), 2, 2));
                Assert.Equal(expected, P.EllipseContainsCircle(V(0, 0), 3, 3, V(x, 0), 2));
                Assert.Equal(expected, P.EllipseContainsEllipse(V(0, 0), 3, 3, V(x, 0), 2, 2));
            }
        }

        [Fact]
        public void RectangleContainersWithCornersInAnyOrder()
        {
            Assert.True(P.RectangleContainsRectangle(V(4, 0), V(0, 4), V(4, 4), V(1, 1)));
            Assert.False(P.RectangleContainsRectangle(V(4, 0), V(0, 4), V(4, 4), V(1, 5)));
            Assert.True(P.RectangleContainsCircle(V(0, 4), V(4, 0), V(2, 2), 2));
            Assert.False(P.RectangleContainsEllipse(V(0, 4), V(4, 0), V(2, 2), 2.5, 1));
            Assert.True(P.RectangleContainsPolygon(V(0, 4), V(4, 0), new[] { V(0, 0), V(4, 2), V(1, 4) }));
            Assert.True(P.IsLineInRectangle(V(0, 4), V(4, 0), V(0, 4), V(4, 0)));
            // A zero-size box is a point: inside on the edge, outside past it.
            Assert.True(P.IsRectInRectangle(V(0, 0), V(4, 4), new RectangleD(4, 2, 0, 0)));
            Assert.False(P.IsPointInRectangle(V(0, 0), V(4, 4), V(4.01, 2)));
            Assert.True(P.IsRectInCircle(V(0, 0), 1, new RectangleD(1, 0, 0, 0)));
        }

        [Fact]
        public void RectangleOnTheOutline()
        {
            var square = new[] { V(0, 0), V(4, 0), V(4, 4), V(0, 4) };
            // Inside without touching the outline, across it, and outside.
            Assert.False(P.IsRectInPolygonBoundary(square, new RectangleD(1, 1, 2, 2), null));
            Assert.True(P.IsRectInPolygonBoundary(square, new RectangleD(3, 1, 2, 2), null));
            Assert.False(P.IsRectInPolygonBoundary(square, new RectangleD(5, 1, 2, 2), null));
            // Edge 1 (x = 4) left out by the filter, as for the closing edge of a room being drawn.
            Assert.False(P.IsRectInPolygonBoundary(square, new RectangleD(3, 1, 2, 2), (a, b) => a != 1));
            Assert.True(P.IsRectInPolygonBoundary(square.Reverse().ToArray(), new RectangleD(4, 4, 0, 0), null));

            Assert.False(P.IsRectInCircleBoundary(V(0, 0), 2, new RectangleD(-1, -1, 2, 2)));
            Assert.True(P.IsRectInCircleBoundary(V(0, 0), 2, new RectangleD(1, 1, 2, 2)));
            Assert.False(P.IsRectInCircleBoundary(V(0, 0), 2, new RectangleD(1.5, 1.5, 2, 2)));
            Assert.True(P.IsRectInCircleBoundary(V(0, 0), 2, new RectangleD(-3, -3, 6, 6)));
            Assert.True(P.IsRectInEllipseBoundary(V(0, 0), 4, 1, new RectangleD(3.5, -0.5, 1, 1)));
            Assert.False(P.IsRectInEllipseBoundary(V(0, 0), 4, 1, new RectangleD(2, -0.25, 1, 0.5)));

            Assert.False(P.IsRectInRectangleBoundary(V(0, 0), V(4, 4), new RectangleD(1, 1, 2, 2)));
            Assert.True(P.IsRectInRectangleBoundary(V(4, 4), V(0, 0), new RectangleD(1, 1, 3, 2)));
            Assert.True(P.IsRectInRectangleBoundary(V(0, 0), V(4, 4), new RectangleD(-1, -1, 6, 6)));
            Assert.False(P.IsRectInRectangleBoundary(V(0, 0), V(4, 4), new RectangleD(5, 1, 1, 1)));
        }
    }
}
