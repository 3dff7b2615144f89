/*
 * Draws a room outline on the planning view. Vertices are shifted by the element's offset, snapped
 * to the placement raster and converted to pixel points, then drawn as an optional highlight fill,
 * an optional selection band and the outline on top. One edge can be drawn dashed as the closing
 * line, an error state swaps the outline for a dashed error pen, and ghosting lowers the alpha of
 * every line. A room without a shape draws nothing.
 */
using System.Drawing;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.Rooms;
using DaliControl.Core.Shapes;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.DrawElements
{
  class RoomDrawElement : BaseDrawElement
  {
    private const System.Drawing.Drawing2D.LineJoin commonLineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
    private const float commonMiterLimit = 1.0f;

    /// <summary>
    /// Fixed at construction; when true, every pen uses Theme.GhostingAlpha instead of full
    /// opacity.
    /// </summary>
    private bool ghosted;

    public RoomDrawElement(PlanningViewControl planningView, Controls.PlanningView.EditElements.RoomEditElement editElement, Point offset, bool ghosted)
      : base(planningView, editElement, offset)
    {
      this.ghosted = ghosted;
    }

    public override void Draw(Graphics g)
    {
      var roomEditElement = EditElement as RoomEditElement;
      IRoom room = roomEditElement.Room;

      if (room.Shape == null)
        return;

      bool selected = roomEditElement.Selected;
      bool highlighted = roomEditElement.Highlighted;
      // The highlight fill does not use this alpha, so a ghosted, highlighted room is still filled
      // with the theme's highlight color as is.
      int alpha = (ghosted) ? Theme.GhostingAlpha : 255;
      Color roomColor = roomEditElement.CoreColorToDrawingColor(room.Color);

      IShape shape = room.Shape;

      Vec2 logicalStartPos = PlanningView.PhysicalToLogical(new PointF(Offset.X, Offset.Y));
      var polyPoints = shape.GetPolyPoints();

      // Snapping after adding the offset keeps the drawn corners on raster positions even when the
      // offset itself is not on the raster.
      for (int i = 0; i < polyPoints.Length; ++i)
        polyPoints[i] = PlacementRaster.SnapToRaster(polyPoints[i] + logicalStartPos);

      var points = new PointF[polyPoints.Length];

      for (int i = 0; i < polyPoints.Length; ++i)
        points[i] = roomEditElement.SnapToIntCoords(roomEditElement.LogicalToPhysical(polyPoints[i]));

      var pointsLines = new PointF[points.Length];

      // All drawing below uses pointsLines, which are the snapped logical points converted to
      // pixels by the planning view.
      for (int i = 0; i < points.Length; ++i)
        pointsLines[i] = PlanningView.LogicalToPhysical(polyPoints[i]);

      // Drawing order is highlight fill, then the wide selection band, then the outline, so the
      // outline stays on top.
      if (highlighted)
      using (Brush highlightingBrush = new SolidBrush(Theme.RoomHighlightingColor))
        g.FillPolygon(highlightingBrush, pointsLines);

      if (selected)
        using (Pen selectedLinePen = CreateSelectedLinePen(alpha))
          g.DrawPolygon(selectedLinePen, pointsLines);

      // A single DrawPolygon is used when no closing line is marked or when there are only two
      // points. Otherwise edge i runs from point i to point i+1, wrapping to 0, and the edge whose
      // index equals ClosingLineIndex is dashed.
      if (roomEditElement.ClosingLineIndex == -1 || pointsLines.Length == 2)
      {
        using (Pen linePen = (roomEditElement.Error ? CreateErrorneousLinePen(alpha) : CreateNormalPen(alpha, roomColor)))
          g.DrawPolygon(linePen, pointsLines);
      }
      else
      {
        using (Pen linePen = (roomEditElement.Error ? CreateErrorneousLinePen(alpha) : CreateNormalPen(alpha, roomColor)))
        using (Pen closingLinePen = CreateNormalClosingPen(alpha, roomColor))
        for (int i = 0; i < pointsLines.Length; ++i)
        {
          Pen pen = (i == roomEditElement.ClosingLineIndex) ? closingLinePen : linePen;

          g.DrawLine(pen, pointsLines[i], pointsLines[(i + 1) % pointsLines.Length]);
        }
      }
    }

    private Pen CreateErrorneousLinePen(int alpha)
    {
      RoomEditElement element = EditElement as RoomEditElement;
      IRoom room = element.Room;

      // GDI+ scales custom dash lengths by the pen width, so 2 divided by that width gives dashes
      // and gaps about 2 pixels long at any zoom.
      return new Pen(Color.FromArgb(alpha, Theme.RoomLabelErrorneousColor), room.LineWidth * PlanningView.ZoomFactor.Factor)
      {
        StartCap = System.Drawing.Drawing2D.LineCap.Flat,
        EndCap = System.Drawing.Drawing2D.LineCap.Flat,
        LineJoin = commonLineJoin,
        DashCap = System.Drawing.Drawing2D.DashCap.Flat,
        DashStyle = System.Drawing.Drawing2D.DashStyle.Custom,
        DashPattern = new[] { 2.0f / (room.LineWidth * PlanningView.ZoomFactor.Factor), 2.0f / (room.LineWidth * PlanningView.ZoomFactor.Factor) },
        MiterLimit = commonMiterLimit
      };
    }

    private Pen CreateNormalPen(int alpha, Color roomColor)
    {
      RoomEditElement element = EditElement as RoomEditElement;
      IRoom room = element.Room;

      return new Pen(Color.FromArgb(alpha, roomColor), room.LineWidth * PlanningView.ZoomFactor.Factor)
      {
        StartCap = System.Drawing.Drawing2D.LineCap.Flat,
        EndCap = System.Drawing.Drawing2D.LineCap.Flat,
        LineJoin = commonLineJoin,
        MiterLimit = commonMiterLimit
      };
    }

    private Pen CreateNormalClosingPen(int alpha, Color roomColor)
    {
      RoomEditElement element = EditElement as RoomEditElement;
      IRoom room = element.Room;

      return new Pen(Color.FromArgb(alpha, roomColor), room.LineWidth * PlanningView.ZoomFactor.Factor)
      {
        StartCap = System.Drawing.Drawing2D.LineCap.Flat,
        EndCap = System.Drawing.Drawing2D.LineCap.Flat,
        LineJoin = commonLineJoin,
        DashCap = System.Drawing.Drawing2D.DashCap.Flat,
        DashStyle = System.Drawing.Drawing2D.DashStyle.Custom,
        DashPattern = new[] { 2.0f / (room.LineWidth * PlanningView.ZoomFactor.Factor), 2.0f / (room.LineWidth * PlanningView.ZoomFactor.Factor) },
        MiterLimit = commonMiterLimit
      };
    }

    private Pen CreateSelectedLinePen(int alpha)
    {
      RoomEditElement element = EditElement as RoomEditElement;
      IRoom room = element.Room;

      // The selection pen is twice the room's line width. Its alpha is the passed alpha times the
      // theme selection color's alpha, divided by 256, so 255 and 255 give 254.
      return new Pen(Color.FromArgb((alpha * Theme.RoomLabelColorSelected.A) / 256, Theme.RoomLabelColorSelected), (room.LineWidth * 2.0f) * PlanningView.ZoomFactor.Factor)
      {
        StartCap = System.Drawing.Drawing2D.LineCap.Flat,
        EndCap = System.Drawing.Drawing2D.LineCap.Flat,
        LineJoin = commonLineJoin,
        MiterLimit = commonMiterLimit
      };
    }

    public bool Ghosted
    {
      get { return ghosted; }
    }
  }
}
