/*
 * Shape made of a single point.
 */
using GeometryLib;

namespace DaliControl.Core.Shapes
{
  public interface IPointShape : IShape
  {
    Vec2 Position { get; set; }
  }
}
