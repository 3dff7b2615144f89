/*
 * Event arguments that carry a single edit element, set at construction and exposed read-only to
 * handlers of events raised about that element.
 */
using System;

using GeometryLib;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal class EditElementEventArgs : EventArgs
    {
        IEditElement editElement;

        public EditElementEventArgs(IEditElement editElement)
        {
            this.editElement = editElement;
        }

        public IEditElement EditElement
        {
            get { return editElement; }
        }
    }
}
