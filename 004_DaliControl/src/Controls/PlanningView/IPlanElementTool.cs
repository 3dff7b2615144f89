/*
 * Tool for one plan element that sets its color and line width, each setter returning a bool.
 */
using DaliControl.Core;

#pragma warning disable 1591

namespace DaliControl.Controls.PlanningView {
  interface IPlanElementTool {
    bool SetColor(Core.Color color);
    bool SetLineWidth(float lineWidth);
    IPlanElement PlanElement { get; }
  }
}
