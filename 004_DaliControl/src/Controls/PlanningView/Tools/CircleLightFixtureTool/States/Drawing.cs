/*
 * Active while a new circular fixture is being dragged out: mouse moves update it, a left release
 * commits or discards it depending on whether it is valid, and Escape discards it. Every way out
 * returns to Default.
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.LightFixtures;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.CircleLightFixtureTool.States
{
  #region Drawing

  /// <summary>
  /// Drawing state.
  /// Left-Up on the PlanningView creates the new light fixture.
  /// Mouse move on the PlanningView updates the new light fixture.
  /// Escape cancels the new light fixture.
  /// </summary>
  internal sealed class Drawing : BaseToolState<CircleLightFixtureTool>
  {
    #region Fields

    private static Drawing instance;

    #endregion

    #region Constructors

    private Drawing()
    {
    }

    #endregion

    #region Methods

    public override void MouseUp(HandledMouseEventArgs e)
    {
      // only process if left mouse
      if(e.Button != MouseButtons.Left)
      {
        return;
      }

      // A release on an invalid fixture cancels it instead of ending it, but the state goes back
      // to Default either way.
      if(Tool.IsNewLightFixtureValid())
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
      // The result of UpdateNewLightFixture only chooses the cursor; the state stays Drawing even
      // while the fixture is invalid, and the release decides.
      if(Tool.UpdateNewLightFixture(e))
      {
        Tool.PlanningView.Cursor = CustomCursors.CircleLightFixture_Cross;
      }
      else
      {
        Tool.PlanningView.Cursor = CustomCursors.CircleLightFixture_Cross_Invalid;
      }
    }

    public override void KeyDown(KeyEventArgs e)
    {
      switch(e.KeyCode)
      {
        // All other keys are ignored in this state.
        case Keys.Escape:
          Tool.CancelNewLightFixture();
          Tool.GotoState(Default.Instance);
          break;
      }
    }

    #endregion

    #region Properties

    public static Drawing Instance
    {
      get
      {
        if(instance == null)
        {
          instance = new Drawing();
        }

        return instance;
      }
    }

    #endregion
  }

  #endregion
}
