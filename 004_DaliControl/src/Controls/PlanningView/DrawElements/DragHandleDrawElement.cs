/*
 * Paints a drag handle as a filled square with a border, picking brush and pen from the Theme by
 * ghosting and by whether the handle is current, in error or inactive.
 */
using System.Drawing;
using DaliControl.Controls.PlanningView.EditElements;

namespace DaliControl.Controls.PlanningView.DrawElements
{
    class DragHandleDrawElement : BaseDrawElement
    {
        #region Felder

        private bool ghosted;

        #endregion
        #region Konstruktoren

        public DragHandleDrawElement(PlanningViewControl planningView, BaseDragHandleEditElement editElement, Point offset, bool ghosted)
            : base (planningView, editElement, offset)
        {
            this.ghosted = ghosted;
        }

        #endregion
        #region Methoden

        public override void Draw(Graphics g)
        {
            Pen border = ghosted ? Theme.DragHandleBorderPenGhosted : Theme.DragHandleBorderPenNonGhosted;
            BaseDragHandleEditElement dragHandleEditElement = EditElement as BaseDragHandleEditElement;

            // Current takes precedence over Error; brushes and pens belong to the Theme and are
            // not disposed here.
            Brush brush = null;
            if (dragHandleEditElement.Current)
            {
                brush = ghosted ? Theme.DragHandleBrushCurrentGhosted : Theme.DragHandleBrushCurrentNonGhosted;
            }
            else if (dragHandleEditElement.Error)
            {
                brush = ghosted? Theme.DragHandleBrushErrorGhosted : Theme.DragHandleBrushErrorNonGhosted;
            }
            else
            {
                brush = ghosted ? Theme.DragHandleBrushInactiveGhosted : Theme.DragHandleBrushInactiveNonGhosted;
            }


            RectangleF bounds = PlanningView.LogicalToPhysical(dragHandleEditElement.Bounds);
            // The fill is shifted half a pixel to land on whole pixels; the border then returns to
            // the original position and is shrunk by one so its outline stays within the handle's
            // bounds.
            bounds.Offset(-0.5f, -0.5f);
            g.FillRectangle(brush, bounds);

            bounds.Offset(0.5f, 0.5f);
            bounds.Width -= 1;
            bounds.Height -= 1;
            g.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        #endregion
    }
}
