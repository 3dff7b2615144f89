/*
 * Active while a fixture's drag handle is being dragged. Each move and the final mouse-up pass the
 * drag handle under the pointer, or null, to the tool's node drag methods. Escape cancels the
 * drag. Both mouse-up and Escape return to Default.
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.EllipseLightFixtureTool.States
{
  internal sealed class MoveDragHandle : BaseToolState<EllipseLightFixtureTool>
  {
    private static MoveDragHandle instance;

    private MoveDragHandle()
    {
    }

    public override void MouseMove(HandledMouseEventArgs e)
    {
      // This hit test has no door and window filter, unlike Default. Any hit that is not a
      // PlanElementDragHandleEditElement is passed on as null.
      var hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);
      Tool.UpdateNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);
    }

    public override void MouseUp(HandledMouseEventArgs e)
    {
      var hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);
      Tool.EndNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);
      // The state goes back to Default after EndNodeDrag, whatever button was released.
      Tool.GotoState(Default.Instance);
    }

    public override void KeyDown(KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Escape:
          Tool.CancelNodeDrag();
          Tool.GotoState(Default.Instance);
          break;
        default:
          break;
      }
    }

    public static MoveDragHandle Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new MoveDragHandle();
        }
        return instance;
      }
    }
  }
}
