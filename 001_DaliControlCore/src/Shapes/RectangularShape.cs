/*
 * Models an axis-aligned rectangle stored as four corners in a fixed order. Moving one corner
 * through SetVertex also moves the matching coordinate of its two neighbours, so the shape stays a
 * rectangle. Vertex1 and Vertex2 are the diagonal corners 0 and 2, and Bounds and Area are derived
 * from those two alone. Each instance, including each clone, takes a distinct number from a shared
 * static counter.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using GeometryLib;
using Log;

namespace DaliControl.Core.Shapes {
	public class RectangularShape : BaseShape, IRectangularShape {
		private Vec2[] vertices;
		/// <summary>
		/// This is taken from nextDebugId on construction, so a clone gets a new number rather than
		/// the original's.
		/// </summary>
		private int debugId;
		private static int nextDebugId = 0;

		public RectangularShape() : base(ShapeType.Rectangle) {
			// All four corners start at the origin, giving zero area until they are moved.
			vertices = new[] { Vec2.Zero, Vec2.Zero, Vec2.Zero, Vec2.Zero };
			debugId = nextDebugId++;
		}

		private RectangularShape(RectangularShape other) : base(ShapeType.Rectangle) {
			vertices = new Vec2[other.vertices.Length];
			Array.Copy(other.vertices, vertices, vertices.Length);
			debugId = nextDebugId++;
		}

		#region implemented abstract members of BaseShape

		public override ShapeVertex[] GetVertices() {
			var tmp = new ShapeVertex[vertices.Length];
			for(int i = 0; i < vertices.Length; i++) {
				tmp[i] = new ShapeVertex(this, i, ShapeVertexMovementConstraint.None);
			}
			return tmp;
		}

		public override object Clone() {
			return new RectangularShape(this);
		}

		public override Vec2[] GetPolyPoints() {
			return vertices.ToArray();
		}

		public override bool IsSelfIntersecting() {
			return false;
		}

		public override string ToString() {
			return string.Format("RectangularShape Vertex1({0}) Vertex2({1})", Vertex1, Vertex2);
		}

		#endregion

		#region implemented abstract members of BaseShape

		internal override Vec2 GetVertex(int index) {
			if(index >= vertices.Length) {
				throw new IndexOutOfRangeException();
			}
			return vertices[index];
		}

		internal override void SetVertex(int index, Vec2 position) {
			if(index >= vertices.Length) {
				throw new IndexOutOfRangeException();
			}
			vertices[index] = position;
			// For example, in the rectangle (0,0)-(10,5), moving corner 0 to (2,3) sets corner 3's
			// X to 2 and corner 1's Y to 3, while corner 2 stays at (10,5).
			switch(index) {
				case 0: // top-left
					vertices[3].X = vertices[0].X;
					vertices[1].Y = vertices[0].Y;
					break;
				case 1: // top-right
					vertices[2].X = vertices[1].X;
					vertices[0].Y = vertices[1].Y;
					break;
				case 2: // bottom-right
					vertices[1].X = vertices[2].X;
					vertices[3].Y = vertices[2].Y;
					break;
				case 3: // bottom-left
					vertices[0].X = vertices[3].X;
					vertices[2].Y = vertices[3].Y;
					break;
			}
			// Index -1 is passed because up to three corners change in one call.
			OnVertexChanged(-1);
		}

		protected override bool EqualsCore(IShape other) {
			var otherPoly = other as RectangularShape;
			if(otherPoly == null) return false;
			if(this.vertices.Length != otherPoly.vertices.Length) {
				return false;
			}
			for(int i = 0; i < vertices.Length; i++) {
				if(!vertices[i].Equals(otherPoly.vertices[i])) {
					return false;
				}
			}
			return true;
		}

		public override RectangleD Bounds {
			get {
				Vec2 min
					= new Vec2(Math.Min(vertices[0].X, vertices[2].X), Math.Min(vertices[0].Y, vertices[2].Y));
				Vec2 max
					= new Vec2(Math.Max(vertices[0].X, vertices[2].X), Math.Max(vertices[0].Y, vertices[2].Y));
				return new RectangleD(min.X, min.Y, max.X - min.X, max.Y - min.Y);
			}
		}

		public override double Area {
			get {
				var diff = vertices[0] - vertices[2];
				var diffX = Math.Abs(diff.X);
				var diffY = Math.Abs(diff.Y);
				// For example, corners (0,0) and (10,5) give an area of 50.
				return diffX * diffY;
			}
		}

		#endregion

		#region IRectangularShape members

		public Vec2 Vertex1 {
			get {
				return vertices[0];
			}
			set {
				// This check means no event is raised when the corner does not move.
				if(vertices[0] != value) {
					SetVertex(0, value);
				}
			}
		}

		public Vec2 Vertex2 {
			get {
				return vertices[2];
			}
			set {
				if(vertices[2] != value) {
					SetVertex(2, value);
				}
			}
		}

		#endregion
	}
}
