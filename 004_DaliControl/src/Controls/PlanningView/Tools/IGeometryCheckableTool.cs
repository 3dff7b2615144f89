/*
 * Tool that checks geometry and returns the checker through an out parameter.
 */
#pragma warning disable 1591

namespace DaliControl.Controls.PlanningView.Tools {
  interface IGeometryCheckableTool {
    bool CheckGeometry2(bool ignoreNewElement, out Core.GeometryCheck.GeometryChecker2 geometryChecker);
  }
}
