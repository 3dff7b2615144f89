/*
 * Renders one light fixture on the planning view. It draws the fixture's outline shape first, then
 * placeholder symbols for lamp slots that have no device placed, then an empty sensor symbol when
 * no sensor device belongs to the fixture. Draw picks one fill color and one line color,
 * dispatches on the shape type to a per-shape routine, and each routine applies the same alpha
 * rules and shared pen factories. Geometry stays in logical coordinates, shifted by the element's
 * Offset converted from physical pixels, and is turned back into pixels only just before drawing.
 * The ghosted flag, fixed at construction, lowers the alpha of every fill, line and symbol.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Shapes;
using DaliControl.Core.VirtualDevices;
using DaliControl.Symbols;
using GeometryLib;
using Color = System.Drawing.Color;

namespace DaliControl.Controls.PlanningView.DrawElements
{
  class LightFixtureDrawElement : BaseDrawElement
  {
    /// <summary>
    /// Mitered joins clipped at a limit of 1 keep sharp polygon corners from spiking out past the
    /// pen width; every pen in this class shares these two values.
    /// </summary>
    private const System.Drawing.Drawing2D.LineJoin commonLineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
    private const float commonMiterLimit = 1.0f;

    /// <summary>
    /// Set once in the constructor; when true, fill, outline and symbol alpha are scaled by
    /// Theme.GhostingAlpha so the fixture is drawn faded.
    /// </summary>
    private readonly bool ghosted;

    /// <summary>
    /// offset is in physical pixels; each drawing method converts it to logical units and adds it
    /// to the fixture's own coordinates.
    /// </summary>
    public LightFixtureDrawElement(PlanningViewControl planningView, Controls.PlanningView.EditElements.LightFixtureEditElement editElement, Point offset, bool ghosted)
      : base(planningView, editElement, offset)
    {
      this.ghosted = ghosted;
    }

    public override void Draw(Graphics g)
    {
      var element = (LightFixtureEditElement)EditElement;
      ILightFixture lightFixture = element.LightFixture;

      IShape shape = lightFixture.Shape;
      
      // Highlighting takes precedence. Otherwise the fixture's visualization color is used only
      // while some function is being visualized, and plain white is the fill in every other case.
      Color visualizationColor =
        (element.Highlighted) ?
        Theme.RoomHighlightingColor :
        (Core.DynamicParameterItems.LightFixtureVisualizationUpdater.FunctionBeingVisualized != null) ?
        PlanningView.CoreColorToDrawingColor(lightFixture.VisualizationColor) :
        Color.White;
      
      float lineWidth = PlanningView.ZoomFactor.Factor * lightFixture.LineWidth;
      Color lineColor = PlanningView.CoreColorToDrawingColor(lightFixture.Color);
      bool isSelected = element.Selected;

      // Shape types other than these four draw no outline, but the lamp and sensor placeholders
      // below are still drawn.
      switch (shape.ShapeType)
      {
        case Core.Shapes.ShapeType.Circle: DrawCircle(g, (ICircularShape)shape, visualizationColor, lineWidth, lineColor, isSelected);
          break;
        case Core.Shapes.ShapeType.Ellipse: DrawEllipse(g, (IEllipticalShape)shape, visualizationColor, lineWidth, lineColor, isSelected);
          break;
        case Core.Shapes.ShapeType.Polygon: DrawPolygon(g, (IPolygonalShape)shape, visualizationColor, lineWidth, lineColor, isSelected);
          break;
        case Core.Shapes.ShapeType.Rectangle: DrawRectangle(g, (IRectangularShape)shape, visualizationColor, lineWidth, lineColor, isSelected);
          break;
      }

      // Light point positions from the edit element are relative to the fixture, so the same
      // logical shift used for the shape is added to each one.
      Vec2 logicalPosition = PlanningView.PhysicalToLogical(new PointF(Offset.X, Offset.Y));

      // A non-null override replaces the fixture's real lamp count, so the number of slots can be
      // larger or smaller than LightPoints.Count.
      int lpCount = (element.NumLightPointsOverride != null)
                     ? (element.NumLightPointsOverride ?? 0)
                     : lightFixture.LightPoints.Count;

      for (int i = 0; i < lpCount; i++)
      {
        // Slots beyond the real list get a null light point and still receive an empty
        // placeholder. For example, 2 real lamps and an override of 4 give placeholders at indices
        // 2 and 3 with lp null.
        ILightPoint lp = (i < lightFixture.LightPoints.Count) ? lightFixture.LightPoints[i] : null;

        if (lp != null && lp.AssociatedEvg != null)
        {
          // lampan är på ritningen
          continue;
        }

        Vec2 lpPos;

        // Only slots for which the edit element can compute a position are drawn; a false return
        // skips that slot without drawing anything.
        if (element.GetLightPointPosition(lightFixture, i, out lpPos))
        {
          DrawEmptyLightPoint(g, lpPos + logicalPosition, lp, i);
        }
      }

      {
        // Kolla i ritningen så det finns en sensor på den här armaturen, då ska inte "tom flerkolssensor" visas
        IEnumerable<IVirtualDevice> devices = from a in (from planElement in lightFixture.Placement.Building.GetPlanElementsForFloorRoomAndLightFixture(lightFixture.Placement.Floor, lightFixture.Placement.Room, lightFixture, PlanElementVisibility.AllVisibleObjects).Cast<IPlanElement>()
                                              select new { planElement, device = planElement as IVirtualDevice })
                                              where a.device != null && a.device.VirtualDeviceTemplate.LightFixtureType == XmlLibraryMappingFunctions.LightFixtureType.LightSensor
                                              select a.device;
        // The query collects the plan elements the building returns for this fixture's floor, room
        // and fixture at Local visibility. It keeps only virtual devices whose template type is
        // sensor, and any single match suppresses the empty sensor symbol.
        bool hasSensorInDrawing = devices.Count() > 0;

        Vec2 sensorPointPos;

        // The sensor placeholder takes the slot index right after the last lamp slot. With lpCount
        // 3, the lamps use indices 0 to 2 and the sensor position is requested at index 3.
        if (!hasSensorInDrawing && element.GetLightPointPosition(lightFixture, lpCount, out sensorPointPos))
        {
          DrawEmptySensorPoint(g, sensorPointPos + logicalPosition, null, lpCount);
        }
      }
    }

    private void DrawCircle(Graphics g, ICircularShape shape, Color visualizationColor, float lineWidth, Color lineColor, bool isSelected)
    {
      Vec2 logicalPosition = PlanningView.PhysicalToLogical(new PointF(Offset.X, Offset.Y));

      LightFixtureEditElement element = EditElement as LightFixtureEditElement;

      // The circle's bounding box is the center minus the radius on both axes, with side 2r. For
      // example, center (10,5) and radius 2 give x 8, y 3, and width and height 4.
      var circle = new RectangleD(shape.Center.X - shape.Radius, shape.Center.Y - shape.Radius, 2.0 * shape.Radius, 2.0 * shape.Radius);
      circle.Offset(logicalPosition);
      RectangleF rect = PlanningView.LogicalToPhysical(circle);

      // Fill alpha scales the theme base alpha by the fill color's own alpha. Say a base of 128
      // and an opaque color give 128; ghosting at 64 then gives 64/255 × 128 ≈ 32 after the byte
      // cast truncates. The outline is opaque unless ghosted, in which case it is scaled by the
      // same factor.
      byte fillAlpha = (byte)((Theme.LightFixtureBaseAlpha * visualizationColor.A) / 255.0d);
      byte fillAndOutlineAlpha = (byte)(((ghosted) ? Theme.GhostingAlpha / 255.0f : 1.0f) * fillAlpha);
      byte outlineAlpha = (byte)(((ghosted) ? Theme.GhostingAlpha / 255.0f : 1.0f) * 255.0f);

      using (Brush brush = CreateFillBrush(fillAndOutlineAlpha, visualizationColor))
      using (Pen pen = (element.Error ? CreateErrorneousLinePen(outlineAlpha) : CreateNormalPen(outlineAlpha, lineColor)))
      {
        // The fill is drawn first, then the wider selection pen, then the normal or error outline
        // on top, so the outline stays visible in the middle of the selection band.
        g.FillEllipse(brush, rect);

        if (isSelected)
        {
          // The selection band uses the fill alpha rather than the outline alpha, so it fades
          // along with the fill color's transparency.
          using (Pen selectedLinePen = CreateSelectedLinePen(fillAndOutlineAlpha))
          {
            g.DrawEllipse(selectedLinePen, rect);
          }
        }

        g.DrawEllipse(pen, rect);
      }
    }

    private void DrawEllipse(Graphics g, IEllipticalShape shape, Color visualizationColor, float lineWidth, Color lineColor, bool isSelected)
    {
      Vec2 logicalPosition = PlanningView.PhysicalToLogical(new PointF(Offset.X, Offset.Y));

      LightFixtureEditElement element = EditElement as LightFixtureEditElement;

      // RadiusA spans the horizontal axis and RadiusB the vertical one, so the ellipse is always
      // axis-aligned.
      var ellipse = new RectangleD(shape.Center.X - shape.RadiusA, shape.Center.Y - shape.RadiusB, 2.0 * shape.RadiusA, 2.0 * shape.RadiusB);
      ellipse.Offset(logicalPosition);
      RectangleF rect = PlanningView.LogicalToPhysical(ellipse);

      byte fillAlpha = (byte)((Theme.LightFixtureBaseAlpha * visualizationColor.A) / 255.0d);
      byte lineAlpha = 255;

      byte fillAndLineAlpha = (byte)(((ghosted) ? Theme.GhostingAlpha / 255.0f : 1.0f) * fillAlpha);
      byte lineAlpha2 = (byte)(((ghosted) ? Theme.GhostingAlpha / 255.0f : 1.0f) * lineAlpha);

      using (Brush fillBrush = CreateFillBrush(fillAndLineAlpha, visualizationColor))
      using (Pen linePen = (element.Error ? CreateErrorneousLinePen(lineAlpha2) : CreateNormalPen(lineAlpha2, lineColor)))
      {
        g.FillEllipse(fillBrush, rect);

        if (isSelected)
        {
          using (Pen selectedLinePen = CreateSelectedLinePen(fillAndLineAlpha))
          {
            g.DrawEllipse(selectedLinePen, rect);
          }
        }

        g.DrawEllipse(linePen, rect);
      }
    }

    private void DrawPolygon(Graphics g, IPolygonalShape shape, Color visualizationColor, float lineWidth, Color lineColor, bool isSelected)
    {
      Vec2 logicalPosition = PlanningView.PhysicalToLogical(new PointF(Offset.X, Offset.Y));

      LightFixtureEditElement element = EditElement as LightFixtureEditElement;

      // Unlike the other shapes, the polygon outline color comes from the edit element's
      // PlanElement color rather than the lineColor passed in from Draw.
      Color roomColor = element.CoreColorToDrawingColor(element.PlanElement.Color);
      Vec2[] polyPoints = shape.GetPolyPoints();
      var points = new PointF[polyPoints.Length];

      for (int i = 0; i < polyPoints.Length; ++i)
      {
        // Each vertex is shifted by the fixture's logical offset before conversion to pixels.
        points[i] = PlanningView.LogicalToPhysical(polyPoints[i] + logicalPosition);
      }

      byte fillAlpha = (byte)((Theme.LightFixtureBaseAlpha * visualizationColor.A) / 255.0d);
      byte lineAlpha = 255;

      byte fillAndLineAlpha = (byte)(((ghosted) ? Theme.GhostingAlpha / 255.0f : 1.0f) * fillAlpha);
      byte lineAlpha2 = (byte)(((ghosted) ? Theme.GhostingAlpha / 255.0f : 1.0f) * lineAlpha);

      using (Brush brush = CreateFillBrush(fillAndLineAlpha, visualizationColor))
      using (Pen linePen = (element.Error ? CreateErrorneousLinePen(lineAlpha2) : CreateNormalPen(lineAlpha2, roomColor)))
      using (Pen closingLinePen = CreateNormalClosingPen(lineAlpha2, roomColor))
      {
        g.FillPolygon(brush, points);

        if (isSelected)
        {
          using (Pen selectedLinePen = CreateSelectedLinePen(fillAndLineAlpha))
          {
            g.DrawPolygon(selectedLinePen, points);
          }
        }

        // With no closing line marked, or with only two points, the outline is a single
        // DrawPolygon call. Otherwise each edge is drawn separately so that one edge can use the
        // dashed closing pen.
        if (element.ClosingLineIndex == -1 || points.Length == 2)
        {
          g.DrawPolygon(linePen, points);
        }
        else
        {
          for (int i = 0; i < points.Length; ++i)
          {
            Pen pen = (i == element.ClosingLineIndex) ? closingLinePen : linePen;

            // Edge i runs from point i to point i+1, wrapping to point 0. With 4 points, a
            // ClosingLineIndex of 3 dashes the edge from the last point back to the first.
            g.DrawLine(pen, points[i], points[(i + 1) % points.Length]);
          }
        }
      }
    }

    private void DrawRectangle(Graphics g, IRectangularShape shape, Color visualizationColor, float lineWidth, Color lineColor, bool isSelected)
    {
      Vec2 logicalPosition = PlanningView.PhysicalToLogical(new PointF(Offset.X, Offset.Y));

      LightFixtureEditElement element = EditElement as LightFixtureEditElement;

      // The rectangle is built from its two vertices after both are shifted by the logical offset,
      // then converted to a pixel rectangle.
      var rectangle = new RectangleD(shape.Vertex1 + logicalPosition, shape.Vertex2 + logicalPosition);
      RectangleF rect = PlanningView.LogicalToPhysical(rectangle);

      byte fillAlpha = (byte)((Theme.LightFixtureBaseAlpha * visualizationColor.A) / 255.0d);
      byte lineAlpha = 255;

      byte fillAndLineAlpha = (byte)(((ghosted) ? Theme.GhostingAlpha / 255.0f : 1.0f) * fillAlpha);
      byte lineAlpha2 = (byte)(((ghosted) ? Theme.GhostingAlpha / 255.0f : 1.0f) * lineAlpha);

      // Corners run top-left, top-right, bottom-right, bottom-left, so FillPolygon and DrawPolygon
      // trace the same closed outline.
      PointF[] points = new[] {
        new PointF(rect.X, rect.Y),
        new PointF(rect.X + rect.Width, rect.Y),
        new PointF(rect.X + rect.Width, rect.Y + rect.Height),
        new PointF(rect.X, rect.Y + rect.Height),
      };

      using (Brush fillBrush = CreateFillBrush(fillAndLineAlpha, visualizationColor))
      using (Pen linePen = (element.Error ? CreateErrorneousLinePen(lineAlpha2) : CreateNormalPen(lineAlpha2, lineColor)))
      {
        g.FillPolygon(fillBrush, points);

        if (isSelected)
        {
          using (Pen selectedLinePen = CreateSelectedLinePen(fillAndLineAlpha))
          {
            g.DrawPolygon(selectedLinePen, points);
          }
        }

        g.DrawPolygon(linePen, points);
      }
    }

    /// <summary>
    /// Keeps the RGB of color and replaces only its alpha; callers dispose the returned brush
    /// through using blocks.
    /// </summary>
    private static Brush CreateFillBrush(byte alpha, Color color)
    {
      Color fillColor = Color.FromArgb(alpha, color);
      return new SolidBrush(fillColor);
    }

    /// <summary>
    /// GDI+ measures custom dash lengths in multiples of the pen width, so dividing 2 by that width
    /// gives dashes and gaps about 2 pixels long at any zoom. For example, line width 1 at zoom 4
    /// yields a 4-pixel pen with pattern 0.5, 0.5, which is 2 pixels on and 2 off.
    /// </summary>
    private Pen CreateErrorneousLinePen(int alpha)
    {
      LightFixtureEditElement element = EditElement as LightFixtureEditElement;
      ILightFixture lightFixture = element.LightFixture;

      return new Pen(Color.FromArgb(alpha, Theme.RoomLabelErrorneousColor), lightFixture.LineWidth * PlanningView.ZoomFactor.Factor)
      {
        StartCap = System.Drawing.Drawing2D.LineCap.Flat,
        EndCap = System.Drawing.Drawing2D.LineCap.Flat,
        LineJoin = commonLineJoin,
        DashCap = System.Drawing.Drawing2D.DashCap.Flat,
        DashStyle = System.Drawing.Drawing2D.DashStyle.Custom,
        DashPattern = new[] { 2.0f / (lightFixture.LineWidth * PlanningView.ZoomFactor.Factor), 2.0f / (lightFixture.LineWidth * PlanningView.ZoomFactor.Factor) },
        MiterLimit = commonMiterLimit
      };
    }

    /// <summary>
    /// Draws a solid outline at the fixture's line width times the zoom factor. The parameter named
    /// roomColor receives the fixture's line color, or the plan element color for polygons.
    /// </summary>
    private Pen CreateNormalPen(int alpha, Color roomColor)
    {
      LightFixtureEditElement element = EditElement as LightFixtureEditElement;
      ILightFixture lightFixture = element.LightFixture;

      return new Pen(Color.FromArgb(alpha, roomColor), lightFixture.LineWidth * PlanningView.ZoomFactor.Factor)
      {
        StartCap = System.Drawing.Drawing2D.LineCap.Flat,
        EndCap = System.Drawing.Drawing2D.LineCap.Flat,
        LineJoin = commonLineJoin,
        MiterLimit = commonMiterLimit
      };
    }

    /// <summary>
    /// Uses the same zoom-independent dash pattern as the error pen but in the normal outline
    /// color; it marks the closing edge of a polygon.
    /// </summary>
    private Pen CreateNormalClosingPen(int alpha, Color roomColor)
    {
      LightFixtureEditElement element = EditElement as LightFixtureEditElement;
      ILightFixture lightFixture = element.LightFixture;

      return new Pen(Color.FromArgb(alpha, roomColor), lightFixture.LineWidth * PlanningView.ZoomFactor.Factor)
      {
        StartCap = System.Drawing.Drawing2D.LineCap.Flat,
        EndCap = System.Drawing.Drawing2D.LineCap.Flat,
        LineJoin = commonLineJoin,
        DashCap = System.Drawing.Drawing2D.DashCap.Flat,
        DashStyle = System.Drawing.Drawing2D.DashStyle.Custom,
        DashPattern = new[] { 2.0f / (lightFixture.LineWidth * PlanningView.ZoomFactor.Factor), 2.0f / (lightFixture.LineWidth * PlanningView.ZoomFactor.Factor) },
        MiterLimit = commonMiterLimit
      };
    }

    /// <summary>
    /// The pen is twice the normal width, so the band shows on both sides of the outline drawn over
    /// it. Its alpha is the passed alpha times the theme selection color's alpha, divided by 256;
    /// for example, 255 and 255 give 254.
    /// </summary>
    private Pen CreateSelectedLinePen(int alpha)
    {
      LightFixtureEditElement element = EditElement as LightFixtureEditElement;
      ILightFixture lightFixture = element.LightFixture;

      return new Pen(Color.FromArgb((alpha * Theme.RoomLabelColorSelected.A) / 256, Theme.RoomLabelColorSelected), (lightFixture.LineWidth * 2.0f) * PlanningView.ZoomFactor.Factor)
      {
        StartCap = System.Drawing.Drawing2D.LineCap.Flat,
        EndCap = System.Drawing.Drawing2D.LineCap.Flat,
        LineJoin = commonLineJoin,
        MiterLimit = commonMiterLimit
      };
    }

    /// <summary>
    /// Delegates to the edit element, which computes lamp slot positions relative to the fixture.
    /// </summary>
    private bool GetLightPointPosition(ILightFixture lightFixture, int index, out Vec2 position)
    {
      return (EditElement as LightFixtureEditElement).GetLightPointPosition(lightFixture, index, out position);
    }

    /// <summary>
    /// Ritar en "lampsymbol" som skurk med gråa fyllnadsfärger och gul utlinje.
    /// Behöver inte returnera något då EditElement hanterar beräkning av första platsen där en tom lampsymbul kan placeras
    /// </summary>
    private void DrawEmptyLightPoint(Graphics g, Vec2 lightPointPosition, ILightPoint lightPoint, int index)
    {
      // The device-sized rectangle is moved back by half its size, so the symbol is centered on
      // the light point position.
      var rect = DeviceEditElement.CalcLogicalDeviceBounds();
      rect.Offset(new Vec2(rect.Width, rect.Height) * -0.5);
      rect.Offset(lightPointPosition);

      string lightPointId = "LIGHTPOINT_EMPTY2";
      int alpha = (ghosted) ? Theme.GhostingAlpha : 255;
      ExtendedParameterObject parameterObject = null;

      // When the light point has an AssociatedEvg, its SymbolId and current device state replace
      // the empty placeholder symbol.
      if (lightPoint != null && lightPoint.AssociatedEvg != null)
      {
        lightPointId = lightPoint.AssociatedEvg.SymbolId;
        parameterObject = new ExtendedParameterObject(lightPoint.AssociatedEvg.GetDeviceState());
      }

      DrawEmptyPointSymbol(g, rect, lightPointId, alpha, parameterObject);
    }

    /// <summary>
    /// Ritar en "lampsymbol" som skurk med vita fyllnadsfärger.
    /// Behöver inte returnera något då EditElement hanterar beräkning av första platsen där en tom lampsymbul kan placeras
    /// </summary>
    private void DrawEmptySensorPoint(Graphics g, Vec2 lightPointPosition, ILightPoint lightPoint, int index)
    {
      var rect = DeviceEditElement.CalcLogicalDeviceBounds();
      rect.Offset(new Vec2(rect.Width, rect.Height) * -0.5);
      rect.Offset(lightPointPosition);

      int alpha = (ghosted) ? Theme.GhostingAlpha : 255;
      // The sensor placeholder always uses the fixed empty-sensor symbol with no device state.
      DrawEmptyPointSymbol(g, rect, "LIGHTPOINT_SENSOR_EMPTY", alpha, null);
    }

    private void DrawEmptyPointSymbol(Graphics g, RectangleD imageRect, string symbolId, int alpha, ExtendedParameterObject parameterObject)
    {
      // A default parameter object is created when none is passed, so the symbol manager always
      // receives one.
      if (parameterObject == null)
        parameterObject = new ExtendedParameterObject();

      // The bitmap is requested at 16 pixels per zoom unit, so zoom 1.5 gives 24 by 24; it is then
      // stretched into the device rectangle.
      var size = new Size((int)(PlanningView.ZoomFactor.Factor * 16.0f), (int)(PlanningView.ZoomFactor.Factor * 16.0f));
      Bitmap symbolBitmap = Manager.Instance.Get(symbolId, parameterObject, PageMode.SinglePage, false, size);

      using (var imageAttributes = new ImageAttributes())
      {
        var colorMatrix = new ColorMatrix();
        // Only Matrix33 differs from identity. Setting it to alpha/255 multiplies each pixel's own
        // alpha, so transparent parts of the symbol stay transparent while the rest fades and the
        // color channels pass through unchanged.
        colorMatrix.Matrix00 = colorMatrix.Matrix11 = colorMatrix.Matrix22 = colorMatrix.Matrix33 = colorMatrix.Matrix44 = 1.0f;
        colorMatrix.Matrix33 = (float)alpha / 255.0f;
        imageAttributes.SetColorMatrix(colorMatrix);

        // The destination is the logical device rectangle converted to pixels and rounded to integer
        // coordinates by the planning view.
        Rectangle destRectangle = PlanningView.RectangleFToRectangle(PlanningView.LogicalToPhysical(imageRect));

        g.DrawImage(symbolBitmap, destRectangle, 0, 0, symbolBitmap.Width, symbolBitmap.Height, GraphicsUnit.Pixel, imageAttributes);
      }
    }

    /// <summary>
    /// Exposes the ghosting flag fixed at construction.
    /// </summary>
    public bool Ghosted
    {
      get { return ghosted; }
    }
  }
}
