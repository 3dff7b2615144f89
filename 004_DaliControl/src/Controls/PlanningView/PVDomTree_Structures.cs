/*
 * Holds an immutable record of what a hit test found and snaps plan coordinates to a fixed 8 by 8
 * grid. HitTestInfo takes every value in its constructor and only exposes them read-only, while
 * PlacementRaster keeps no state apart from the grid size that every caller snaps against.
 */
using System;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using GeometryLib;

namespace DaliControl.Controls.PlanningView {
  internal class HitTestInfo {
    HitTestType type;
    IEditElement editElement;
    int roomLineIndex;
    double positionAlongLine;

    public HitTestInfo(HitTestType type, IEditElement editElement, int roomLineIndex, double positionAlongLine) {
      this.type = type;
      this.editElement = editElement;
      this.roomLineIndex = roomLineIndex;
      this.positionAlongLine = positionAlongLine;
    }

    public override string ToString() {
      return string.Format("type={0} editElement={1} roomLineIndex={2}", type, editElement, roomLineIndex);
    }

    public HitTestType Type {
      get { return type; }
    }
    public IEditElement EditElement {
      get { return editElement; }
    }
    public int RoomLineIndex {
      get { return roomLineIndex; }
    }
    public double PositionAlongLine {
      get { return positionAlongLine; }
    }
  }

  internal static class PlacementRaster {
    static Vec2 rasterGridSize = new Vec2(8, 8);

    /// <summary>
    /// Each axis is divided by the grid size, rounded and scaled back up; Math.Round sends
    /// midpoints to the even neighbour, so 13 becomes 16, 4 becomes 0 and 12 becomes 16.
    /// </summary>
    public static Vec2 SnapToRaster(Vec2 point) {
      return new Vec2(
        Math.Round(point.X / rasterGridSize.X) * rasterGridSize.X,
        Math.Round(point.Y / rasterGridSize.Y) * rasterGridSize.Y
      );
    }

    /// <summary>
    /// Snaps both corners rather than the size, so every edge lies on the grid: X 3 with Width 10
    /// gives min 0 and max 16, since 13/8 rounds to 2, so the new width is 16.
    /// </summary>
    public static RectangleD SnapToRaster(RectangleD rect) {
      double minX = Math.Round(rect.X / rasterGridSize.X) * rasterGridSize.X;
      double minY = Math.Round(rect.Y / rasterGridSize.Y) * rasterGridSize.Y;
      double maxX = Math.Round((rect.X + rect.Width) / rasterGridSize.X) * rasterGridSize.X;
      double maxY = Math.Round((rect.Y + rect.Height) / rasterGridSize.Y) * rasterGridSize.Y;
      return new RectangleD(minX, minY, maxX - minX, maxY - minY);
    }

    public static Vec2 RasterGridSize {
      get { return rasterGridSize; }
    }
  }
}
