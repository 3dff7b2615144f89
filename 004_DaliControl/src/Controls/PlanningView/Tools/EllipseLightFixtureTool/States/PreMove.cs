/*
 * The ellipse fixture version of the shared PlanElementTool_PreMove state, given Default as the
 * state to fall back to.
 */
using DaliControl.Forms;
using DaliControl.Controls.PlanningView.EditElements;

namespace DaliControl.Controls.PlanningView.Tools.EllipseLightFixtureTool.States
{
  // For comments about the way PreMove states like this one work in general, please see the title comment
  // of <see cref="PlanElementTool_PreMove"/>.

  internal sealed class PreMove :
    PlanElementTool_PreMove<EllipseLightFixtureTool, Default>
  {
    private static PreMove instance;

    /// <summary>
    /// Reading Default.Instance here creates the Default singleton first if it does not exist yet.
    /// </summary>
    private PreMove():
      base(Default.Instance)
    {
    }

    public static PreMove Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new PreMove();
        }
        return instance;
      }
    }
  }
}
