/*
 * Base for editable shapes. It stores the shape's type, routes equality through an exact
 * runtime-type check before each subclass's EqualsCore, and raises VertexChanged when a subclass
 * reports an edit. Subclasses supply vertex access, area, bounds, self-intersection and cloning.
 */
using System;
using GeometryLib;

namespace DaliControl.Core.Shapes {
	public abstract class BaseShape : IShape {
		public BaseShape(ShapeType shapeType) {
			this.shapeType = shapeType;
		}

		public override bool Equals(object obj) {
			if (!(obj is IShape))
				return false;
			return this.Equals((IShape)obj);
		}

		/// <summary>
		/// Uses only the runtime type, which equal shapes always share, rather than any of the values compared in EqualsCore.
		/// </summary>
		public override int GetHashCode() {
			return this.GetType().GetHashCode();
		}

		public event EventHandler<VertexChangedEventArgs> VertexChanged;

		protected virtual void OnVertexChanged(int index) {
			if (this.VertexChanged != null) {
				this.VertexChanged(this, new VertexChangedEventArgs(this, index));
			}
		}

		public ShapeType ShapeType {
			get {
				return this.shapeType;
			}
		}

		/// <summary>
		/// Subclasses that have no polygon form keep this default, which throws.
		/// </summary>
		public virtual Vec2[] GetPolyPoints() {
			throw new InvalidOperationException();
		}

		internal abstract Vec2 GetVertex(int index);
		internal abstract void SetVertex(int index, Vec2 position);
		public abstract ShapeVertex[] GetVertices();

		#region IShape Members
		/// <summary>
		/// Shapes of different runtime classes are never equal, even when they share a base class.
		/// Only matching types reach EqualsCore.
		/// </summary>
		public bool Equals(IShape other) {
			if (other == null)
				return false;
			if (other.GetType() != this.GetType())
				return false;
			return this.EqualsCore(other);
		}

		protected abstract bool EqualsCore(IShape other);

		public abstract double Area { get; }
		public abstract bool IsSelfIntersecting();
		#endregion

		#region IBounded Members

		public abstract RectangleD Bounds { get; }

		#endregion

		#region ICloneable Members

		public abstract object Clone();

		#endregion

		private ShapeType shapeType;

	}

}
