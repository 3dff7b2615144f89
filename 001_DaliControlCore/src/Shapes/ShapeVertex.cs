/*
 * Acts as a handle to one vertex of a shape, identified by its index. It stores no coordinates of
 * its own: reading or writing Position calls the owning shape's GetVertex or SetVertex. The handle
 * therefore always shows the shape's current geometry, and writing through it raises that shape's
 * events.
 */
using System;
using GeometryLib;

namespace DaliControl.Core.Shapes {
	#region interfaces

	public class ShapeVertex {
		private BaseShape shape;
		private int index;
		private ShapeVertexMovementConstraint movementConstraint;
		private bool invisible;

		/// <summary>
		/// Vertices made with this overload are visible.
		/// </summary>
		internal ShapeVertex(BaseShape shape, int index, ShapeVertexMovementConstraint movementConstraint)
			: this(shape, index, movementConstraint, false) {
		}

		internal ShapeVertex(BaseShape shape, int index,
			ShapeVertexMovementConstraint movementConstraint, bool invisible)
		{
			this.shape = shape;
			this.index = index;
			this.movementConstraint = movementConstraint;
			this.invisible = invisible;
		}

		/// <summary>
		/// Readonly access to the shape the vertex belongs to.
		/// </summary>
		public IShape Shape {
			get {
				return shape;
			}
		}

		/// <summary>
		/// Index of vertex within the shape. Furthermore, attributes valueRefs
		/// corresponding to the vertex are identified by the same index.
		/// </summary>
		public int Index {
			get {
				return index;
			}
		}

		/// <summary>
		/// The value is read from the shape on every access. The setter goes through SetVertex,
		/// which may also move other vertices (as in a rectangle) and raises the shape's
		/// vertex-changed event.
		/// </summary>
		public Vec2 Position {
			get {
				return shape.GetVertex(index);
			}
			set {
				shape.SetVertex(index, value);
			}
		}

		/// <summary>
		/// Specifies in which ways the Position value might be altered.
		/// </summary>
		public ShapeVertexMovementConstraint MovementConstraint {
			get {
				return movementConstraint;
			}
		}

		/// <summary>
		/// Flags vertex as visible in UI / hidden by UI.
		/// </summary>
		public bool Invisible {
			get {
				return invisible;
			}
		}

		public override string ToString() {
			return string.Format("ShapeVertex {0} Invisible({1})",
					Position, Invisible);
		}
	}
	#endregion
}
