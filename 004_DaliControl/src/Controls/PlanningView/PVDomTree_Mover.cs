/*
 * Moves a set of plan elements in two phases. In the preview phase only their on-screen edit
 * elements are shifted; in the commit phase their shapes are rewritten through commands. The
 * constructor clears leftover preview offsets, SetOffset is called repeatedly during the drag with
 * a grid-snapped pixel offset, and PerformMove turns the last offset into snapped plan
 * coordinates, resets the previews and refreshes the tree. Theme is a separate static store of
 * drawing colours, pens and brushes that are created once and shared by all callers.
 */
using System.Collections.Generic;
using System.Drawing;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Shapes;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Util;
using GeometryLib;
using Color = System.Drawing.Color;

namespace DaliControl.Controls.PlanningView {
  internal class PlanElementsMover {
    readonly PlanningViewControl planningView;
    /// <summary>
    /// Enumerated in the constructor, in every SetOffset and twice in PerformMove, so a lazily
    /// evaluated sequence runs again each time and must yield the same elements on every pass.
    /// </summary>
    readonly IEnumerable<IPlanElement> planElements;
    /// <summary>
    /// Last pixel offset stored by SetOffset, already snapped to the grid; it stays (0,0) until the
    /// first call.
    /// </summary>
    Point offset;

    /// <summary>
    /// Zeroes the preview offset of every edit element of the moved plan elements, so the drag
    /// starts from their drawn positions and not from an offset left by an earlier drag.
    /// </summary>
    public PlanElementsMover(PlanningViewControl planningView, IEnumerable<IPlanElement> planElements, Point startMouseLocation) {
      this.planningView = planningView;
      this.planElements = planElements;
      StartMouseLocation = startMouseLocation;

      using (new UpdateLock(planningView)) {
        foreach (var pe in planElements) {
          foreach (var ee in planningView.PVDomTree.GetEditElementsForPlanElement(pe)) {
            ee.Offset = new Point(0, 0);
          }
        }
      }
    }

    /// <summary>
    /// Converts the pixel offset into plan units, snaps it to the grid and converts it back, so the
    /// preview moves only in whole grid steps; the (int) casts then truncate toward zero, so 15.7
    /// pixels becomes 15.
    /// </summary>
    public void SetOffset(Point newOffset) {
      // round to raster
      var offsetPosF = planningView.LogicalToPhysical(
        PlacementRaster.SnapToRaster(
        planningView.PhysicalToLogical((PointF)newOffset)
      ));
      this.offset = new Point((int)offsetPosF.X, (int)offsetPosF.Y);

      using (new UpdateLock(planningView)) {
        // A set, so an edit element shared by several moved plan elements gets its offset only
        // once.
        HashSet<IEditElement> editElements = new HashSet<IEditElement>();
        foreach (var pe in planElements) {
          foreach (var ee in planningView.PVDomTree.GetEditElementsForPlanElement(pe)) {
            editElements.Add(ee);
          }
        }
        // Ordinary edit elements receive the offset in this loop and drag handles and labels only
        // in the next one, so those two kinds are updated after everything else already has its
        // new offset.
        foreach (var ee in editElements) {
          if (ee is BaseDragHandleEditElement || ee is LabelEditElement) continue;
          ee.Offset = offset;
        }
        foreach (var ee in editElements) {
          if (ee is BaseDragHandleEditElement || ee is LabelEditElement) {
            ee.Offset = offset;
          }
        }
      }
    }

