/*
 * Carries the shape and the vertex index for a vertex-changed notification. The shapes in this
 * code pass -1 as the index when a change affects more than one vertex.
 */
using System;
using GeometryLib;

namespace DaliControl.Core.Shapes {
	/// <summary>
	/// Event arguments demanded by an event of an IShape.
	/// </summary>
	public class VertexChangedEventArgs : EventArgs {
		private IShape shape;
		private int index;

		public VertexChangedEventArgs(IShape shape, int index) {
			this.shape = shape;
			this.index = index;
		}

		public IShape Shape {
			get {
				return shape;
			}
		}

		public int Index {
			get {
				return index;
			}
		}
	}
}
