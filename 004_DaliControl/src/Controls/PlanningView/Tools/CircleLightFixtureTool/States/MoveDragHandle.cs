/*
 * Active while a fixture drag handle is being dragged after Default started the drag. Each move
 * and the release hit-test the pointer, without the door and window filter that Default uses, and
 * pass the handle found there, or null, to the tool. Release ends the drag and Escape cancels it;
 * both return to Default.
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.CircleLightFixtureTool.States
{
  #region MoveDragHandle

  /// <summary>
  /// Drag handle move state.
  /// </summary>
  internal sealed class MoveDragHandle : BaseToolState<CircleLightFixtureTool>
  {
    #region Fields

    private static MoveDragHandle instance;

    #endregion

    #region Constructors

    private MoveDragHandle()
    {
    }

    #endregion

    #region Methods

    public override void MouseMove(HandledMouseEventArgs e)
    {
      // The cast gives null when nothing, or no plan element drag handle, is under the pointer;
      // UpdateNodeDrag is called anyway.
      HitTestInfo hi = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);
      Tool.UpdateNodeDrag(e, hi.EditElement as PlanElementDragHandleEditElement);
    }

    public override void MouseUp(HandledMouseEventArgs e)
    {
      HitTestInfo hi = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);
      // There is no button check, so releasing any mouse button ends the drag.
      Tool.EndNodeDrag(e, hi.EditElement as PlanElementDragHandleEditElement);
      // Returns to Default after every release.
      Tool.GotoState(Default.Instance);
    }

    public override void KeyDown(KeyEventArgs e)
    {
      switch(e.KeyCode)
      {
        case Keys.Escape:
          Tool.CancelNodeDrag();
          Tool.GotoState(Default.Instance);
          break;
      }
    }

    #endregion

    #region Properties

    public static MoveDragHandle Instance
    {
      get
      {
        if(instance == null)
        {
          instance = new MoveDragHandle();
        }

        return instance;
      }
    }

    #endregion
  }

  #endregion
}
