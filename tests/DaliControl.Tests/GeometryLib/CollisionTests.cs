using System;
using System.Linq;
using GeometryLib;
using Xunit;
using C = GeometryLib.CollisionPrimitives;

namespace DaliControl.Tests.GeometryLib
{
    // L4: overlap of the shapes the planning checks compare (circle, axis-aligned ellipse,
    // polygon, rectangle), with the touching, winding, circle-as-ellipse and zero-size cases.
    public class CollisionTests
    {
        private static Vec2 V(double x, double y)
        {
            return new Vec2(x, y);
        }

        private static readonly Vec2[] Square = { V(0, 0), V(4, 0), V(4, 4), V(0, 4) };

        private static Vec2[] Reversed(Vec2[] poly)
        {
            return poly.Reverse().ToArray();
        }

        [Fact]
        public void EachShapePairOverlapsOrNot()
        {
            Assert.True(C.CircleCircleCollision(V(0, 0), 2, V(3, 0), 1.5, false));
            Assert.False(C.CircleCircleCollision(V(0, 0), 2, V(4, 0), 1.5, false));
            // Boundaries that cross, found through the common points of the two conics.
            Assert.True(C.CircleEllipseCollision(V(3, 0), 1.5, V(0, 0), 2, 1, false));
            Assert.False(C.CircleEllipseCollision(V(0, 2.5), 1, V(0, 0), 3, 1, false));
            // A small ellipse in a corner of the circle's bounding square, and a small circle in a
            // corner of the ellipse's bounding box, lie outside the other shape.
            Assert.False(C.CircleEllipseCollision(V(0, 0), 2, V(1.7, 1.7), 0.2, 0.1, false));
            Assert.False(C.CircleEllipseCollision(V(2.7, 1.7), 0.2, V(0, 0), 3, 2, false));
            Assert.True(C.CirclePolygonCollision(V(5, 2), 1.5, Square, false, null));
            Assert.False(C.CirclePolygonCollision(V(6, 2), 1.5, Square, false, null));
            Assert.True(C.CircleRectangleCollision(V(5, 5), 1.5, V(4, 0), V(0, 4), false));
            Assert.False(C.CircleRectangleCollision(V(5, 5), 1.4, V(4, 0), V(0, 4), false));
            Assert.True(C.EllipseEllipseCollision(V(0, 0), 4, 1, V(5, 0), 2, 1, false));
            Assert.False(C.EllipseEllipseCollision(V(0, 0), 4, 1, V(0, 3), 4, 1, false));
            Assert.True(C.EllipsePolygonCollision(V(-2, 2), 3, 1, Square, false, null));
            Assert.False(C.EllipsePolygonCollision(V(-2, 2), 1.5, 3, Square, false, null));
            Assert.True(C.EllipseRectangleCollision(V(2, 6), 1, 2.5, V(0, 0), V(4, 4), false));
            Assert.False(C.EllipseRectangleCollision(V(2, 6), 1, 1.5, V(0, 0), V(4, 4), false));
            Assert.True(C.PolygonPolygonCollision(Square, new[] { V(3, 3), V(6, 3), V(6, 6) }, false, null));
            Assert.False(C.PolygonPolygonCollision(Square, new[] { V(5, 1), V(8, 1), V(8, 6) }, false, null));
            Assert.True(C.PolygonRectangleCollision(Square, V(3, 1), V(6, 2), false, null));
            Assert.False(C.PolygonRectangleCollision(new[] { V(0, 0), V(4, 0), V(0, 4) }, V(3, 3), V(5, 5), false, null));
            Assert.True(C.RectangleRectangleCollision(V(0, 0), V(2, 2), V(3, 1), V(1, 3), false));
            Assert.True(C.LineSegmentsIntersect(V(0, 0), V(2, 2), V(0, 2), V(2, 0), false));
            Assert.False(C.LineSegmentsIntersect(V(0, 0), V(2, 2), V(3, 0), V(2, 1.5), false));
        }

