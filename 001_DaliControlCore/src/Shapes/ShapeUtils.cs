/*
 * Answers geometric questions about pairs of shapes by looking up the ordered pair of their
 * ShapeType values in a table of delegates, then forwarding to CollisionPrimitives or
 * ContainmentPrimitives. The table is built on first use. Shape-versus-shape rows carry a collider
 * and a shape-containment test. Rows paired with ShapeType.Point carry the point and rectangle
 * tests, and rows paired with ShapeType.Line carry only a line-containment test. A missing row or
 * missing delegate makes every query return false. FindFreeRasterPositions walks grid points
 * inside a bounding box and keeps those that are unoccupied, inside an inclusion shape, clear of
 * exclusion shapes and accepted by a predicate; it publishes the rejected points in the shared
 * ExaminedPoints field.
 */
using DaliControl.Core.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using GeometryLib;

namespace DaliControl.Core.Shapes
{
	/// <summary>
	/// Extension methods on IShape dispatch through shapePairHandlers. Each private tester casts
	/// its IShape arguments to the interface that the reported ShapeType implies, so a shape must
	/// implement the interface matching its ShapeType.
	/// </summary>
	public static class ShapeUtils
	{
		/// <summary>
		/// Tests two whole shapes against each other; the parameters supply InteriorOnly and an
		/// optional PolygonLineFilter.
		/// </summary>
		private delegate bool ColliderFunc(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters);
		private delegate bool ContainmentTesterFunc(IShape shape, Vec2 point);
		/// <summary>
		/// Shared by the rectangle containment, rectangle intersection and rectangle boundary
		/// tests. collisionParameters may be null here, and the polygon implementations then pass
		/// no line filter.
		/// </summary>
		private delegate bool RectContainmentTesterFunc(IShape shape, RectangleD rect, CollisionParameters collisionParameters);
		/// <summary>
		/// Tests whether shapeA wholly contains shapeB; the same signature also serves the
		/// line-containment tests.
		/// </summary>
		private delegate bool ShapeContainmentTesterFunc(IShape shapeA, IShape shapeB);

		/// <summary>
		/// Bundles the six delegates for one ordered pair of shape types. Any slot may be null, and
		/// every public entry point checks for null and returns false instead of throwing.
		/// </summary>
		private class ShapePairHandler
		{
			private ColliderFunc collider;
			private ContainmentTesterFunc containmentTester;
			private RectContainmentTesterFunc rectContainmentTester;
			private RectContainmentTesterFunc intersectionTester;
			private RectContainmentTesterFunc boundaryIntersectionTester;
			private ShapeContainmentTesterFunc shapeContainmentTester;

			/// <summary>
			/// Arguments are positional, in the order: collider, point containment, rectangle
			/// containment, rectangle intersection, rectangle boundary, shape containment.
			/// InitShapePairHandlers relies on this order.
			/// </summary>
			public ShapePairHandler(ColliderFunc collider, ContainmentTesterFunc containmentTester, RectContainmentTesterFunc rectContainmentTester, RectContainmentTesterFunc intersectionTester, RectContainmentTesterFunc boundaryIntersectionTester, ShapeContainmentTesterFunc shapeContainmentTester)
			{
				this.collider = collider;
				this.containmentTester = containmentTester;
				this.rectContainmentTester = rectContainmentTester;
				this.intersectionTester = intersectionTester;
				this.boundaryIntersectionTester = boundaryIntersectionTester;
				this.shapeContainmentTester = shapeContainmentTester;
			}

			public ColliderFunc Collider { get { return collider; } }
			public ContainmentTesterFunc ContainmentTester { get { return containmentTester; } }
			public RectContainmentTesterFunc RectContainmentTester { get { return rectContainmentTester; } }
			public RectContainmentTesterFunc IntersectionTester { get { return intersectionTester; } }
			public RectContainmentTesterFunc BoundaryIntersectionTester { get { return boundaryIntersectionTester; } }
			public ShapeContainmentTesterFunc ShapeContainmentTester { get { return shapeContainmentTester; } }
		}



		/// <summary>
		/// Keyed by ordered pair, so (Circle, Polygon) and (Polygon, Circle) are separate entries.
		/// Stays null until GetShapePairHandler first fills it.
		/// </summary>
		private static Dictionary<Pair<ShapeType, ShapeType>, ShapePairHandler> shapePairHandlers;

		/// <summary>
		/// Uses CollisionParameters.Default; callers that need interior-only tests or a polygon
		/// line filter use the three-argument overload.
		/// </summary>
		public static bool CollidesWith(this IShape shape, IShape other)
		{
			return CollidesWith(shape, other, CollisionParameters.Default);
		}

		/// <summary>
		/// Only the sixteen combinations of Circle, Ellipse, Polygon and Rectangle have a collider,
		/// so Line or Point on either side yields false. The collider functions read
		/// collisionParameters members directly, so this argument must not be null.
		/// </summary>
		public static bool CollidesWith(this IShape shape, IShape other, CollisionParameters collisionParameters)
		{
			ShapePairHandler pairHandler = GetShapePairHandler(shape.ShapeType, other.ShapeType);
			return (pairHandler != null) && (pairHandler.Collider != null) ? pairHandler.Collider(shape, other, collisionParameters) : false;
		}

