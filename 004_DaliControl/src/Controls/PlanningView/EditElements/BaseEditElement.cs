/*
 * Shared base for the elements a user can select, drag or highlight in the planning view. Each
 * instance gets an increasing ID from a static counter. Setting a flag raises FlagsChanged only
 * when the value actually changes. Moving or hiding an element repaints the screen area of both
 * its offset and non-offset draw elements, before and after the change. Coordinate helpers pass
 * straight through to the owning PlanningViewControl.
 */
using System;
using System.Drawing;
using GeometryLib;
using DaliControl.Controls.PlanningView.DrawElements;
using System.Windows.Forms;
using System.Text;

namespace DaliControl.Controls.PlanningView.EditElements
{
  abstract class BaseEditElement : DaliControl.Controls.PlanningView.EditElements.IEditElement
  {
    #region static fields

    /// <summary>
    /// The counter is static and shared by every edit element, so each ID is unique within the
    /// process, counting up from 0.
    /// </summary>
    private static long nextUniqueID = 0;

    #endregion


    #region Fields

    private long uniqueID;
    private PlanningViewControl planningView;
    private Point offset;
    /// <summary>
    /// The value is written by ClearCachedBounds, but Bounds and GetNonOffsetBounds recalculate
    /// every time.
    /// </summary>
    private RectangleD cachedBounds;
    private bool highlighted;
    private bool inverseHighlighted;
    private bool error;
    private bool visible = true;

    #endregion


    #region Constructor

    public BaseEditElement(PlanningViewControl planningView)
    {
      this.planningView = planningView;
      uniqueID = nextUniqueID++;
    }

    #endregion


    #region Methods

    public virtual void ClearCachedBounds()
    {
      // Despite the name, this recalculates the non-offset bounds and stores them rather than
      // emptying the cache.
      cachedBounds = CalcNonOffsetBounds();
    }

    public virtual void Invalidate()
    {
      // A hidden element requests no repaint. For this reason the Visible setter calls this only
      // while the element is visible.
      if (!visible)
        return;
      IDrawElement _offsetDrawElement = GetOffsetDrawElement();
      IDrawElement _nonOffsetDrawElement = GetNonOffsetDrawElement();
      RectangleD _bounds = RectangleD.Empty;
      if (_offsetDrawElement != null)
      {
        _bounds = _offsetDrawElement.Bounds;
        // Each rectangle is grown by 1 logical unit on every side before it is converted to whole
        // pixels, so the outer edge of the drawing is repainted as well.
        _bounds.Inflate(1, 1);
        planningView.InvalidateDrawing(planningView.RectangleFToRectangle(planningView.LogicalToPhysical(_bounds)));
      }
      if (_nonOffsetDrawElement != null)
      {
        _bounds = _nonOffsetDrawElement.Bounds;
        _bounds.Inflate(1, 1);
        planningView.InvalidateDrawing(planningView.RectangleFToRectangle(planningView.LogicalToPhysical(_bounds)));
      }
    }

    public override string ToString()
    {
      StringBuilder _stringBuilder = new StringBuilder();
      
      // The output looks like "#7  Bounds=... S=False H=True IH=False E=False V=True". The two
      // spaces come from the separate " " and " Bounds=" appends.
      _stringBuilder.Append("#");
      _stringBuilder.Append(uniqueID.ToString());
      _stringBuilder.Append(" ");
      _stringBuilder.Append(" Bounds=");
      _stringBuilder.Append(Bounds);
      _stringBuilder.Append(" S=");
      _stringBuilder.Append(Selected);
      _stringBuilder.Append(" H=");
      _stringBuilder.Append(highlighted);
      _stringBuilder.Append(" IH=");
      _stringBuilder.Append(inverseHighlighted);
      _stringBuilder.Append(" E=");
      _stringBuilder.Append(error);
      _stringBuilder.Append(" V=");
      _stringBuilder.Append(visible);
      return _stringBuilder.ToString();
    }

    public virtual void UpdateAnimation(int currentAnimationTime)
    {
    }

    #endregion


    #region Propagators to PlanningViewControl

    public Color CoreColorToDrawingColor(Core.Color color)
    {
      return planningView.CoreColorToDrawingColor(color);
    }

    public PointF SnapToIntCoords(PointF point)
    {
      return planningView.SnapToIntCoords(point);
    }

    public PointF LogicalToPhysical(Vec2 point)
    {
      return planningView.LogicalToPhysical(point);
    }

    public RectangleF LogicalToPhysical(RectangleD rect)
    {
      return planningView.LogicalToPhysical(rect);
    }

    public Vec2 PhysicalToLogical(PointF point)
    {
      return planningView.PhysicalToLogical(point);
    }

    public RectangleD PhysicalToLogical(RectangleF rect)
    {
      return planningView.PhysicalToLogical(rect);
    }

    public Rectangle RectangleFToRectangle(RectangleF rect)
    {
      return planningView.RectangleFToRectangle(rect);
    }

