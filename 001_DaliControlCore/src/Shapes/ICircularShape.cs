/*
 * Circle given by centre and radius.
 */
using GeometryLib;

namespace DaliControl.Core.Shapes
{
  public interface ICircularShape : IShape
  {
    Vec2 Center { get; set; }
    double Radius { get; set; }
  }
}
