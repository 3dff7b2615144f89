/*
 * Models a single location with one unconstrained vertex at index 0. It reports a zero-size
 * bounding rectangle and zero area. The Position setter raises the vertex-changed event only when
 * the value actually changes, while SetVertex always raises it. Equality compares positions
 * exactly with Vec2.Equals.
 */
using System;
using GeometryLib;

namespace DaliControl.Core.Shapes {
	public class PointShape : BaseShape, IPointShape {
		private Vec2 position;

		public PointShape() : base(ShapeType.Point) {
			position = Vec2.Zero;
		}

		public PointShape(Vec2 position) : base(ShapeType.Point) {
			this.position = position;
		}

		/// <summary>
		/// The clone copies only the position. Event subscribers and other base state come from the
		/// fresh base constructor.
		/// </summary>
		private PointShape(PointShape other) : base(ShapeType.Point) {
			position = other.position;
		}

		#region implemented abstract members of BaseShape

		public override ShapeVertex[] GetVertices() {
			return new[] { new ShapeVertex(this, 0, ShapeVertexMovementConstraint.None) };
		}

		public override object Clone() {
			return new PointShape(this);
		}

		public override bool IsSelfIntersecting() {
			return false;
		}

		public override string ToString() {
			return string.Format("PointShape Position({0})", Position);
		}
		#endregion

		#region implemented abstract members of BaseShape

		internal override Vec2 GetVertex(int index) {
			if(index > 0) {
				throw new IndexOutOfRangeException();
			}
			return position;
		}

		internal override void SetVertex(int index, Vec2 position) {
			if(index > 0) {
				throw new IndexOutOfRangeException();
			}
			this.position = position;
			// The event is raised even if the new position equals the old one.
			OnVertexChanged(0);
		}

		protected override bool EqualsCore(IShape other) {
			var otherPoint = other as PointShape;
			if(otherPoint == null) return false;
			return position.Equals(otherPoint.position);
		}

		public override RectangleD Bounds {
			get {
				// The rectangle has zero width and zero height and sits at the point itself.
				return new RectangleD(position.X, position.Y, 0, 0);
			}
		}

		public override double Area {
			get {
				return 0;
			}
		}

		#endregion

		#region IPointShapeRo Members

		public Vec2 Position {
			get {
				return position;
			}
			set {
				if(position != value) {
					position = value;
					OnVertexChanged(0);
				}
			}
		}

		#endregion
	}
}
