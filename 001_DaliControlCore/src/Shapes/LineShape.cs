/*
 * Models a straight segment stored as a start point and an end point, both exposed as vertices
 * that can be dragged freely. Bounds are normalised so that width and height are never negative,
 * whatever the direction of the segment. Area is always zero. Every edit raises OnVertexChanged
 * with the index of the moved end.
 */
using System;
using GeometryLib;

namespace DaliControl.Core.Shapes {
	internal class LineShape : BaseShape, ILineShape {
		private Vec2 start;
		private Vec2 end;

		/// <summary>
		/// Start and end keep the default Vec2 value until they are set.
		/// </summary>
		public LineShape() : base(ShapeType.Line) {
		}

		public LineShape(LineShape other) : base(ShapeType.Line) {
			start = other.start;
			end = other.end;
		}

		#region implemented abstract members of BaseShape

		public override ShapeVertex[] GetVertices() {
			return new[] {
				new ShapeVertex(this, 0, ShapeVertexMovementConstraint.None),
				new ShapeVertex(this, 1, ShapeVertexMovementConstraint.None)
			};
		}

		public override object Clone() {
			return new LineShape(this);
		}

		public override bool IsSelfIntersecting() {
			return false;
		}

		public override string ToString() {
			return string.Format("LineShape Start({0}) End({1})", Start, End);
		}

		#endregion

		#region implemented abstract members of BaseShape

		internal override Vec2 GetVertex(int index) {
			switch(index) {
				case 0:
					return start;
				case 1:
					return end;
				default:
					throw new IndexOutOfRangeException();
			}
		}

		internal override void SetVertex(int index, Vec2 position) {
			switch(index) {
				case 0:
					start = position;
					break;
				case 1:
					end = position;
					break;
				default:
					throw new IndexOutOfRangeException();
			}
			// SetVertex raises the event even when the position did not change, whereas the Start
			// and End setters raise it only on a real change.
			OnVertexChanged(index);
		}

		protected override bool EqualsCore(IShape other) {
			var otherLine = other as LineShape;
			if(otherLine == null) return false;
			return start.Equals(otherLine.Start) && end.Equals(otherLine.End);
		}

		public override RectangleD Bounds {
			get {
				// These locals shadow the fields and hold the minimum and maximum corners. For
				// example, start (5,2) and end (1,8) give x 1, y 2, width 4 and height 6.
				var start
					= new Vec2(Math.Min(this.start.X, this.end.X), Math.Min(this.start.Y, this.end.Y));
				var end = new Vec2(Math.Max(this.start.X, this.end.X), Math.Max(this.start.Y, this.end.Y));
				return new RectangleD(start.X, start.Y, end.X - start.X, end.Y - start.Y);
			}
		}

		public override double Area {
			get {
				return 0;
			}
		}

		#endregion

		#region ILineShape Members

		public Vec2 Start {
			get {
				return start;
			}
			set {
				if(start != value) {
					start = value;
					OnVertexChanged(0);
				}
			}
		}

		public Vec2 End {
			get {
				return end;
			}
			set {
				if(end != value) {
					end = value;
					OnVertexChanged(1);
				}
			}
		}

		#endregion
	}
}
