/*
 * A minimal state that waits for any mouse-up, from any button, and then returns the tool to
 * Default.
 */
using System.Windows.Forms;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.EllipseLightFixtureTool.States
{
  internal sealed class Selecting : BaseToolState<EllipseLightFixtureTool>
  {
    private static Selecting instance;

    private Selecting()
    {
    }

    public override void MouseUp(HandledMouseEventArgs e)
    {
      // No hit test and no button check are done here; every release leads back to Default.
      Tool.GotoState(Default.Instance);
    }

    public static Selecting Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new Selecting();
        }
        return instance;
      }
    }
  }
}
