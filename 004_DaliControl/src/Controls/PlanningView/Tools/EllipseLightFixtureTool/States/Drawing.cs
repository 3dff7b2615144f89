/*
 * Active while a new ellipse fixture is being dragged out. Each move resizes it through
 * UpdateNewLightFixture, and the result only chooses the cursor. A left mouse-up commits the
 * fixture if IsNewLightFixtureValid passes and cancels it otherwise, and Escape also cancels.
 * Every exit returns to Default.
 */
using System.Windows.Forms;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.EllipseLightFixtureTool.States
{
  internal sealed class Drawing : BaseToolState<EllipseLightFixtureTool>
  {
    private static Drawing instance;

    private Drawing()
    {
    }

    public override void MouseUp(HandledMouseEventArgs e)
    {
      // Other buttons are ignored, so a right or middle release leaves the fixture still being
      // drawn.
      if (e.Button != MouseButtons.Left)
      {
        return;
      }

      if (Tool.IsNewLightFixtureValid())
      {
        Tool.EndNewLightFixture(e);
        Tool.GotoState(Default.Instance);
      }
      else
      {
        Tool.CancelNewLightFixture();
        Tool.GotoState(Default.Instance);
      }
    }

    public override void MouseMove(HandledMouseEventArgs e)
    {
      // An invalid size does not stop the drag. Only the check at mouse-up decides whether the
      // fixture is kept.
      if (Tool.UpdateNewLightFixture(e))
      {
        Tool.PlanningView.Cursor = CustomCursors.EllipseLightFixture_Cross;
      }
      else
      {
        Tool.PlanningView.Cursor = CustomCursors.EllipseLightFixture_Cross_Invalid;
      }
    }

    public override void KeyDown(KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Escape:
          Tool.CancelNewLightFixture();
          Tool.GotoState(Default.Instance);
          break;
        default:
          break;
      }
    }

    public static Drawing Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new Drawing();
        }
        return instance;
      }
    }
  }
}
