/*
 * Lets the user drag element labels using a state machine with a Default and a Moving state. The
 * tool itself owns only the cursor and the drag data the two states share. That data is the press
 * location, the label's offset at the start, the label edit element being dragged and its plan
 * element, plus the label currently under the pointer. All of it is kept in plain properties, so
 * the tool enforces no rule on those values.
 */
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.LightFixtures;
using DaliControl.Forms;
using DaliControl.Util;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.Tools.MoveLabelTool
{
  [Tool(typeof(Resources.Controls.PlanningView.Tools.NewToolBitmaps), "MoveLabelTool", typeof(Resources.Controls.PlanningView.Tools.NewToolStrings), "MoveLabelTool_Caption", typeof(Resources.Controls.PlanningView.Tools.NewToolStrings), "MoveLabelTool_Tooltip", ToolGroupEnum.StandAlone, SortKey = "40 MoveLabelTool", BeginGroup = false,
    HelpTopicName = "label_tool.htm")]
  internal class MoveLabelTool : BaseStateTool
  {
    private static MoveLabelTool instance;

    /// <summary>
    /// Values carried between the states' calls; the tool itself never sets or checks them.
    /// </summary>
    private Point startMouseLocation;
    private Vec2 startLabelOffset;
    /// <summary>
    /// The label being dragged and its plan element are stored separately, through two independent
    /// setters.
    /// </summary>
    private LabelEditElement labelEditElementBeginDragged;
    private IPlanElement planElementOfLabelBeingDragged;

    /// <summary>
    /// The label under the pointer, kept apart from the one being dragged.
    /// </summary>
    private LabelEditElement currentLabelEditElement;

    private MoveLabelTool()
    {
      RegisterState(DaliControl.Controls.PlanningView.Tools.MoveLabelTool.States.Default.Instance);
      RegisterState(DaliControl.Controls.PlanningView.Tools.MoveLabelTool.States.Moving.Instance);
    }

    public override void Activate()
    {
      // Activate and Reset both set the label cursor and restart at Default, so a Reset also
      // abandons any drag.
      PlanningView.Cursor = CustomCursors.MoveLabel_Default;
      GotoState(DaliControl.Controls.PlanningView.Tools.MoveLabelTool.States.Default.Instance);
    }

    public override void Deactivate()
    {
      // The system default cursor is restored before the state machine is left.
      PlanningView.Cursor = Cursors.Default;
      // GotoState(null) leaves no state active while the tool is deactivated.
      GotoState(null);
    }

    public override void Reset()
    {
      PlanningView.Cursor = CustomCursors.MoveLabel_Default;
      GotoState(DaliControl.Controls.PlanningView.Tools.MoveLabelTool.States.Default.Instance);
    }

    public static MoveLabelTool Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new MoveLabelTool();
        }
        return instance;
      }
    }

    public Point StartMouseLocation
    {
      get
      {
        return startMouseLocation;
      }
      set
      {
        startMouseLocation = value;
      }
    }

    public Vec2 StartLabelOffset
    {
      get
      {
        return startLabelOffset;
      }
      set
      {
        startLabelOffset = value;
      }
    }

    public LabelEditElement LabelEditElementBeingDragged
    {
      get
      {
        return labelEditElementBeginDragged;
      }
      set
      {
        labelEditElementBeginDragged = value;
      }
    }

    public IPlanElement PlanElementOfLabelBeingDragged
    {
      get
      {
        return planElementOfLabelBeingDragged;
      }
      set
      {
        planElementOfLabelBeingDragged = value;
      }
    }

    public LabelEditElement CurrentLabelEditElement
    {
      get
      {
        return currentLabelEditElement;
      }
      set
      {
        currentLabelEditElement = value;
      }
    }
  }
}