    /// <summary>
    /// Commits the drag. The stored offset is converted to plan units once, each shape is rebuilt
    /// at the moved position and submitted as a command, and the diagram is refreshed at the end.
    /// Called before any SetOffset, it uses the (0,0) offset.
    /// </summary>
    public void PerformMove() {
      Point point = new Point(offset.X, offset.Y) ;
      Vec2 logPoint = planningView.PhysicalToLogical((PointF)point);

      // move all vertices by space coords
      foreach (var planElement in planElements) {
        foreach (var ee in planningView.PVDomTree.GetEditElementsForPlanElement(planElement)) {
          // Preview offsets go back to zero because the rebuilt shape itself carries the
          // displacement from now on.
          ee.Offset = new Point(0, 0);
        }
        // Elements without a shape only get their offsets reset and produce no command.
        if (planElement.Shape != null) {
          // The current shape stays untouched; only the clone is changed and handed to the
          // command.
          IShape newShape = (IShape)planElement.Shape.Clone();
          ShapeVertex[] oldVertices = planElement.Shape.GetVertices();
          ShapeVertex[] newVertices = newShape.GetVertices();
          // If either vertex array is null, the clone is still submitted with its vertices
          // unchanged.
          if (oldVertices != null && newVertices != null) {
            // Indexes the clone's vertices by the original's count, so the clone needs at least as
            // many vertices in the same order, and the new positions only reach newShape if its
            // GetVertices returns its own vertices. Each vertex is snapped after adding the
            // offset: (10, 3) plus (16, 0) is (26, 3), which snaps to (24, 0). Off-grid vertices
            // are therefore pulled onto the grid.
            for (int i = 0; i < oldVertices.Length; i++) {
              newVertices[i].Position = PlacementRaster.SnapToRaster(oldVertices[i].Position + logPoint);
            }
          }
          SetShapeCommand command = new SetShapeCommand();
          command.PlanElement = planElement;
          command.NewShape = newShape;
          // Each element with a shape yields its own SetShapeCommand, added separately to the
          // shared CommandManager.
          CommandManager.Instance.Add(command);
        }
      }
      // update diagram
      foreach (var planElement in planElements) {
        // UpdateInTree runs only after the loop above has added every command, so each element is
        // refreshed against its new shape.
        foreach (var ee in planningView.PVDomTree.GetEditElementsForPlanElement(planElement)) {
          planningView.PVDomTree.UpdateInTree(ee);
        }
      }
    }

    public Point Offset {
      get { return offset; }
    }
    /// <summary>
    /// Enumeration of plan elements being moved by this instance
    /// </summary>
    public IEnumerable<IPlanElement> PlanElements {
      get { return planElements; }
    }
    /// <summary>
    /// Mouse position where the move started.
    /// </summary>
    public Point StartMouseLocation { get; set; }
  }

  /// <summary>
  /// Pens and brushes here are single shared instances, the readonly ones built at type
  /// initialisation and the connection-line ones on first use, so a caller must never dispose or
  /// alter them.
  /// </summary>
  internal static class Theme {
    /// <summary>
    /// Ghosted pens and brushes scale their base colour's alpha by ghostingAlpha / 255 with integer
    /// arithmetic.
    /// </summary>
    const byte ghostingAlpha = 64;
    const byte lightFixtureBaseAlpha = 255;

    static readonly Color backgroundColor = Color.White;
    static readonly Color dragHandleBorderColor = Color.Black;
    static readonly Color dragHandleColorInactive = Color.FromArgb(128, Color.White);
    static readonly Color dragHandleColorCurrent = Color.FromArgb(255, Color.GreenYellow);
    static readonly Color dragHandleColorError = Color.FromArgb(128, Color.Red);
    static readonly Pen dragHandleBorderPenNonGhosted = new Pen(Color.FromArgb(dragHandleBorderColor.A, dragHandleBorderColor));
    /// <summary>
    /// Black has alpha 255, so the ghosted border pen gets 255 * 64 / 255 = 64.
    /// </summary>
    static readonly Pen dragHandleBorderPenGhosted = new Pen(Color.FromArgb(dragHandleBorderColor.A * ghostingAlpha / 255, dragHandleBorderColor));
    /// <summary>
    /// These initialisers read colours through properties, and static fields initialise in textual
    /// order, so the colour fields they use must stay declared above; placed below, they would read
    /// an unset Color.
    /// </summary>
    static readonly Brush dragHandleBrushInactiveNonGhosted = new SolidBrush(Color.FromArgb(DragHandleColorInactive.A, DragHandleColorInactive));
    /// <summary>
    /// The inactive colour has alpha 128, so its ghosted brush gets 128 * 64 / 255 = 32 after
    /// truncation; the error brush works out the same and the current brush gives 64.
    /// </summary>
    static readonly Brush dragHandleBrushInactiveGhosted = new SolidBrush(Color.FromArgb(DragHandleColorInactive.A * ghostingAlpha / 255, DragHandleColorInactive));
    static readonly Brush dragHandleBrushErrorNonGhosted = new SolidBrush(Color.FromArgb(DragHandleColorError.A, DragHandleColorError));
    static readonly Brush dragHandleBrushErrorGhosted = new SolidBrush(Color.FromArgb(DragHandleColorError.A * ghostingAlpha / 255, DragHandleColorError));
    static readonly Brush dragHandleBrushCurrentNonGhosted = new SolidBrush(Color.FromArgb(DragHandleColorCurrent.A, DragHandleColorCurrent));
    static readonly Brush dragHandleBrushCurrentGhosted = new SolidBrush(Color.FromArgb(DragHandleColorCurrent.A * ghostingAlpha / 255, DragHandleColorCurrent));

