/*
 * Light fixture placed on the plan. It has a display colour, an RGB flag and a set of light
 * points.
 */
using DaliControl.Core.Common;
using DaliControl.Core.Groups;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Selections;

namespace DaliControl.Core.LightFixtures
{
  public interface ILightFixture : IPlanElement
  {
    Color VisualizationColor { get; set; }
    ILightPoints LightPoints { get; }
    bool IsRGB { get; set; }
  }
}
