/*
 * Base for drag handles: fixed-size square markers placed at a logical Position that the user can
 * grab and move. While a drag is under way, the handle is drawn at the dragged offset and again at
 * its original place. Its size is fixed in pixels and converted back to logical units, so it looks
 * the same at any zoom. Subclasses supply the plan element, the index and the hit-test details.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.EditElements
{
  abstract class BaseDragHandleEditElement : BaseEditElement
  {
    #region Constructor

    public BaseDragHandleEditElement(PlanningViewControl planningView, object tag)
      : base(planningView)
    {
      this.tag = tag;
    }

    #endregion


    #region Methods

    public override string ToString()
    {
      return base.ToString() + " tag=" + tag.ToString();
    }

    /// <summary>
    /// Return a drawing element that should be drawn using the Offset property of this edit element.
    /// </summary>
    public override IDrawElement GetOffsetDrawElement()
    {
      // The draw element is created once and reused. Its Offset is copied from this handle on
      // every call, so it always follows the current drag.
      if (offsetDrawElement == null)
        offsetDrawElement = new DragHandleDrawElement(PlanningView, this, Offset, false);
      offsetDrawElement.Offset = Offset;
      if (!Visible)
        return null;
      return offsetDrawElement;
    }

    /// <summary>
    /// Return a drawing element that should be drawn using no offset ("wires are not moved with the dragging point").
    /// </summary>
    public override IDrawElement GetNonOffsetDrawElement()
    {
      if (nonOffsetDrawElement == null)
        nonOffsetDrawElement = new DragHandleDrawElement(PlanningView, this, new Point(0, 0), true);
      // The copy at the original place is only needed while the handle is displaced. With a zero
      // offset, it would sit on top of the offset copy.
      if (!Visible || (offset.X == 0 && offset.Y == 0))
        return null;
      return nonOffsetDrawElement;
    }

    protected override RectangleD CalcNonOffsetBounds()
    {
      cachedDragHandleBounds = CalcDragHandleBounds();
      // The handle rectangle is built in pixels and converted to logical units, so it stays 10×10
      // physical units at any zoom level.
      return base.PhysicalToLogical(cachedDragHandleBounds);
    }

    private RectangleF CalcDragHandleBounds()
    {
      PointF _position = PlanningView.LogicalToPhysical(Position);
      _position = PlanningView.SnapToIntCoords(_position);
      // The square is centred on the snapped position. Example: a position that snaps to (50, 20)
      // gives the rectangle (45, 15, 10, 10).
      return new RectangleF((float)(_position.X - DragHandleRectSize.Width / 2), (float)(_position.Y - DragHandleRectSize.Height / 2), DragHandleRectSize.Width, DragHandleRectSize.Height);
    }

    public override bool IsHitByRect(RectangleD rect, float tolerance)
    {
      return IsHitByRect(rect, tolerance, false);
    }

    public override bool IsHitByRect(RectangleD rect, float tolerance, bool filledRooms)
    {
      // Tolerance and filledRooms are not used. A visible handle is hit when its offset bounds
      // intersect the rectangle.
      if (!Visible)
        return false;
      return Bounds.IntersectsWith(rect);
    }

    #endregion


    #region Properties

    public override HitTestType HitTestType
    {
      get { return HitTestType.DragHandle; }
    }

    /// <summary>
    /// Determines whether this dragging handle is the current dragging handle.
    /// </summary>
    public bool Current
    {
      get { return current; }
      set
      {
        if (current != value)
        {
          current = value;
          // The old and new look of the handle differ, so its area is invalidated and the drawing
          // is updated at once.
          Invalidate();
          PlanningView.UpdateDrawing();
        }
      }
    }

    public object Tag
    {
      get { return tag; }
    }
    
    public override bool Selected
    {
      get { return false; }
    }

    public override System.Windows.Forms.Cursor Cursor
    {
      get { return Cursors.Cross; }
    }

    /// <summary>
    /// This override keeps its own offset field and skips the base setter. Moving a handle
    /// therefore causes no repaint, DOM tree update or OffsetChanged event.
    /// </summary>
    public override Point Offset
    {
      get { return offset; }
      set { offset = value; }
    }

    protected Vec2 Position
    {
      get { return position; }
      set
      {
        // The order matches the base Offset setter: the old area is repainted, the tree is updated
        // for the new position, then the new area is repainted and the drawing refreshed.
        if (position != value)
        {
          Invalidate();
          position = value;
          PlanningView.PVDomTree.UpdateInTree(this);
          Invalidate();
          PlanningView.UpdateDrawing();
        }
      }
    }

    public abstract int Index { get; }

    public abstract IPlanElement PlanElement { get; }

    #endregion


    #region Fields

    static readonly SizeF DragHandleRectSize = new SizeF(10, 10);
    private bool current;
    private object tag;
    /// <summary>
    /// The start position lies well off the plan, so a handle whose position has not been set yet
    /// sits out of normal view.
    /// </summary>
    private Vec2 position = new Vec2(-100, -100);
    private RectangleF cachedDragHandleBounds;
    private DragHandleDrawElement offsetDrawElement;
    private DragHandleDrawElement nonOffsetDrawElement;
    private Point offset;

    #endregion
  }
}
