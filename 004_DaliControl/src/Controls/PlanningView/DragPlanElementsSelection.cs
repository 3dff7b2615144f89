/*
 * Captures a drag of plan elements: the point where the drag began, an end point the caller moves
 * as the pointer travels, and a Selection built once from the dragged elements.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DaliControl.Core;
using DaliControl.Core.Selections;
using Selection = DaliControl.Core.Selections.Selection;

namespace DaliControl.Controls.PlanningView
{
    internal class DragPlanElementsSelection
    {
        #region Felder

        private Point dragStartLocation;
        private Point dragEndLocation;
        private Selection selection;

        #endregion
        #region Konstruktoren

        public DragPlanElementsSelection(IEnumerable<IPlanElement> planElementsSelection, Point dragStartLocation)
        {
            this.dragStartLocation = dragStartLocation;
            // The end starts equal to the start, so the drag offset is zero until DragEndLocation
            // is set.
            dragEndLocation = dragStartLocation;
            // Each plan element is cast to ISelectable when the sequence is enumerated.
            selection = new Selection(planElementsSelection.Cast<ISelectable>());
        }

        #endregion
        #region Eigenschaften

        public Point DragStartLocation
        {
            get { return dragStartLocation; }
        }

        public Point DragEndLocation
        {
            get { return dragEndLocation; }
            set { dragEndLocation = value; }
        }

        public Selection Selection
        {
            get { return selection; }
        }

        #endregion
    }
}
