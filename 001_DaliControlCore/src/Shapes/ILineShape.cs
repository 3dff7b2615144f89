/*
 * Line segment from a start point to an end point.
 */
using GeometryLib;

namespace DaliControl.Core.Shapes
{
  public interface ILineShape : IShape
  {
    Vec2 Start { get; set; }
    Vec2 End { get; set; }
  }
}
