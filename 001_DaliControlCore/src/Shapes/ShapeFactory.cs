/*
 * Maps a ShapeType value to a new, default-constructed shape of the matching class. Every
 * supported type has one case.
 */
using System;

namespace DaliControl.Core.Shapes {
	public static class ShapeFactory {
		public static IShape CreateNewShape(ShapeType shapeType) {
			switch(shapeType) {
				case ShapeType.Point:
					return new PointShape();
				case ShapeType.Rectangle:
					return new RectangularShape();
				case ShapeType.Polygon:
					return new PolygonalShape();
				case ShapeType.Circle:
					return new CircularShape();
				case ShapeType.Ellipse:
					return new EllipticalShape();
				case ShapeType.Line:
					return new LineShape();
				case ShapeType.Null:
					return new NullShape();
				default:
					// Any value without a case here throws ArgumentException, which names the
					// shapeType parameter.
					throw new ArgumentException("Invalid shapeType", "shapeType");
			}
		}
	}
}