    static readonly Color functionElementSelectorHeaderBackground = Color.LightGray;
    static readonly Color functionElementSelectorNormalItemBackground = Color.White;
    static readonly Color functionElementSelectorHoveredItemBackground = Color.White;
    static readonly Color functionElementSelectorFocusedItemBackground = Color.White;
    static readonly Color functionElementSelectorGrayedItemBackground = Color.FromArgb(240, 240, 240);
    static readonly Color functionElementSelectorNormalItemBorder = Color.White;
    static readonly Color functionElementSelectorFocusedItemBorder = Color.FromKnownColor(KnownColor.Highlight);
    static readonly Color functionElementSelectorTextColor = Color.Black;
    static readonly Color functionElementSelectorGrayedTextColor = Color.Gray;
    static readonly Brush functionElementSelectorHeaderBackgroundBrush = new SolidBrush(Color.LightGray);
    /// <summary>
    /// The same ordering rule applies: the selector colour fields above must already be set when
    /// these brushes and pens read them.
    /// </summary>
    static readonly Brush functionElementSelectorNormalItemBackgroundBrush = new SolidBrush(FunctionElementSelectorNormalItemBackground);
    /// <summary>
    /// The hovered background is 75 % of the hovered item colour and 25 % of the system highlight
    /// colour, fully opaque.
    /// </summary>
    static readonly Brush functionElementSelectorHoveredItemBackgroundBrush = new SolidBrush(BlendColors(FunctionElementSelectorHoveredItemBackground, Color.FromKnownColor(KnownColor.Highlight), 0.75));
    /// <summary>
    /// Half white and half black; the truncation in BlendColors turns 127.5 into 127, giving grey
    /// (127, 127, 127).
    /// </summary>
    static readonly Pen functionElementSelectorNormalItemBorderPen = new Pen(BlendColors(FunctionElementSelectorNormalItemBorder, Color.Black, 0.5));
    static readonly Pen functionElementSelectorFocusedItemBorderPen = new Pen(FunctionElementSelectorFocusedItemBorder);

    static readonly Color roomLabelColorNormal = Color.FromArgb(64, Color.Black);
    static readonly Color roomLabelColorSelected = Color.FromArgb(128, Color.FromKnownColor(KnownColor.Highlight));
    static readonly Color roomLabelTextColor = Color.White;
    static readonly Color roomLabelHighlightingColor = Color.FromArgb(0, 255, 0);
    static readonly Color roomLabelErrorneousColor = Color.FromArgb(255, 0, 0);
    static readonly Color roomLabelErrorneousTextColor = Color.White;
    static readonly Color roomLabelTextColorHighlighted = Color.FromKnownColor(KnownColor.HighlightText);
    static readonly Color roomHighlightingColor = Color.FromArgb(64, Color.FromKnownColor(KnownColor.Highlight));
    static readonly Color roomBackgroundColorNormal = Color.FromArgb(64, Color.White);
    static readonly Color roomBackgroundColorError = Color.FromArgb(64, Color.Red);
    static readonly Color deviceChannelLabelColorNormal = Color.FromArgb(128, Color.White);
    static readonly Color deviceChannelLabelColorSelected = Color.FromArgb(128, Color.FromKnownColor(KnownColor.Highlight));
    static readonly Color deviceChannelLabelTextColor = Color.Black;
    static readonly Color deviceChannelLabelHighlightingColor = Color.FromArgb(0, 255, 0);
    static readonly Color deviceChannelLabelErrorneousColor = Color.FromArgb(255, 0, 0);
    static readonly Color deviceChannelLabelErrorneousTextColor = Color.White;
    static readonly Color deviceChannelLabelTextColorHighlighted = Color.FromKnownColor(KnownColor.HighlightText);
    static readonly Color deviceChannelHightlightingColor = Color.FromArgb(64, Color.FromKnownColor(KnownColor.Highlight));
    static readonly Color deviceConnectionLineColor = Color.FromArgb(255, Color.DarkGray);
    /// <summary>
    /// Left null here and created by their getters on first access, then reused for the rest of the
    /// run.
    /// </summary>
    static Pen _deviceConnectionLineThickPen = null;
    static Pen _deviceConnectionLineThinnPen = null;
    static Brush _DeviceConnectionLineFloorLabelBrush = null;
    static Brush _DeviceConnectionLineFloorLabelTextBrush = null;
    static readonly Color doorToolCurrentLine = Color.FromArgb(128, Color.FromKnownColor(KnownColor.Highlight));
    /// <summary>
    /// Values are alpha, red, green, blue: a half-transparent frame colour and a
    /// quarter-transparent fill.
    /// </summary>
    static readonly Color deviceHighlightingFrameColor = Color.FromArgb(128, 206, 92, 0);
    static readonly Color deviceHighlightingBackColor = Color.FromArgb(64, 237, 212, 0);

