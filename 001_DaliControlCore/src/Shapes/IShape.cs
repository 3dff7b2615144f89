/*
 * Base of all plan shapes. A shape has bounds, can be cloned and compared, and reports its type,
 * area, vertices and polygon points. It raises an event when a vertex changes and can test itself
 * for self-intersection.
 */
using System;
using GeometryLib;

namespace DaliControl.Core.Shapes 
{
	public interface IShape : IBounded, ICloneable, IEquatable<IShape>
	{
		ShapeType ShapeType { get;  }

		double Area { get; }

    ShapeVertex[] GetVertices();

    event EventHandler<VertexChangedEventArgs> VertexChanged;

    Vec2[] GetPolyPoints();

    bool IsSelfIntersecting();
	}

  /// <summary>
  /// Null stands for the absence of a shape.
  /// </summary>
  public enum ShapeType
  {
    Point,
    Rectangle,
    Polygon,
    Circle,
    Ellipse,
    Line,
    Null
  }

  /// <summary>
  /// Limits the direction in which a vertex may be dragged.
  /// </summary>
  public enum ShapeVertexMovementConstraint
  {
    None,
    HorizontalOnly,
    VerticalOnly,
    Free = None,
    Horizontal = HorizontalOnly,
    Vertical = VerticalOnly,
  }
}