		/// <summary>
		/// Uses the (type, Point) row; for example, a Circle resolves to
		/// CirclePointContainmentTester.
		/// </summary>
		public static bool Contains(this IShape shape, Vec2 point)
		{
			ShapePairHandler pairHandler = GetShapePairHandler(shape.ShapeType, ShapeType.Point);
			return (pairHandler != null) && (pairHandler.ContainmentTester != null) ? pairHandler.ContainmentTester(shape, point) : false;
		}

		/// <summary>
		/// Also keys on ShapeType.Point, because the rectangle testers live in the Point rows.
		/// Returns true only if the whole rectangle lies inside the shape. It passes null
		/// parameters, so a polygon is tested without a line filter.
		/// </summary>
		public static bool Contains(this IShape shape, RectangleD rect)
		{
			ShapePairHandler pairHandler = GetShapePairHandler(shape.ShapeType, ShapeType.Point);
			return (pairHandler != null) && (pairHandler.RectContainmentTester != null) ? pairHandler.RectContainmentTester(shape, rect, null) : false;
		}

		/// <summary>
		/// Handles shape-in-shape containment for the sixteen area-shape pairs, plus line
		/// containment when otherShape is a Line. A Point as otherShape has no row and gives false.
		/// </summary>
		public static bool Contains(this IShape shape, IShape otherShape)
		{
			ShapePairHandler pairHandler = GetShapePairHandler(shape.ShapeType, otherShape.ShapeType);
			return (pairHandler != null) && (pairHandler.ShapeContainmentTester != null) ? pairHandler.ShapeContainmentTester(shape, otherShape) : false;
		}

		/// <summary>
		/// Returns true when the rectangle overlaps the shape at all. The intersection testers
		/// always pass interiorOnly as false, and this method passes null parameters.
		/// </summary>
		public static bool Intersects(this IShape shape, RectangleD rect)
		{
			ShapePairHandler pairHandler = GetShapePairHandler(shape.ShapeType, ShapeType.Point);
			return (pairHandler != null) && (pairHandler.IntersectionTester != null) ? pairHandler.IntersectionTester(shape, rect, null) : false;
		}

		/// <summary>
		/// Passes null parameters, so polygons are tested without a line filter.
		/// </summary>
		public static bool IntersectsBoundary(this IShape shape, RectangleD rect)
		{
			return IntersectsBoundary(shape, rect, (CollisionParameters)null);
		}

		/// <summary>
		/// Forwards to the boundary tester of the (type, Point) row. Only the polygon variant reads
		/// collisionParameters, and then only its PolygonLineFilter.
		/// </summary>
		public static bool IntersectsBoundary(this IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			ShapePairHandler pairHandler = GetShapePairHandler(shape.ShapeType, ShapeType.Point);
			return (pairHandler != null) && (pairHandler.BoundaryIntersectionTester != null) ? pairHandler.BoundaryIntersectionTester(shape, rect, collisionParameters) : false;
		}

		/// <summary>
		/// Every FindFreeRasterPositions call overwrites this with the grid positions it rejected,
		/// in scan order. Accepted positions are never in it, and positions after the early stop
		/// are never examined.
		/// </summary>
		public static Vec2[] ExaminedPoints;