    /// <summary>
    /// Mixes per channel, with k weighting color1 and 1 - k weighting color2. The alpha of both
    /// inputs is ignored and the three-argument FromArgb makes the result opaque. A k outside 0..1
    /// can push a channel outside 0..255, which FromArgb rejects with an exception.
    /// </summary>
    static Color BlendColors(Color color1, Color color2, double k) {
      double kinv = 1 - k;
      return Color.FromArgb(
        (int)(color1.R * k + color2.R * kinv),
        (int)(color1.G * k + color2.G * kinv),
        (int)(color1.B * k + color2.B * kinv)
      );
    }

    public static Color BackgroundColor {
      get { return backgroundColor; }
    }
    public static Color DragHandleColorInactive {
      get { return dragHandleColorInactive; }
    }
    public static Color DragHandleColorCurrent {
      get { return dragHandleColorCurrent; }
    }
    public static Color DragHandleColorError {
      get { return dragHandleColorError; }
    }

    public static Color RoomLabelColorNormal {
      get { return roomLabelColorNormal; }
    }
    public static Color RoomLabelColorSelected {
      get { return roomLabelColorSelected; }
    }
    public static Color RoomLabelTextColor {
      get { return roomLabelTextColor; }
    }
    public static Pen DragHandleBorderPenNonGhosted{
      get { return dragHandleBorderPenNonGhosted; }
    }
    public static Pen DragHandleBorderPenGhosted{
      get { return dragHandleBorderPenGhosted; }
    }
    public static Brush DragHandleBrushInactiveNonGhosted{
      get { return dragHandleBrushInactiveNonGhosted; }
    }
    public static Brush DragHandleBrushInactiveGhosted {
      get { return dragHandleBrushInactiveGhosted; }
    }
    public static Brush DragHandleBrushErrorNonGhosted {
      get { return dragHandleBrushErrorNonGhosted; }
    }
    public static Brush DragHandleBrushErrorGhosted {
      get { return dragHandleBrushErrorGhosted; }
    }
    public static Brush DragHandleBrushCurrentNonGhosted {
      get { return dragHandleBrushCurrentNonGhosted; }
    }
    public static Brush DragHandleBrushCurrentGhosted {
      get { return dragHandleBrushCurrentGhosted; }
    }

