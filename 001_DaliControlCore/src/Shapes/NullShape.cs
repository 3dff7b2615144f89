/*
 * Represents "no shape". It has no vertices, any vertex access throws, its bounds are
 * RectangleD.Empty and its area is zero. Any two NullShape instances compare equal.
 */
using System;
using GeometryLib;

namespace DaliControl.Core.Shapes {
	internal class NullShape : BaseShape, INullShape {
		public NullShape() : base(ShapeType.Null) {
		}

		public NullShape(NullShape other) : base(ShapeType.Null) {
		}

		#region implemented abstract members of BaseShape

		public override ShapeVertex[] GetVertices() {
			// This returns null rather than an empty array, so callers that enumerate vertices
			// must test for null first.
			return null;
		}

		public override object Clone() {
			return new NullShape(this);
		}

		public override bool IsSelfIntersecting() {
			return false;
		}

		public override string ToString() {
			return "NullShape";
		}

		#endregion

		#region implemented abstract members of BaseShape

		internal override Vec2 GetVertex(int index) {
			throw new IndexOutOfRangeException();
		}

		internal override void SetVertex(int index, Vec2 position) {
			throw new IndexOutOfRangeException();
		}

		protected override bool EqualsCore(IShape other) {
			var otherTmp = other as NullShape;
			if(otherTmp == null) return false;
			// A NullShape carries no data, so the type check alone decides equality.
			return true;
		}

		public override RectangleD Bounds {
			get {
				return RectangleD.Empty;
			}
		}

		public override double Area {
			get {
				return 0;
			}
		}

		#endregion
	}
}