		/// <summary>
		/// Scans the grid points lying within boundingBox, row by row in increasing Y and then X,
		/// and returns up to maxPositions positions that pass every filter. rasterPosSize is a
		/// footprint rectangle relative to a grid point; when it is empty, each test uses the point
		/// alone. The count is checked after an add, so a maxPositions of zero or less still
		/// returns one position if any qualifies.
		/// </summary>
		public static IEnumerable<Vec2> FindFreeRasterPositions(IEnumerable<IShape> inclusionShapes, IEnumerable<IShape> exclusionShapes, RectangleD boundingBox, Vec2 rasterSize, IEnumerable<Vec2> allocatedRasterPositions, RectangleD rasterPosSize, Predicate<Vec2> condition, int maxPositions)
		{
			var freeRasterPositions = new List<Vec2>();
			var exploredPositions = new List<Vec2>();

			// Using Ceiling on the low edge and Floor on the high edge keeps only grid points
			// inside the box. For example, with X 0.5, width 3 and raster width 1, minRasterX is 1
			// and maxRasterX is 3, giving x positions 1, 2 and 3. The rasterSize components must
			// be non-zero because the box edges are divided by them.
			int minRasterX = (int)Math.Ceiling(boundingBox.X / rasterSize.X);
			int minRasterY = (int)Math.Ceiling(boundingBox.Y / rasterSize.Y);
			int maxRasterX = (int)Math.Floor((boundingBox.X + boundingBox.Width) / rasterSize.X);
			int maxRasterY = (int)Math.Floor((boundingBox.Y + boundingBox.Height) / rasterSize.Y);

			// Maps a grid x index to the set of occupied y indices, so checking each candidate is
			// a cheap lookup.
			var allocatedRasterPositionSet = new Dictionary<int, HashSet<int>>();
			if (allocatedRasterPositions != null)
			{
				foreach (Vec2 p in allocatedRasterPositions)
				{
					// Each allocated position marks every grid index that its footprint, moved to
					// p, covers.
					RectangleD posRect = rasterPosSize;
					posRect.Offset(p);
					// Math.Round rounds halves to the even integer, which decides the covered
					// range. With footprint X -0.5, width 1, raster width 1 and p.X 3, the edges
					// 2.5 and 3.5 round to 2 and 4. The loops below then mark x indices 2, 3 and
					// 4, an inclusive range.
					int minRX = (int)Math.Round(posRect.X / rasterSize.X);
					int minRY = (int)Math.Round(posRect.Y / rasterSize.Y);
					int maxRX = (int)Math.Round((posRect.X + posRect.Width) / rasterSize.X);
					int maxRY = (int)Math.Round((posRect.Y + posRect.Height) / rasterSize.Y);
					for (int rY = minRY; rY <= maxRY; rY++)
					{
						for (int rX = minRX; rX <= maxRX; rX++)
						{
							HashSet<int> rYSet;
							if (!allocatedRasterPositionSet.TryGetValue(rX, out rYSet))
							{
								rYSet = new HashSet<int>();
								allocatedRasterPositionSet[rX] = rYSet;
							}
							rYSet.Add(rY);
						}
					}
				}
			}

			// Y is the outer loop, so results come back in row-major order, and the early stop
			// keeps the lowest rows.
			for (int rasterY = minRasterY; rasterY <= maxRasterY; rasterY++)
			{
				for (int rasterX = minRasterX; rasterX <= maxRasterX; rasterX++)
				{
					// Converts the grid index back to coordinates by multiplying it by rasterSize.
					var pos = new Vec2(rasterX, rasterY) * rasterSize;
					HashSet<int> rYSet;
					// Occupied cells are rejected first, before any shape test runs.
					if (allocatedRasterPositionSet.TryGetValue(rasterX, out rYSet) && rYSet.Contains(rasterY))
					{
						exploredPositions.Add(pos);
						continue;
					}
					// A null inclusion list means no restriction, but an empty non-null list
					// rejects every cell. Otherwise a single inclusion shape must hold the whole
					// footprint; being covered only by the union of several shapes is not enough.
					if (inclusionShapes != null)
					{
						bool insidePolygon = false;
						foreach (IShape includePoly in inclusionShapes)
						{
							if (ContainmentTest(includePoly, pos, rasterPosSize))
							{
								insidePolygon = true;
								break;
							}
						}
						if (!insidePolygon)
						{
							exploredPositions.Add(pos);
							continue;
						}
					}
					// Any overlap with a single exclusion shape rejects the cell; a null or empty
					// list excludes nothing.
					if (exclusionShapes != null)
					{
						bool intersectsExcludedPolygon = false;
						foreach (IShape exPoly in exclusionShapes)
						{
							if (IntersectionTest(exPoly, pos, rasterPosSize))
							{
								intersectsExcludedPolygon = true;
								break;
							}
						}
						if (intersectsExcludedPolygon)
						{
							exploredPositions.Add(pos);
							continue;
						}
					}
					// The caller's predicate runs last, so it only sees positions that passed
					// every geometric filter.
					if (condition != null && !condition(pos))
					{
						exploredPositions.Add(pos);
						continue;
					}
					freeRasterPositions.Add(pos);
					// Stops as soon as maxPositions positions are found, still publishing the
					// rejected positions seen so far.
					if (freeRasterPositions.Count >= maxPositions)
					{
						ExaminedPoints = exploredPositions.ToArray();
						return freeRasterPositions;
					}
				}
			}
			ExaminedPoints = exploredPositions.ToArray();

			return freeRasterPositions;
		}

		/// <summary>
		/// With an empty footprint, the grid point itself must lie in the shape. Otherwise the
		/// footprint, moved to the position, must lie wholly inside the shape.
		/// </summary>
		private static bool ContainmentTest(IShape shape, Vec2 position, RectangleD rasterPosSize)
		{
			if (rasterPosSize.IsEmpty)
				return Contains(shape, position);

			var rect = rasterPosSize;
			rect.Offset(position);
			return Contains(shape, rect);
		}

		/// <summary>
		/// With an empty footprint this falls back to point containment, so an exclusion shape
		/// rejects a grid point it contains. Otherwise any overlap between the moved footprint and
		/// the shape counts.
		/// </summary>
		private static bool IntersectionTest(IShape shape, Vec2 position, RectangleD rasterPosSize)
		{
			if (rasterPosSize.IsEmpty)
				return Contains(shape, position);

			var rect = rasterPosSize;
			rect.Offset(position);
			return Intersects(shape, rect);
		}

		/// <summary>
		/// Returns null for an ordered pair with no row; every caller turns that into false.
		/// </summary>
		private static ShapePairHandler GetShapePairHandler(ShapeType shapeTypeA, ShapeType shapeTypeB)
		{
			// The table is built on the first lookup, whichever public method triggers it.
			if (shapePairHandlers == null)
			{
				InitShapePairHandlers();
			}

			ShapePairHandler handler;
			if (shapePairHandlers.TryGetValue(new Pair<ShapeType, ShapeType>(shapeTypeA, shapeTypeB), out handler))
				return handler;
			else
				return null;
		}