        [Fact]
        public void TouchingCountsOnlyWithoutInteriorOnly()
        {
            // A circle resting on an edge, and a square sharing part of an edge with an L shape.
            Assert.True(C.CirclePolygonCollision(V(2, 5), 1, Square, false, null));
            Assert.False(C.CirclePolygonCollision(V(2, 5), 1, Square, true, null));
            var l = new[] { V(4, 1), V(8, 1), V(8, 8), V(1, 8), V(1, 6), V(4, 6) };
            Assert.True(C.PolygonPolygonCollision(Square, l, false, null));
            Assert.False(C.PolygonPolygonCollision(Square, l, true, null));
            Assert.True(C.CircleRectangleCollision(V(2, 5), 1, V(0, 0), V(4, 4), false));
            Assert.False(C.CircleRectangleCollision(V(2, 5), 1, V(0, 0), V(4, 4), true));
            // A circle touching an ellipse off its axes, at (1.6, 0.6) where the outward normal
            // is (0.4, 0.6), shares that one point with it: a double root of the eliminant.
            var normal = new Vec2(0.4, 0.6).Normalize();
            Assert.True(C.CircleEllipseCollision(V(1.6, 0.6) + normal, 1, V(0, 0), 2, 1, false));
            Assert.False(C.CircleEllipseCollision(V(1.6, 0.6) + normal * 1.001, 1, V(0, 0), 2, 1, false));
            // Touching rectangles and circles never overlap.
            Assert.False(C.RectangleRectangleCollision(V(0, 0), V(2, 2), V(2, 0), V(4, 2), false));
            Assert.False(C.CircleCircleCollision(V(0, 0), 1, V(2, 0), 1, false));
            // Axis-parallel segments meeting in a T: a contact unless shared points are allowed.
            Assert.True(C.LineSegmentsIntersect(V(0, 0), V(4, 0), V(2, 0), V(2, 3), false));
            Assert.False(C.LineSegmentsIntersect(V(0, 0), V(4, 0), V(2, 0), V(2, 3), true));
        }

        [Fact]
        public void EdgeContactDoesNotDependOnWinding()
        {
            // Centres outside and no corner within reach: only the edge tests can find these.
            foreach (var poly in new[] { Square, Reversed(Square) })
            {
                Assert.True(C.CirclePolygonCollision(V(2, 4.5), 1, poly, false, null));
                Assert.True(C.CirclePolygonCollision(V(-0.5, 2), 1, poly, true, null));
                Assert.True(C.EllipsePolygonCollision(V(2, -1), 1, 1.5, poly, true, null));
                Assert.False(C.CirclePolygonCollision(V(2, 5.5), 1, poly, false, null));
                // A centre on an edge overlaps as well.
                Assert.True(C.CirclePolygonCollision(V(4, 2), 1, poly, false, null));
            }
        }

        [Fact]
        public void InsideOnTheLineThroughAnEdge()
        {
            // Points inside an L or U shape on the line through an inner edge, but off that edge,
            // lie inside: a circle centred there, the L's corner square, a box in the U's base.
            var l = new[] { V(0, 0), V(6, 0), V(6, 2), V(2, 2), V(2, 6), V(0, 6) };
            var u = new[] { V(0, 0), V(6, 0), V(6, 6), V(4, 6), V(4, 3), V(2, 3), V(2, 6), V(0, 6) };
            Assert.True(C.CirclePolygonCollision(V(2, 1), 0.5, l, false, null));
            Assert.True(C.PolygonPolygonCollision(l, new[] { V(0, 0), V(2, 0), V(2, 2), V(0, 2) }, true, null));
            Assert.True(C.PolygonRectangleCollision(u, V(2, 1), V(4, 2), true, null));
        }

