/*
 * Models an axis-aligned ellipse as a center and two radii, and exposes them as three editable
 * vertices: the center, a handle on the horizontal axis and a handle on the vertical axis. When a
 * handle is dragged through SetVertex, its position is turned back into a radius, so radii edited
 * through handles are never negative. The Center, RadiusA and RadiusB setters assign their values
 * directly. Every change raises OnVertexChanged, and Bounds and Area are computed fresh from the
 * current fields on each read.
 */
using System;
using System.Xml.Linq;
using GeometryLib;
using Log;

namespace DaliControl.Core.Shapes {
	internal class EllipticalShape : BaseShape, IEllipticalShape {
		private Vec2 center;
		private double radiusA;
		private double radiusB;

		public EllipticalShape() : base(ShapeType.Ellipse) {
			center = Vec2.Zero;
			radiusA = 100;
			radiusB = 50;
		}

		private EllipticalShape(EllipticalShape other) : base(ShapeType.Ellipse) {
			center = other.center;
			radiusA = other.radiusA;
			radiusB = other.radiusB;
		}

		#region implemented abstract members of BaseShape
		/// <summary>
		/// Vertex 0 is the center and is flagged invisible. Vertex 1 may only move horizontally and
		/// vertex 2 only vertically, which matches SetVertex reading only the X or only the Y
		/// offset.
		/// </summary>
		public override ShapeVertex[] GetVertices() {
			return new[] {
				new ShapeVertex(this, 0, ShapeVertexMovementConstraint.None, true),
				new ShapeVertex(this, 1, ShapeVertexMovementConstraint.HorizontalOnly),
				new ShapeVertex(this, 2, ShapeVertexMovementConstraint.VerticalOnly),
			};
		}

		public override object Clone() {
			return new EllipticalShape(this);
		}

		public override bool IsSelfIntersecting() {
			return false;
		}

		public override string ToString() {
			return string.Format("EllipticalShape Center({0}) RadiusA({1}) RadiusB({2})", Center, RadiusA, RadiusB);
		}

		#endregion

		#region implemented abstract members of BaseShape

		internal override Vec2 GetVertex(int index) {
			switch (index) {
				case 0:
					return center;
				case 1:
					// For example, with center (10,20) and radiusA 100, this handle sits at
					// (110,20).
					return center + new Vec2(radiusA, 0);
				case 2:
					return center + new Vec2(0, radiusB);
				default:
					throw new IndexOutOfRangeException();
			}
		}

		internal override void SetVertex(int index, Vec2 position) {
			switch (index) {
				case 0:
					center = position;
					// Index -1 is passed because moving the center also moves both radius handles.
					OnVertexChanged(-1);
					break;
				case 1:
					// Only the X offset counts, and its absolute value is taken. With center X 10,
					// dragging the handle to X -30 gives radiusA 40.
					radiusA = Math.Abs((position - center).X);
					OnVertexChanged(1);
					break;
				case 2:
					radiusB = Math.Abs((position - center).Y);
					OnVertexChanged(2);
					break;
				default:
					throw new IndexOutOfRangeException();
			}
		}

		protected override bool EqualsCore(IShape other) {
			var otherEllipse = other as EllipticalShape;
			if(otherEllipse == null) return false;
			// Centers are compared with Vec2.Equals, while radii only need to agree within 1e-10.
			return center.Equals(otherEllipse.center) &&
				Math.Abs(radiusA - otherEllipse.radiusA) < 1e-10 &&
				Math.Abs(radiusB - otherEllipse.radiusB) < 1e-10;
		}

		public override RectangleD Bounds {
			get {
				return new RectangleD(center.X - radiusA, center.Y - radiusB, 2 * radiusA, 2 * radiusB);
			}
		}

		public override double Area {
			get {
				// This is pi times a times b. The default radii 100 and 50 give about 15708.
				return radiusA * radiusB * Math.PI;
			}
		}

		#endregion

		#region IEllipticalShapeRo Members

		public Vec2 Center {
			get {
				return center;
			}
			set {
				if(center != value) {
					center = value;
					OnVertexChanged(-1);
				}
			}
		}

		public double RadiusA {
			get {
				return radiusA;
			}
			set {
				if(radiusA != value) {
					radiusA = value;
					OnVertexChanged(-1);
				}
			}
		}

		public double RadiusB {
			get {
				return radiusB;
			}
			set {
				if(radiusB != value) {
					radiusB = value;
					OnVertexChanged(-1);
				}
			}
		}

		#endregion
	}
}
