/*
 * Ellipse given by a centre and two radii.
 */
using GeometryLib;

namespace DaliControl.Core.Shapes
{
  public interface IEllipticalShape : IShape
  {
    Vec2 Center { get; set;  }
    double RadiusA { get; set; }
    double RadiusB { get; set; }
  }
}