        [Fact]
        public void LineFilterLimitsTheEdgeTests()
        {
            // Only edge 1 (x = 4) of the square reaches the circle; a filter that rejects it
            // leaves no contact, one that keeps it finds the contact.
            Assert.False(C.CirclePolygonCollision(V(4.5, 2), 1, Square, false, (a, b) => b != 1));
            Assert.True(C.CirclePolygonCollision(V(4.5, 2), 1, Square, false, (a, b) => b == 1));
            var other = new[] { V(3, 1), V(6, 1), V(6, 3), V(3, 3) };
            Assert.False(C.PolygonPolygonCollision(Square, other, false, (a, b) => a != 1 && b != 3));
            Assert.True(C.PolygonRectangleCollision(Square, V(3, 1), V(6, 3), false, (a, b) => a == 1 && b == -1));
        }

        [Fact]
        public void CircleGivenAsAnEllipse()
        {
            // Equal semi-axes lower the degree of the eliminant; the answers must match the circle
            // test, whether one circle lies inside the other, the boundaries cross, or they miss.
            // Along this direction the shallow crossing at 2.99 lies between two corners of the
            // 16-gon that stands in for the ellipse, so only the roots can find it.
            var direction = new Vec2(Math.Cos(Math.PI / 16), Math.Sin(Math.PI / 16));
            foreach (var d in new[] { 0.5, 2.5, 2.99, 3.01, 5.0 })
            {
                var center = direction * d;
                var expected = C.CircleCircleCollision(center, 1, V(0, 0), 2, false);
                Assert.Equal(d < 3, expected);
                Assert.Equal(expected, C.CircleEllipseCollision(center, 1, V(0, 0), 2, 2, false));
                Assert.Equal(expected, C.EllipseEllipseCollision(center, 1, 1, V(0, 0), 2, 2, false));
                Assert.Equal(expected, C.EllipseEllipseCollision(V(0, 0), 2, 2, center, 1, 1, false));
            }

            // Two ellipses of the same shape (3:1) scale into two circles.
            Assert.True(C.EllipseEllipseCollision(V(0, 0), 3, 1, V(5, 0.5), 3, 1, false));
            Assert.False(C.EllipseEllipseCollision(V(0, 0), 3, 1, V(6.5, 0), 3, 1, false));
            // A flat ellipse is no shape.
            Assert.False(C.EllipseRectangleCollision(V(0, 0), 2, 0, V(-1, -1), V(1, 1), false));
        }

        [Fact]
        public void ZeroSizeBoxes()
        {
            // Bounds of axis-parallel segments: a zero-height and a zero-width box.
            var horizontal = new RectangleD(V(0, 2), V(4, 2));
            var vertical = new RectangleD(V(2, 0), V(2, 4));
            Assert.True(horizontal.IntersectsWith(vertical));
            Assert.True(horizontal.IntersectsWith(new RectangleD(4, 2, 1, 1), true));
            Assert.False(horizontal.IntersectsWith(new RectangleD(4, 0, 1, 3), false));
            Assert.True(new RectangleD(0, 0, 4, 4).Contains(vertical));
            Assert.True(RectangleD.Intersection(horizontal, vertical) == new RectangleD(2, 2, 0, 0));
            Assert.True(RectangleD.Intersection(horizontal, new RectangleD(5, 5, 1, 1)).IsEmpty);
            // Empty is no rectangle at all, unlike a 0×0 one, and unions start from it.
            Assert.False(RectangleD.Empty.IntersectsWith(RectangleD.Empty));
            Assert.False(new RectangleD(0, 0, 0, 0).IsEmpty);
            var union = new[] { RectangleD.Empty, vertical, RectangleD.Empty, new RectangleD(5, -1, 0, 0) }
                .Aggregate(RectangleD.Empty, RectangleD.Union);
            Assert.True(union == new RectangleD(2, -1, 3, 5));
            var moved = RectangleD.Empty;
            moved.Offset(V(3, 3));
            moved.Inflate(1, 1);
            Assert.True(moved.IsEmpty && moved.Normalize().IsEmpty);
            // Axis-parallel edges of a polygon against a box they cross, and crossing segments.
            Assert.True(C.PolygonRectangleCollision(Square, V(3.5, 1), V(4.5, 2), false, null));
            Assert.True(C.LineSegmentsIntersect(V(0, 2), V(4, 2), V(2, 0), V(2, 4), true));
        }
    }
}
