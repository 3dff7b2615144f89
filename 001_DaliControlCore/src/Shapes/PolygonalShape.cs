/*
 * Models a closed polygon as an ordered list of vertices, with an implied edge from the last
 * vertex back to the first. Vertices are appended with AddVertex and moved with SetVertex. Both
 * clear the cached area and raise OnVertexChanged. The self-intersection test builds the edge list
 * and compares every pair of non-adjacent edges, and it can leave one edge out, for example while
 * that edge is being edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeometryLib;

namespace DaliControl.Core.Shapes {
	internal class PolygonalShape : BaseShape, IPolygonalShape {
		private List<Vec2> vertices;
		/// <summary>
		/// Holds the result of Area until the next SetVertex or AddVertex call resets it to null.
		/// </summary>
		private double? cachedArea = null;

		public PolygonalShape() : base(ShapeType.Polygon) {
			vertices = new List<Vec2>();
		}

		private PolygonalShape(PolygonalShape other) : base(ShapeType.Polygon) {
			// The clone gets its own list, so editing it does not change the original. The cached
			// area is not copied and is recomputed when first read.
			vertices = new List<Vec2>(other.vertices);
		}

		#region implemented abstract members of BaseShape

		public override ShapeVertex[] GetVertices() {
			var tmp = new ShapeVertex[vertices.Count];
			for(int i = 0; i < vertices.Count; i++) {
				tmp[i] = new ShapeVertex(this, i, ShapeVertexMovementConstraint.None);
			}
			return tmp;
		}

		public override object Clone() {
			return new PolygonalShape(this);
		}

		public override Vec2[] GetPolyPoints() {
			return vertices.ToArray();
		}

		public override bool IsSelfIntersecting() {
			return IsSelfIntersecting(-1);
		}

		public bool IsSelfIntersecting(int ignoredLineIndex) {
			// With three or fewer vertices, every pair of edges shares an endpoint, so there are
			// no non-adjacent pairs to test.
			if(vertices.Count < 4)
				return false;

			var lines = new List<Vec2[]>();
			for(int i = 0; i < vertices.Count; i++) {
				// Edge i runs from vertex i to vertex i+1, and the last edge wraps around to
				// vertex 0.
				lines.Add(new[] { vertices[i], vertices[(i + 1) % vertices.Count] });
			}

			// If the last vertex equals the first, the closing edge has zero length and is
			// dropped.
			if(lines[lines.Count - 1][0] == lines[lines.Count - 1][1])
				lines.RemoveAt(lines.Count - 1);

			for(int i = 0; i < lines.Count; i++) {
				// j runs from i+2 to i+count-2, which skips edge i and its two neighbours because
				// they share endpoints with it. For example, with 5 edges and i 0, only edges 2
				// and 3 are tested.
				for(int j = i + 2; j <= i + lines.Count - 2; j++) {
					int index = j % lines.Count;
					// Passing -1 excludes no edge. Any other index excludes that edge from both
					// sides of each pair.
					if(i != ignoredLineIndex &&
						index != ignoredLineIndex &&
							CollisionPrimitives.LineSegmentsIntersect(lines[i][0], lines[i][1], lines[index][0], lines[index][1], false)) {
						return true;
					}
				}
			}

			return false;
		}

		public override string ToString() {
			var sb = new System.Text.StringBuilder();
			sb.AppendFormat("PolygonalShape ");
			foreach(var vertex in vertices) {
				sb.AppendFormat("{0}", vertex);
			}
			return sb.ToString();
		}

		#endregion

		#region implemented abstract members of BaseShape

		internal override Vec2 GetVertex(int index) {
			if(index >= vertices.Count) {
				throw new IndexOutOfRangeException();
			}
			return vertices[index];
		}

		internal override void SetVertex(int index, Vec2 position) {
			if(index >= vertices.Count) {
				throw new IndexOutOfRangeException();
			}
			vertices[index] = position;
			cachedArea = null;
			OnVertexChanged(index);
		}

		protected override bool EqualsCore(IShape other) {
			var otherPoly = other as PolygonalShape;
			if(otherPoly == null) return false;
			if(this.vertices.Count != otherPoly.vertices.Count()) {
				return false;
			}
			for(int i = 0; i < vertices.Count; i++) {
				if(!vertices[i].Equals(otherPoly.vertices[i])) {
					return false;
				}
			}
			return true;
		}

		public override RectangleD Bounds {
			get {
				Vec2 min = new Vec2(double.MaxValue, double.MaxValue);
				Vec2 max = new Vec2(double.MinValue, double.MinValue);

				foreach(var item in vertices) {
					min.X = Math.Min(min.X, item.X);
					min.Y = Math.Min(min.Y, item.Y);
					max.X = Math.Max(max.X, item.X);
					max.Y = Math.Max(max.Y, item.Y);
				}
				return new RectangleD(min.X, min.Y, max.X - min.X, max.Y - min.Y);
			}
		}

		public override double Area {
			get {
				if(cachedArea == null) {
					double tmp = 0.0;
					for(int i = 0; i < vertices.Count; i++) {
						// This is the shoelace sum, and halving it gives the signed area, whose
						// sign depends on the winding order. For example, the square
						// (0,0),(1,0),(1,1),(0,1) sums to 2 and gives an area of 1.
						tmp += vertices[i].X * vertices[(i + 1) % vertices.Count].Y
							- vertices[((i + 1) % vertices.Count)].X * vertices[i].Y;
					}
					tmp *= 0.5;
					cachedArea = tmp;
				}
				return cachedArea.Value;
			}
		}

		#endregion

		#region IPolygonalShapeRo Members

		public IEnumerable<Vec2> GetPoints() {
			// This returns the live list, so callers see later edits.
			return vertices;
		}

		#endregion

		public int AddVertex(Vec2 position) {
			vertices.Add(position);
			cachedArea = null;
			OnVertexChanged(-1);
			// The index returned is the new vertex's position in the list and can be passed to
			// SetVertex.
			return vertices.Count - 1;
		}
	}
}