    #endregion


    #region Events

    public event EventHandler<EditElementEventArgs> FlagsChanged;

    protected virtual void OnFlagsChanged()
    {
      // Return if there are no subscribers
      if (FlagsChanged == null)
        return;
      FlagsChanged(this, new EditElementEventArgs(this));
    }

    public event EventHandler<EditElementEventArgs> OffsetChanged;

    protected virtual void OnOffsetChanged()
    {
      // Return if there are no subscribers
      if (OffsetChanged == null)
        return;
      OffsetChanged(this, new EditElementEventArgs(this));
    }

    #endregion


    #region Properties

    public abstract bool Selected { get; }

    public virtual bool Highlighted
    {
      get { return highlighted; }
      set
      {
        // Update only if the property has changed
        if (highlighted != value)
        {
          highlighted = value;
          OnFlagsChanged();
        }
      }
    }

    public virtual bool InverseHighlighted
    {
      get { return inverseHighlighted; }
      set
      {
        // Update only if the property has changed
        if (inverseHighlighted != value)
        {
          inverseHighlighted = value;
          OnFlagsChanged();
        }
      }
    }

    public virtual bool Error
    {
      get { return error; }
      set
      {
        // Update only if the property has changed
        if (error != value)
        {
          error = value;
          OnFlagsChanged();
        }
      }
    }

    public virtual Point Offset
    {
      get { return offset; }
      set
      {
        if (offset != value)
        {
          // The old area is invalidated before the change and the new area after it, so both the
          // place the element left and the place it moved to are repainted. The DOM tree is
          // updated in between, so lookups use the new position.
          Invalidate();
          offset = value;
          PlanningView.PVDomTree.UpdateInTree(this);
          Invalidate();
          OnOffsetChanged();
        }
      }
    }

    public bool Visible
    {
      get { return visible; }
      set
      {
        if (visible != value)
        {
          // When the element goes from visible to hidden, Invalidate runs before the flag flips,
          // while the element still counts as visible. When it goes from hidden to visible,
          // Invalidate runs after. In both cases the visible area is repainted.
          if (visible)
            Invalidate();
          visible = value;
          if (visible)
            Invalidate();
          OnFlagsChanged();
        }
      }
    }
    public long UniqueID
    {
      get { return uniqueID; }
    }

    public abstract HitTestType HitTestType { get; }

    public abstract bool IsHitByRect(RectangleD clickRect, float tolerance);

    public abstract bool IsHitByRect(RectangleD clickRect, float tolerance, bool filledRooms);

    public abstract Cursor Cursor { get; }

    #endregion


    #region GeometryLib.IBounded Members

    /// <summary>
    /// The result is calculated freshly on each read: the non-offset bounds are moved by the
    /// physical Offset after it is converted to logical units.
    /// </summary>
    public RectangleD Bounds
    {
      get
      {
        RectangleD _bounds = CalcNonOffsetBounds();
        Vec2 offset = PlanningView.PhysicalToLogical(Offset);
        _bounds = new RectangleD(_bounds.X + offset.X, _bounds.Y + offset.Y, _bounds.Width, _bounds.Height);
        return _bounds;
      }
    }

    #endregion


    #region IEditElement Members

    public virtual bool IsAnimated
    {
      get { return false; }
    }

    protected PlanningViewControl PlanningView
    {
      get { return planningView; }
    }

    /// <summary>
    /// Return a drawing element that should be drawn using the Offset property of this edit element.
    /// </summary>
    public virtual IDrawElement GetOffsetDrawElement()
    {
      return null;
    }

    /// <summary>
    /// Return a drawing element that should be drawn using no offset ("wires are not moved with the dragging point").
    /// </summary>
    public virtual IDrawElement GetNonOffsetDrawElement()
    {
      return null;
    }

    public virtual RectangleD GetNonOffsetBounds()
    {
      return CalcNonOffsetBounds();
    }

    /// <summary>
    /// Subclasses return their bounds in logical units without the drag offset. Bounds,
    /// GetNonOffsetBounds and ClearCachedBounds all rely on this method.
    /// </summary>
    protected abstract RectangleD CalcNonOffsetBounds();

    #endregion


    #region IDisposable Members

    private bool isDisposed = false;

    /// <summary>
    /// DisposeCore can be reached from the finalizer as well as from Dispose, so overrides must
    /// cope with being called during finalization.
    /// </summary>
    ~BaseEditElement()
    {
      if (!isDisposed)
        DisposeCore();
    }

    /// <summary>
    /// This function disposes unmanaged resources held by the instance.
    /// </summary>
    public void Dispose()
    {
      if (!isDisposed)
      {
        DisposeCore();
        // The flag and SuppressFinalize make sure DisposeCore runs at most once through Dispose,
        // and that the finalizer skips it afterwards.
        isDisposed = true;
        GC.SuppressFinalize(this);
      }
    }

    protected virtual void DisposeCore()
    {
    }

    #endregion
  }
}
