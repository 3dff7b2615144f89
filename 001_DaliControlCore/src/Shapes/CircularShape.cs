/*
 * Models a circle as a center and a radius, 100 by default, with two editable handles. The handle
 * at vertex 0 is the center and moves freely. The handle at vertex 1 sits at the center plus the
 * radius on the x axis and moves only horizontally. Moving either handle or setting Center or
 * Radius updates the stored values and raises VertexChanged. Equality compares the center exactly
 * and the radius within a small tolerance.
 */
using System;
using System.Text;
using GeometryLib;

namespace DaliControl.Core.Shapes {
	class CircularShape : BaseShape, ICircularShape {
		public CircularShape()
			: base(ShapeType.Circle) {
			this.center = Vec2.Zero;
			this.radius = 100;
		}

		/// <summary>
		/// Copies only the center and radius. The clone starts with no VertexChanged subscribers.
		/// </summary>
		private CircularShape(CircularShape other)
			: base(ShapeType.Circle) {
			this.center = other.center;
			this.radius = other.radius;
		}

		public override ShapeVertex[] GetVertices() {
			return new ShapeVertex[] {
				new ShapeVertex(this, 0, ShapeVertexMovementConstraint.None, true),
				new ShapeVertex(this, 1, ShapeVertexMovementConstraint.HorizontalOnly),
			};
		}

		public override object Clone() {
			return new CircularShape(this);
		}

		public override bool IsSelfIntersecting() {
			return false; // can never self intersect
		}

		public override string ToString() {
			var sb = new StringBuilder();
			sb.AppendFormat("CircularShape Center({0}) Radius({1})", this.Center, this.Radius);
			return sb.ToString();
		}

		#region BaseShape Members

		/// <summary>
		/// Vertex 1 is derived, not stored. With center (10,20) and radius 5, it is (15,20).
		/// </summary>
		internal override Vec2 GetVertex(int index) {
			switch (index) {
				case 0:
					return this.center;
				case 1:
					return this.center + new Vec2(radius, 0);
				default:
					throw new IndexOutOfRangeException();
			}
		}

		/// <summary>
		/// Indexes other than 0 and 1 throw in both accessors.
		/// </summary>
		internal override void SetVertex(int index, Vec2 position) {
			switch (index) {
				case 0:
					this.center = position;
					this.OnVertexChanged(-1);
					break;
				case 1:
					// Only the x offset counts, and its sign is dropped. With center (10,0),
					// moving the handle to (-40,5) gives radius 50.
					this.radius = Math.Abs((position - this.center).X);
					this.OnVertexChanged(1);
					break;
				default:
					throw new IndexOutOfRangeException();
			}
		}

		#endregion

		protected override bool EqualsCore(IShape other) {
			var otherCircularShape = other as CircularShape;
			if (otherCircularShape == null)
				return false;
			// The radius tolerance absorbs rounding from handle edits, while the center must match
			// exactly.
			return this.center.Equals(otherCircularShape.center) && Math.Abs(this.radius - otherCircularShape.radius) < 1e-10;
		}

		#region IBounded Members

		public override RectangleD Bounds {
			get {
				// The bounds form a square of side twice the radius, centered on the center.
				return new RectangleD(this.center.X - this.radius, this.center.Y - this.radius, 2 * this.radius, 2 * this.radius);
			}
		}

		#endregion

		#region IShape Members

		public override double Area {
			get { return this.radius * this.radius * Math.PI; }
		}
		#endregion

		#region ICircularShape Members

		/// <summary>
		/// Both setters raise VertexChanged with -1, as the center handle does, and only when the
		/// value really changes.
		/// </summary>
		public Vec2 Center {
			get { return this.center; }
			set {
				if (this.center != value) {
					this.center = value;
					this.OnVertexChanged(-1);
				}
			}
		}

		public double Radius {
			get { return this.radius; }
			set {
				if (this.radius != value) {
					this.radius = value;
					this.OnVertexChanged(-1);
				}
			}
		}

		#endregion

		private Vec2 center;
		private double radius;
	}

}
