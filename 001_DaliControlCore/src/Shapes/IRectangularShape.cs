/*
 * Rectangle given by two opposite corners.
 */
using GeometryLib;

namespace DaliControl.Core.Shapes
{
  public interface IRectangularShape : IShape
  {
    Vec2 Vertex1 { get; set; }
    Vec2 Vertex2 { get; set; }
  }
}