    public static Color DeviceChannelLabelColorNormal {
      get { return deviceChannelLabelColorNormal; }
    }
    public static Color DeviceChannelLabelColorSelected {
      get { return deviceChannelLabelColorSelected; }
    }
    public static Color DeviceChannelLabelTextColor {
      get { return deviceChannelLabelTextColor; }
    }
    public static Color DeviceChannelLabelHighlightingColor {
      get { return deviceChannelLabelHighlightingColor; }
    }
    public static Color DeviceChannelLabelErrorneousColor {
      get { return deviceChannelLabelErrorneousColor; }
    }
    public static Color DeviceChannelLabelErrorneousTextColor {
      get { return deviceChannelLabelErrorneousTextColor; }
    }
    public static Color DeviceChannelLabelTextColorHighlighted {
      get { return deviceChannelLabelTextColorHighlighted; }
    }
    public static Color DeviceChannelHightlightingColor {
      get { return deviceChannelHightlightingColor; }
    }
    public static Color RoomLabelHighlightingColor {
      get { return roomLabelHighlightingColor; }
    }
    /// <summary>
    /// Every get after the first returns the same Pen, so its width and colour are shared by all
    /// callers.
    /// </summary>
    public static Pen DeviceConnectionLineThickPen {
      get {
        if (_deviceConnectionLineThickPen == null) _deviceConnectionLineThickPen = new Pen(Color.Black, 2.33f);
        return _deviceConnectionLineThickPen;
      }
    }
    public static Pen DeviceConnectionLineThinnPen {
      get {
        if (_deviceConnectionLineThinnPen == null) _deviceConnectionLineThinnPen = new Pen(Color.White, 1.0f);
        return _deviceConnectionLineThinnPen;
      }
    }
    public static Brush DeviceConnectionLineFloorLabelBrush {
      get {
        if (_DeviceConnectionLineFloorLabelBrush == null) _DeviceConnectionLineFloorLabelBrush = new SolidBrush(Color.FromArgb(64, Color.Black));
        return _DeviceConnectionLineFloorLabelBrush;
      }
    }
    public static Brush DeviceConnectionLineFloorLabelTextBrush {
      get {
        if (_DeviceConnectionLineFloorLabelTextBrush == null) _DeviceConnectionLineFloorLabelTextBrush = new SolidBrush(Color.White); 
        return _DeviceConnectionLineFloorLabelTextBrush;
      }
    }
    public static Color RoomLabelErrorneousColor {
      get { return roomLabelErrorneousColor; }
    }
    public static Color RoomLabelErrorneousTextColor {
      get { return roomLabelErrorneousTextColor; }
    }
    public static Color RoomLabelTextColorHighlighted {
      get { return roomLabelTextColorHighlighted; }
    }
    public static Color RoomBackgroundColorNormal {
      get { return roomBackgroundColorNormal; }
    }
    public static Color RoomBackgroundColorError {
      get { return roomBackgroundColorError; }
    }
    public static Color DoorToolCurrentLine {
      get { return doorToolCurrentLine; }
    }
    public static Color RoomHighlightingColor {
      get { return roomHighlightingColor; }
    }
    public static Color DeviceHighlightingFrameColor {
      get { return deviceHighlightingFrameColor; }
    }
    public static Color DeviceHighlightingBackColor {
      get { return deviceHighlightingBackColor; }
    }
    public static byte GhostingAlpha {
      get { return ghostingAlpha; }
    }
    public static byte LightFixtureBaseAlpha {
      get { return lightFixtureBaseAlpha; }
    }
    public static Color FunctionElementSelectorHeaderBackground {
      get { return functionElementSelectorHeaderBackground; }
    }
    public static Color FunctionElementSelectorNormalItemBackground {
      get { return functionElementSelectorNormalItemBackground; }
    }
    public static Color FunctionElementSelectorHoveredItemBackground {
      get { return functionElementSelectorHoveredItemBackground; }
    }
    public static Color FunctionElementSelectorFocusedItemBackground {
      get { return functionElementSelectorFocusedItemBackground; }
    }
    public static Color FunctionElementSelectorGrayedItemBackground {
      get { return functionElementSelectorGrayedItemBackground; }
    }
    public static Color FunctionElementSelectorNormalItemBorder {
      get { return functionElementSelectorNormalItemBorder; }
    }
    public static Color FunctionElementSelectorFocusedItemBorder {
      get { return functionElementSelectorFocusedItemBorder; }
    }
    public static Color FunctionElementSelectorTextColor {
      get { return functionElementSelectorTextColor; }
    }
    public static Color FunctionElementSelectorGrayedTextColor {
      get { return functionElementSelectorGrayedTextColor; }
    }
    public static Brush FunctionElementSelectorHeaderBackgroundBrush {
      get { return functionElementSelectorHeaderBackgroundBrush; }
    }
    public static Pen FunctionElementSelectorNormalItemBorderPen {
      get { return functionElementSelectorNormalItemBorderPen; }
    }
    public static Pen FunctionElementSelectorFocusedItemBorderPen {
      get { return functionElementSelectorFocusedItemBorderPen; }
    }
    public static Brush FunctionElementSelectorNormalItemBackgroundBrush {
      get { return functionElementSelectorNormalItemBackgroundBrush; }
    }
    public static Brush FunctionElementSelectorHoveredItemBackgroundBrush {
      get { return functionElementSelectorHoveredItemBackgroundBrush; }
    }
  }
}
