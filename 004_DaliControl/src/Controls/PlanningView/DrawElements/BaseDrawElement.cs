/*
 * Base for elements that paint an edit element. It holds the owning view, the edit element and a
 * pixel offset, and derives the bounds from them; subclasses supply only the painting.
 */
using System.Drawing;
using DaliControl.Controls.PlanningView.EditElements;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.DrawElements
{
  abstract class BaseDrawElement : IDrawElement
  {
    #region Fields

    private PlanningViewControl planningView;
    private IEditElement editElement;
    private Point offset;

    #endregion


    #region Constructor

    public BaseDrawElement(PlanningViewControl planningView, IEditElement editElement, Point offset)
    {
      this.planningView = planningView;
      this.editElement = editElement;
      this.offset = offset;
    }

    #endregion


    #region Properties

    public PlanningViewControl PlanningView
    {
      get { return planningView; }
    }

    public IEditElement EditElement
    {
      get { return editElement; }
    }

    public Point Offset
    {
      get { return offset; }
      set { offset = value; }
    }

    public bool VisibleInPlan
    {
      get { return true; }
    }

    /// <summary>
    /// SortKey is only stored here, and any ordering by it happens outside this class.
    /// </summary>
    public int SortKey { get; set; }

    /// <summary>
    /// Bounds are the edit element's unmoved bounds shifted by Offset. Offset is in physical units,
    /// so it is converted to logical units first, and a dragged element's bounds move with the
    /// mouse.
    /// </summary>
    public virtual RectangleD Bounds
    {
      get
      {
        RectangleD _bounds = EditElement.GetNonOffsetBounds();
        _bounds.Offset(PlanningView.PhysicalToLogical(Offset));
        return _bounds;
      }
    }

    #endregion


    #region Methods

    public abstract void Draw(Graphics g);

    #endregion
  }
}
