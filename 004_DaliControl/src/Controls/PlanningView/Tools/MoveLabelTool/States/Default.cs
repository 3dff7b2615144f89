/*
 * Idle state of the label tool. Hovering highlights the label under the pointer. A left press on a
 * label records the label, its plan element, the press point and the element's label offset, then
 * enters Moving, which measures the drag from those values.
 */
using System.Windows.Forms;

using DaliControl.Core.PlanElements;

using DaliControl.Resources.Controls.PlanningView;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Util;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.Tools.MoveLabelTool.States
{
    sealed internal class Default : BaseToolState<MoveLabelTool>
    {
        private static Default instance;

        private Default()
        {
        }

        public override void MouseDown(HandledMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Both references are cleared first, so a press that misses a label leaves nothing
            // marked as being dragged.
            Tool.LabelEditElementBeingDragged = null;
            Tool.PlanElementOfLabelBeingDragged = null;

            HitTestInfo hit = Tool.PlanningView.CalcHitTestInfo(e.Location);
            // A label hit whose edit element is not a LabelEditElement is treated as a miss.
            if (hit.Type != HitTestType.Label || !(hit.EditElement is LabelEditElement))
            {
                return;
            }

            Tool.LabelEditElementBeingDragged = hit.EditElement as LabelEditElement;
            Tool.PlanElementOfLabelBeingDragged = Tool.LabelEditElementBeingDragged.PlanElement;

            Tool.StartMouseLocation = e.Location;
            Tool.StartLabelOffset = Tool.LabelEditElementBeingDragged.PlanElement.LabelOffset;
            Tool.PlanningView.Cursor = Cursors.SizeAll;
            Tool.GotoState(Moving.Instance);
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            LabelEditElement labelEditElement = null;
            HitTestInfo hit = Tool.PlanningView.CalcHitTestInfo(e.Location);
            if (hit.Type == HitTestType.Label)
            {
                Tool.PlanningView.Cursor = Cursors.Arrow;
                // The cast yields null for a label hit of another edit element type, which is then
                // handled like no label at all.
                labelEditElement = hit.EditElement as LabelEditElement;
            }
            else
            {
                Tool.PlanningView.Cursor = CustomCursors.MoveLabel_Default;
            }
            // The highlight changes only when the hovered label changes. The previous label is
            // unhighlighted and the new one highlighted, each is invalidated, and the view is
            // redrawn once.
            if (labelEditElement != Tool.CurrentLabelEditElement)
            {
                if (Tool.CurrentLabelEditElement != null)
                {
                    Tool.CurrentLabelEditElement.Highlighted = false;
                    Tool.CurrentLabelEditElement.Invalidate();
                }

                Tool.CurrentLabelEditElement = labelEditElement;

                if (Tool.CurrentLabelEditElement != null)
                {
                    Tool.CurrentLabelEditElement.Highlighted = true;
                    Tool.CurrentLabelEditElement.Invalidate();
                }

                Tool.PlanningView.UpdateDrawing();
            }
        }

        // Singleton
        public static Default Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Default();
                }

                return instance;
            }
        }
    }
}
