/*
 * Rectangle room tool state that reuses the generic pre-move handling from
 * PlanElementTool_PreMove. It names Default both as a type argument and as the state passed to the
 * base constructor, and exists as one shared instance.
 */
using System.Windows.Forms;

using DaliControl.Core.Rooms;
using DaliControl.Core;
using GeometryLib;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.RectangleRoomTool.States
{
  /// <summary>
  /// Mouse down on an element. Mouse down is possible but not yet acknowledged.
  /// Wait until mouse is moved, so we know the users intention.
  /// </summary>
  sealed class PreMove : PlanElementTool_PreMove<RectangleRoomTool, Default>
  {
    private static PreMove instance;

    private PreMove()
      : base(Default.Instance)
    {
    }

    /// <summary>
    /// Created on first access and reused afterwards.
    /// </summary>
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