		/// <summary>
		/// Fills four groups: shape-versus-shape rows with a collider and shape containment, Point
		/// rows with the four point and rectangle testers, and Line rows with only a
		/// line-containment tester. Because the constructor is positional, a delegate placed in the
		/// wrong slot would answer a different query.
		/// </summary>
		private static void InitShapePairHandlers()
		{
			shapePairHandlers = new Dictionary<Pair<ShapeType, ShapeType>, ShapePairHandler>();
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Circle, ShapeType.Circle)] = new ShapePairHandler(CircleCircleCollider, null, null, null, null, CircleCircleContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Circle, ShapeType.Ellipse)] = new ShapePairHandler(CircleEllipseCollider, null, null, null, null, CircleEllipseContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Circle, ShapeType.Polygon)] = new ShapePairHandler(CirclePolygonCollider, null, null, null, null, CirclePolygonContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Circle, ShapeType.Rectangle)] = new ShapePairHandler(CircleRectangleCollider, null, null, null, null, CircleRectangleContainment);

			// Mirrored pairs reuse the same collision primitive with the arguments swapped.
			// Containment is not symmetric, so each direction has its own containment function.
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Ellipse, ShapeType.Circle)] = new ShapePairHandler(EllipseCircleCollider, null, null, null, null, EllipseCircleContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Ellipse, ShapeType.Ellipse)] = new ShapePairHandler(EllipseEllipseCollider, null, null, null, null, EllipseEllipseContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Ellipse, ShapeType.Polygon)] = new ShapePairHandler(EllipsePolygonCollider, null, null, null, null, EllipsePolygonContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Ellipse, ShapeType.Rectangle)] = new ShapePairHandler(EllipseRectangleCollider, null, null, null, null, EllipseRectangleContainment);

			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Polygon, ShapeType.Circle)] = new ShapePairHandler(PolygonCircleCollider, null, null, null, null, PolygonCircleContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Polygon, ShapeType.Ellipse)] = new ShapePairHandler(PolygonEllipseCollider, null, null, null, null, PolygonEllipseContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Polygon, ShapeType.Polygon)] = new ShapePairHandler(PolygonPolygonCollider, null, null, null, null, PolygonPolygonContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Polygon, ShapeType.Rectangle)] = new ShapePairHandler(PolygonRectangleCollider, null, null, null, null, PolygonRectangleContainment);

			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Rectangle, ShapeType.Circle)] = new ShapePairHandler(RectangleCircleCollider, null, null, null, null, RectangleCircleContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Rectangle, ShapeType.Ellipse)] = new ShapePairHandler(RectangleEllipseCollider, null, null, null, null, RectangleEllipseContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Rectangle, ShapeType.Polygon)] = new ShapePairHandler(RectanglePolygonCollider, null, null, null, null, RectanglePolygonContainment);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Rectangle, ShapeType.Rectangle)] = new ShapePairHandler(RectangleRectangleCollider, null, null, null, null, RectangleRectangleContainment);

			// Point rows have no collider and no shape containment; the rectangle queries reach
			// their testers through these rows.
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Circle, ShapeType.Point)] = new ShapePairHandler(null, CirclePointContainmentTester, CircleRectContainmentTester, CircleRectIntersectionTester, CircleRectBoundaryIntersectionTester, null);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Ellipse, ShapeType.Point)] = new ShapePairHandler(null, EllipsePointContainmentTester, EllipseRectContainmentTester, EllipseRectIntersectionTester, EllipseRectBoundaryIntersectionTester, null);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Polygon, ShapeType.Point)] = new ShapePairHandler(null, PolygonPointContainmentTester, PolygonRectContainmentTester, PolygonRectIntersectionTester, PolygonRectBoundaryIntersectionTester, null);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Rectangle, ShapeType.Point)] = new ShapePairHandler(null, RectanglePointContainmentTester, RectangleRectContainmentTester, RectangleRectIntersectionTester, RectangleRectBoundaryIntersectionTester, null);

			// Line rows put the line tester in the shape-containment slot, so only Contains(shape,
			// otherShape) can reach it.
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Circle, ShapeType.Line)] = new ShapePairHandler(null, null, null, null, null, CircleLineContainmentTester);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Ellipse, ShapeType.Line)] = new ShapePairHandler(null, null, null, null, null, EllipseLineContainmentTester);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Polygon, ShapeType.Line)] = new ShapePairHandler(null, null, null, null, null, PolygonLineContainmentTester);
			shapePairHandlers[new Pair<ShapeType, ShapeType>(ShapeType.Rectangle, ShapeType.Line)] = new ShapePairHandler(null, null, null, null, null, RectangleLineContainmentTester);
		}





		#region Intersect tests

		/// <summary>
		/// Passes InteriorOnly straight through to the primitive, so collisionParameters must be
		/// non-null here and in every collider below.
		/// </summary>
		private static bool CircleCircleCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			ICircularShape sA = shapeA as ICircularShape;
			ICircularShape sB = shapeB as ICircularShape;
			return CollisionPrimitives.CircleCircleCollision(sA.Center, sA.Radius, sB.Center, sB.Radius, collisionParameters.InteriorOnly);
		}

		private static bool CircleEllipseCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			ICircularShape sA = shapeA as ICircularShape;
			IEllipticalShape sB = shapeB as IEllipticalShape;
			return CollisionPrimitives.CircleEllipseCollision(sA.Center, sA.Radius, sB.Center, sB.RadiusA, sB.RadiusB, collisionParameters.InteriorOnly);
		}

		private static bool CirclePolygonCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			ICircularShape sA = shapeA as ICircularShape;
			IPolygonalShape sB = shapeB as IPolygonalShape;
			// The polygon is the second shape both here and in the primitive, so the line filter
			// is passed unchanged.
			return CollisionPrimitives.CirclePolygonCollision(sA.Center, sA.Radius, sB.GetPolyPoints(), collisionParameters.InteriorOnly, collisionParameters.PolygonLineFilter);
		}

		private static bool CircleRectangleCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			ICircularShape sA = shapeA as ICircularShape;
			IRectangularShape sB = shapeB as IRectangularShape;
			return CollisionPrimitives.CircleRectangleCollision(sA.Center, sA.Radius, sB.Vertex1, sB.Vertex2, collisionParameters.InteriorOnly);
		}

		/// <summary>
		/// Swaps the shapes so the circle comes first, as CircleEllipseCollision takes it, letting
		/// one primitive serve both orders.
		/// </summary>
		private static bool EllipseCircleCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IEllipticalShape sA = shapeA as IEllipticalShape;
			ICircularShape sB = shapeB as ICircularShape;
			return CollisionPrimitives.CircleEllipseCollision(sB.Center, sB.Radius, sA.Center, sA.RadiusA, sA.RadiusB, collisionParameters.InteriorOnly);
		}

		private static bool EllipseEllipseCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IEllipticalShape sA = shapeA as IEllipticalShape;
			IEllipticalShape sB = shapeB as IEllipticalShape;
			return CollisionPrimitives.EllipseEllipseCollision(sA.Center, sA.RadiusA, sA.RadiusB, sB.Center, sB.RadiusA, sB.RadiusB, collisionParameters.InteriorOnly);
		}

		private static bool EllipsePolygonCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IEllipticalShape sA = shapeA as IEllipticalShape;
			return CollisionPrimitives.EllipsePolygonCollision(sA.Center, sA.RadiusA, sA.RadiusB, shapeB.GetPolyPoints(), collisionParameters.InteriorOnly, collisionParameters.PolygonLineFilter);
		}

		private static bool EllipseRectangleCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IEllipticalShape sA = shapeA as IEllipticalShape;
			IRectangularShape sB = shapeB as IRectangularShape;
			return CollisionPrimitives.EllipseRectangleCollision(sA.Center, sA.RadiusA, sA.RadiusB, sB.Vertex1, sB.Vertex2, collisionParameters.InteriorOnly);
		}

		private static bool PolygonCircleCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IPolygonalShape sA = shapeA as IPolygonalShape;
			ICircularShape sB = shapeB as ICircularShape;
			// The primitive receives the polygon second although it is shapeA here. The wrapper
			// therefore swaps the two line indices it receives before calling the caller's filter.
			// When there is no filter, null is passed instead of a wrapper.
			return CollisionPrimitives.CirclePolygonCollision(sB.Center, sB.Radius, sA.GetPolyPoints(), collisionParameters.InteriorOnly, (collisionParameters.PolygonLineFilter != null) ? (PolygonLineFilterCallback)((polyALineIndex, polyBLineIndex) => { return (collisionParameters.PolygonLineFilter == null) || collisionParameters.PolygonLineFilter(polyBLineIndex, polyALineIndex); }) : null);
		}

		private static bool PolygonEllipseCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IEllipticalShape sB = shapeB as IEllipticalShape;
			// Applies the same index swap as PolygonCircleCollider, for the same reason: the
			// polygon reaches the primitive second.
			return CollisionPrimitives.EllipsePolygonCollision(sB.Center, sB.RadiusA, sB.RadiusB, shapeA.GetPolyPoints(), collisionParameters.InteriorOnly, (collisionParameters.PolygonLineFilter != null) ? (PolygonLineFilterCallback)((polyALineIndex, polyBLineIndex) => { return (collisionParameters.PolygonLineFilter == null) || collisionParameters.PolygonLineFilter(polyBLineIndex, polyALineIndex); }) : null);
		}

		private static bool PolygonPolygonCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IPolygonalShape sA = shapeA as IPolygonalShape;
			IPolygonalShape sB = shapeB as IPolygonalShape;
			// Both polygons keep their order, so the filter is passed unchanged.
			return CollisionPrimitives.PolygonPolygonCollision(sA.GetPolyPoints(), sB.GetPolyPoints(), collisionParameters.InteriorOnly, collisionParameters.PolygonLineFilter);
		}

		private static bool PolygonRectangleCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IPolygonalShape sA = shapeA as IPolygonalShape;
			IRectangularShape sB = shapeB as IRectangularShape;
			// The polygon is already the first argument of PolygonRectangleCollision, so no index
			// swap is needed.
			return CollisionPrimitives.PolygonRectangleCollision(sA.GetPolyPoints(), sB.Vertex1, sB.Vertex2, collisionParameters.InteriorOnly, collisionParameters.PolygonLineFilter);
		}

		private static bool RectangleCircleCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IRectangularShape sA = shapeA as IRectangularShape;
			ICircularShape sB = shapeB as ICircularShape;
			// A rectangle shape is given by two corner vertices, Vertex1 and Vertex2; the circle
			// is moved first to fit the primitive.
			return CollisionPrimitives.CircleRectangleCollision(sB.Center, sB.Radius, sA.Vertex1, sA.Vertex2, collisionParameters.InteriorOnly);
		}

		private static bool RectangleEllipseCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IRectangularShape sA = shapeA as IRectangularShape;
			IEllipticalShape sB = shapeB as IEllipticalShape;
			return CollisionPrimitives.EllipseRectangleCollision(sB.Center, sB.RadiusA, sB.RadiusB, sA.Vertex1, sA.Vertex2, collisionParameters.InteriorOnly);
		}

		private static bool RectanglePolygonCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IRectangularShape sA = shapeA as IRectangularShape;
			IPolygonalShape sB = shapeB as IPolygonalShape;
			// The rectangle is shapeA but the polygon goes first to the primitive, so the filter's
			// index arguments are swapped as in PolygonCircleCollider.
			return CollisionPrimitives.PolygonRectangleCollision(sB.GetPolyPoints(), sA.Vertex1, sA.Vertex2, collisionParameters.InteriorOnly, (collisionParameters.PolygonLineFilter != null) ? (PolygonLineFilterCallback)((polyALineIndex, polyBLineIndex) => { return (collisionParameters.PolygonLineFilter == null) || collisionParameters.PolygonLineFilter(polyBLineIndex, polyALineIndex); }) : null);
		}

		private static bool RectangleRectangleCollider(IShape shapeA, IShape shapeB, CollisionParameters collisionParameters)
		{
			IRectangularShape sA = shapeA as IRectangularShape;
			IRectangularShape sB = shapeB as IRectangularShape;
			return CollisionPrimitives.RectangleRectangleCollision(sA.Vertex1, sA.Vertex2, sB.Vertex1, sB.Vertex2, collisionParameters.InteriorOnly);
		}

		#endregion





		#region Containment tests

		/// <summary>
		/// These four point testers fill the ContainmentTester slot of the Point rows and take no
		/// parameters.
		/// </summary>
		private static bool CirclePointContainmentTester(IShape shape, Vec2 point)
		{
			ICircularShape s = shape as ICircularShape;
			return ContainmentPrimitives.IsPointInCircle(s.Center, s.Radius, point);
		}

		private static bool EllipsePointContainmentTester(IShape shape, Vec2 point)
		{
			IEllipticalShape s = shape as IEllipticalShape;
			return ContainmentPrimitives.IsPointInEllipse(s.Center, s.RadiusA, s.RadiusB, point);
		}

		private static bool PolygonPointContainmentTester(IShape shape, Vec2 point)
		{
			IPolygonalShape s = shape as IPolygonalShape;
			// Uses GetPoints, unlike most polygon tests here, which use GetPolyPoints. It copies
			// the result into an array for the primitive.
			return ContainmentPrimitives.IsPointInPolygon(s.GetPoints().ToArray(), point);
		}

		private static bool RectanglePointContainmentTester(IShape shape, Vec2 point)
		{
			IRectangularShape s = shape as IRectangularShape;
			return ContainmentPrimitives.IsPointInRectangle(s.Vertex1, s.Vertex2, point);
		}

		/// <summary>
		/// Returns true only if the whole rectangle lies in the circle; collisionParameters is
		/// ignored.
		/// </summary>
		private static bool CircleRectContainmentTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			ICircularShape s = shape as ICircularShape;
			return ContainmentPrimitives.IsRectInCircle(s.Center, s.Radius, rect);
		}

		private static bool EllipseRectContainmentTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			IEllipticalShape s = shape as IEllipticalShape;
			return ContainmentPrimitives.IsRectInEllipse(s.Center, s.RadiusA, s.RadiusB, rect);
		}

		private static bool PolygonRectContainmentTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			IPolygonalShape s = shape as IPolygonalShape;
			// collisionParameters is null when reached through Contains or Intersects, and then no
			// line filter is applied.
			return ContainmentPrimitives.IsRectInPolygon(s.GetPoints().ToArray(), rect, (collisionParameters != null) ? collisionParameters.PolygonLineFilter : null);
		}

		private static bool RectangleRectContainmentTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			IRectangularShape s = shape as IRectangularShape;
			return ContainmentPrimitives.IsRectInRectangle(s.Vertex1, s.Vertex2, rect);
		}

		/// <summary>
		/// Turns the rectangle into its corners (X, Y) and (X + Width, Y + Height); for example, X
		/// 2, Y 3, width 4 and height 1 give (2, 3) and (6, 4). interiorOnly is always false, so
		/// boundary contact is tested with the primitive's non-interior mode.
		/// </summary>
		private static bool CircleRectIntersectionTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			ICircularShape s = shape as ICircularShape;
			return CollisionPrimitives.CircleRectangleCollision(s.Center, s.Radius, new Vec2(rect.X, rect.Y), new Vec2(rect.X + rect.Width, rect.Y + rect.Height), false);
		}

		private static bool EllipseRectIntersectionTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			IEllipticalShape s = shape as IEllipticalShape;
			return CollisionPrimitives.EllipseRectangleCollision(s.Center, s.RadiusA, s.RadiusB, new Vec2(rect.X, rect.Y), new Vec2(rect.X + rect.Width, rect.Y + rect.Height), false);
		}

		private static bool PolygonRectIntersectionTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			IPolygonalShape s = shape as IPolygonalShape;
			// Only the polygon intersection tester reads collisionParameters, and it guards
			// against null before taking the line filter.
			return CollisionPrimitives.PolygonRectangleCollision(s.GetPolyPoints(), new Vec2(rect.X, rect.Y), new Vec2(rect.X + rect.Width, rect.Y + rect.Height), false, (collisionParameters != null) ? collisionParameters.PolygonLineFilter : null);
		}

		private static bool RectangleRectIntersectionTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			IRectangularShape s = shape as IRectangularShape;
			return CollisionPrimitives.RectangleRectangleCollision(s.Vertex1, s.Vertex2, new Vec2(rect.X, rect.Y), new Vec2(rect.X + rect.Width, rect.Y + rect.Height), false);
		}

		/// <summary>
		/// Backs IntersectsBoundary for a circle; the rectangle is passed to the primitive
		/// unchanged, unlike the intersection testers, which split it into corners.
		/// </summary>
		private static bool CircleRectBoundaryIntersectionTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			ICircularShape s = shape as ICircularShape;
			return ContainmentPrimitives.IsRectInCircleBoundary(s.Center, s.Radius, rect);
		}

		private static bool EllipseRectBoundaryIntersectionTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			IEllipticalShape s = shape as IEllipticalShape;
			return ContainmentPrimitives.IsRectInEllipseBoundary(s.Center, s.RadiusA, s.RadiusB, rect);
		}

		private static bool PolygonRectBoundaryIntersectionTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			IPolygonalShape s = shape as IPolygonalShape;
			// Guards against null parameters, since the two-argument IntersectsBoundary overload
			// passes null.
			return ContainmentPrimitives.IsRectInPolygonBoundary(s.GetPolyPoints(), rect, (collisionParameters != null) ? collisionParameters.PolygonLineFilter : null);
		}

		private static bool RectangleRectBoundaryIntersectionTester(IShape shape, RectangleD rect, CollisionParameters collisionParameters)
		{
			IRectangularShape s = shape as IRectangularShape;
			return ContainmentPrimitives.IsRectInRectangleBoundary(s.Vertex1, s.Vertex2, rect);
		}

		#endregion





		#region Shape containment tests

		/// <summary>
		/// In every function of this region, shapeA is the container and shapeB the contained
		/// shape, matching Contains(shape, otherShape).
		/// </summary>
		private static bool CircleCircleContainment(IShape shapeA, IShape shapeB)
		{
			ICircularShape sA = shapeA as ICircularShape;
			ICircularShape sB = shapeB as ICircularShape;
			return ContainmentPrimitives.CircleContainsCircle(sA.Center, sA.Radius, sB.Center, sB.Radius);
		}

		private static bool CircleEllipseContainment(IShape shapeA, IShape shapeB)
		{
			ICircularShape sA = shapeA as ICircularShape;
			IEllipticalShape sB = shapeB as IEllipticalShape;
			return ContainmentPrimitives.CircleContainsEllipse(sA.Center, sA.Radius, sB.Center, sB.RadiusA, sB.RadiusB);
		}

		private static bool CirclePolygonContainment(IShape shapeA, IShape shapeB)
		{
			ICircularShape sA = shapeA as ICircularShape;
			IPolygonalShape sB = shapeB as IPolygonalShape;
			return ContainmentPrimitives.CircleContainsPolygon(sA.Center, sA.Radius, sB.GetPolyPoints());
		}

		private static bool CircleRectangleContainment(IShape shapeA, IShape shapeB)
		{
			ICircularShape sA = shapeA as ICircularShape;
			IRectangularShape sB = shapeB as IRectangularShape;
			return ContainmentPrimitives.CircleContainsRectangle(sA.Center, sA.Radius, sB.Vertex1, sB.Vertex2);
		}

		/// <summary>
		/// Uses its own primitive rather than swapping arguments with CircleEllipseContainment,
		/// because an ellipse containing a circle is a different question from the reverse.
		/// </summary>
		private static bool EllipseCircleContainment(IShape shapeA, IShape shapeB)
		{
			IEllipticalShape sA = shapeA as IEllipticalShape;
			ICircularShape sB = shapeB as ICircularShape;
			return ContainmentPrimitives.EllipseContainsCircle(sA.Center, sA.RadiusA, sA.RadiusB, sB.Center, sB.Radius);
		}

		private static bool EllipseEllipseContainment(IShape shapeA, IShape shapeB)
		{
			IEllipticalShape sA = shapeA as IEllipticalShape;
			IEllipticalShape sB = shapeB as IEllipticalShape;
			return ContainmentPrimitives.EllipseContainsEllipse(sA.Center, sA.RadiusA, sA.RadiusB, sB.Center, sB.RadiusA, sB.RadiusB);
		}

		private static bool EllipsePolygonContainment(IShape shapeA, IShape shapeB)
		{
			IEllipticalShape sA = shapeA as IEllipticalShape;
			IPolygonalShape sB = shapeB as IPolygonalShape;
			return ContainmentPrimitives.EllipseContainsPolygon(sA.Center, sA.RadiusA, sA.RadiusB, sB.GetPolyPoints());
		}

		private static bool EllipseRectangleContainment(IShape shapeA, IShape shapeB)
		{
			IEllipticalShape sA = shapeA as IEllipticalShape;
			IRectangularShape sB = shapeB as IRectangularShape;
			return ContainmentPrimitives.EllipseContainsRectangle(sA.Center, sA.RadiusA, sA.RadiusB, sB.Vertex1, sB.Vertex2);
		}

		/// <summary>
		/// Polygons are read through GetPolyPoints here, as in the colliders.
		/// </summary>
		private static bool PolygonCircleContainment(IShape shapeA, IShape shapeB)
		{
			IPolygonalShape sA = shapeA as IPolygonalShape;
			ICircularShape sB = shapeB as ICircularShape;
			return ContainmentPrimitives.PolygonContainsCircle(sA.GetPolyPoints(), sB.Center, sB.Radius);
		}

		private static bool PolygonEllipseContainment(IShape shapeA, IShape shapeB)
		{
			IPolygonalShape sA = shapeA as IPolygonalShape;
			IEllipticalShape sB = shapeB as IEllipticalShape;
			return ContainmentPrimitives.PolygonContainsEllipse(sA.GetPolyPoints(), sB.Center, sB.RadiusA, sB.RadiusB);
		}

		private static bool PolygonPolygonContainment(IShape shapeA, IShape shapeB)
		{
			IPolygonalShape sA = shapeA as IPolygonalShape;
			IPolygonalShape sB = shapeB as IPolygonalShape;
			return ContainmentPrimitives.PolygonContainsPolygon(sA.GetPolyPoints(), sB.GetPolyPoints());
		}

		private static bool PolygonRectangleContainment(IShape shapeA, IShape shapeB)
		{
			IPolygonalShape sA = shapeA as IPolygonalShape;
			IRectangularShape sB = shapeB as IRectangularShape;
			return ContainmentPrimitives.PolygonContainsRectangle(sA.GetPolyPoints(), sB.Vertex1, sB.Vertex2);
		}

		private static bool RectangleCircleContainment(IShape shapeA, IShape shapeB)
		{
			IRectangularShape sA = shapeA as IRectangularShape;
			ICircularShape sB = shapeB as ICircularShape;
			return ContainmentPrimitives.RectangleContainsCircle(sA.Vertex1, sA.Vertex2, sB.Center, sB.Radius);
		}

		private static bool RectangleEllipseContainment(IShape shapeA, IShape shapeB)
		{
			IRectangularShape sA = shapeA as IRectangularShape;
			IEllipticalShape sB = shapeB as IEllipticalShape;
			return ContainmentPrimitives.RectangleContainsEllipse(sA.Vertex1, sA.Vertex2, sB.Center, sB.RadiusA, sB.RadiusB);
		}

		private static bool RectanglePolygonContainment(IShape shapeA, IShape shapeB)
		{
			IRectangularShape sA = shapeA as IRectangularShape;
			IPolygonalShape sB = shapeB as IPolygonalShape;
			return ContainmentPrimitives.RectangleContainsPolygon(sA.Vertex1, sA.Vertex2, sB.GetPolyPoints());
		}

		private static bool RectangleRectangleContainment(IShape shapeA, IShape shapeB)
		{
			IRectangularShape sA = shapeA as IRectangularShape;
			IRectangularShape sB = shapeB as IRectangularShape;
			return ContainmentPrimitives.RectangleContainsRectangle(sA.Vertex1, sA.Vertex2, sB.Vertex1, sB.Vertex2);
		}

		#endregion





		#region Line containment tests

		/// <summary>
		/// These line testers use direct casts instead of as, so a mismatched shape fails at the
		/// cast with InvalidCastException. shapeB is the line whose Start and End are tested
		/// against shapeA.
		/// </summary>
		private static bool CircleLineContainmentTester(IShape shapeA, IShape shapeB)
		{
			ICircularShape s = (ICircularShape)shapeA;
			ILineShape l = (ILineShape)shapeB;
			return ContainmentPrimitives.IsLineInCircle(s.Center, s.Radius, l.Start, l.End);
		}

		private static bool EllipseLineContainmentTester(IShape shapeA, IShape shapeB)
		{
			IEllipticalShape s = (IEllipticalShape)shapeA;
			ILineShape l = (ILineShape)shapeB;
			return ContainmentPrimitives.IsLineInEllipse(s.Center, s.RadiusA, s.RadiusB, l.Start, l.End);
		}

		private static bool PolygonLineContainmentTester(IShape shapeA, IShape shapeB)
		{
			IPolygonalShape s = (IPolygonalShape)shapeA;
			ILineShape l = (ILineShape)shapeB;
			return ContainmentPrimitives.IsLineInPolygon(s.GetPolyPoints(), l.Start, l.End);
		}

		private static bool RectangleLineContainmentTester(IShape shapeA, IShape shapeB)
		{
			IRectangularShape s = (IRectangularShape)shapeA;
			ILineShape l = (ILineShape)shapeB;
			return ContainmentPrimitives.IsLineInRectangle(s.Vertex1, s.Vertex2, l.Start, l.End);
		}

		#endregion
	}
}
