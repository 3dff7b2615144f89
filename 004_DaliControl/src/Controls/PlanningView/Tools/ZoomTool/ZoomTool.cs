/*
 * Provides the zoom tool as one shared instance. Its behaviour lives in three registered states,
 * while the tool itself switches cursor and state on activation and draws the zoom frame. The drag
 * data is kept in fields with public accessors: the start point in logical and physical
 * coordinates, the current frame, and whether to show it. Draw paints the frame only while
 * DrawCurrentZoomRect is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Util;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DevExpress.Utils;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.Tools.ZoomTool
{
  [Tool(typeof(NewToolBitmaps), "ZoomTool",
    typeof(NewToolStrings), "ZoomTool_Caption",
    typeof(NewToolStrings), "ZoomTool_Tooltip",
    ToolGroupEnum.StandAlone,
    SortKey = "55 ZoomTool", BeginGroup = false)]
  internal class ZoomTool : BaseStateTool
  {
    #region Singleton design-pattern implementation

    private static ZoomTool instance;

    /// <summary>
    /// Created on first access and reused afterwards, so the registered states and the drag fields
    /// persist between activations.
    /// </summary>
    public static ZoomTool Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new ZoomTool();
        }
        return instance;
      }
    }

    #endregion

    private ZoomTool()
    {
      RegisterState(States.Default.Instance);
      RegisterState(States.Dragging.Instance);
      RegisterState(States.PreDragging.Instance);
    }

    public override void Activate()
    {
      PlanningView.Cursor = Util.CustomCursors.Zoom_Default;
      GotoState(States.Default.Instance);
    }

    public override void Deactivate()
    {
      GotoState(null);
      PlanningView.Cursor = Cursors.Default;
    }

    public override void Reset()
    {
      GotoState(States.Default.Instance);
      PlanningView.Cursor = Util.CustomCursors.Zoom_Default;
    }

    public override void Draw(Graphics g)
    {
      if (drawCurrentZoomRect)
      {
        using (Pen pen = new Pen(System.Drawing.Color.Navy))
        {
          pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
          // Dash lengths are multiples of the pen width, so with the default width of 1 this draws
          // 4 pixels and skips 4.
          pen.DashPattern = new float[] { 4, 4 };

          RectangleD rectangle = currentZoomRect.Normalize();
          System.Drawing.Rectangle physicalRectangle =
            PlanningView.RectangleFToRectangle(PlanningView.LogicalToPhysical(rectangle));

          // GDI+ DrawRectangle covers Width+1 by Height+1 pixels, so subtracting 1 keeps the
          // outline inside the physical rectangle; a 100x50 frame then spans exactly 100x50
          // pixels.
          g.DrawRectangle(pen, new System.Drawing.Rectangle(physicalRectangle.X, physicalRectangle.Y,
            physicalRectangle.Width - 1, physicalRectangle.Height - 1));
        }
      }
    }

    private Vec2 mouseStartLocation;

    public Vec2 MouseStartLocation
    {
      get { return this.mouseStartLocation; }
      set { this.mouseStartLocation = value; }
    }

    private System.Drawing.Point physicalMouseStartLocation;

    public System.Drawing.Point PhysicalMouseStartLocation
    {
      get { return this.physicalMouseStartLocation; }
      set { this.physicalMouseStartLocation = value; }
    }

    private RectangleD currentZoomRect;

    public RectangleD CurrentZoomRect
    {
      get { return this.currentZoomRect; }
      set { this.currentZoomRect = value; }
    }

    private bool drawCurrentZoomRect;

    public bool DrawCurrentZoomRect
    {
      get { return this.drawCurrentZoomRect; }
      set { this.drawCurrentZoomRect = value; }
    }

  }
}
