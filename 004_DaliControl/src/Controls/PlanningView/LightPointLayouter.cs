/*
 * Places the virtual devices of light fixtures on the light-point positions of their fixtures. The
 * fixture's edit element is found in the view's DOM tree and asked to recompute its light points.
 * Each virtual device in the same floor and room as the fixture is then moved to its light point.
 * The move is done through undoable commands or by writing the first shape vertex directly. At the
 * end the fixture's edit element is repainted.
 */
using System.Collections.Generic;
using System.Linq;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using GeometryLib;

namespace DaliControl.Controls.PlanningView
{
  public static class LightPointLayouter
  {
    public static void LayoutLightPoints(IEnumerable<ILightFixture> lightFixtures)
    {
      // Each fixture goes through the params overload singly, so this path always records
      // commands.
      foreach (ILightFixture _lightFixture in lightFixtures)
        LayoutLightPoints(_lightFixture);
    }

    public static void LayoutLightPoints(params ILightFixture[] lightFixtures)
    {
      foreach (ILightFixture _lightFixture in lightFixtures)
        LayoutLightPoints(_lightFixture, true);
    }

    public static void LayoutLightPointsWithoutCommands(params ILightFixture[] lightFixtures)
    {
      foreach (ILightFixture _lightFixture in lightFixtures)
        LayoutLightPoints(_lightFixture, false);
    }

    private static void LayoutLightPoints(ILightFixture lightFixture, bool createSetVertexPositionCommands)
    {
      if (lightFixture == null)
        return;
      PlanningViewControl _planningView = MainForm.Instance.PlanningView;
      LightFixtureEditElement _led =
        (from _editElement in _planningView.PVDomTree.GetEditElementsForPlanElement(lightFixture).Cast<IEditElement>()
         let _lightFixtureEditElement2 = _editElement as LightFixtureEditElement
         where _lightFixtureEditElement2 != null
         select _lightFixtureEditElement2).FirstOrDefault();
      // A fixture with no light fixture edit element in the view is skipped without changes.
      if (_led == null)
        return;
      _led.UpdateLightPointPositions();
      int _index;
      foreach (var _planElement in lightFixture.Placement.Building.GetPlanElementsForFloorRoomAndLightFixture(lightFixture.Placement.Floor, lightFixture.Placement.Room, lightFixture))
      {
        if (!(_planElement is IVirtualDevice))
          continue;
        var _virtualDevice = (IVirtualDevice)_planElement;
        var _lightPoint = lightFixture.LightPoints.GetLightPointsForDevice(_virtualDevice).FirstOrDefault();
        // A device with no light point yet is given the index one past the last point. Example:
        // with 3 points, it is asked for index 3. It is moved only if the edit element returns a
        // position for that index.
        _index = (_lightPoint == null) ? lightFixture.LightPoints.Count : lightFixture.LightPoints.IndexOf(_lightPoint);
        Vec2 _position;
        if (_led.GetLightPointPosition(lightFixture, _index, out _position))
        {
          if (createSetVertexPositionCommands)
          {
            CommandManager.Instance.Add(new SetShapeVertexPositionCommand()
            {
              PlanElement = _virtualDevice,
              ShapeVertexIndex = 0,
              NewPosition = _position
            });
          }
          else
            _virtualDevice.Shape.GetVertices()[0].Position = _position;
        }
      }
      _led.Invalidate();
    }
  }
}
