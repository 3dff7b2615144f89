/*
 * Drives the drag of a window handle: moves go to the tool, a left release commits the drag and
 * Escape cancels it; both return to the idle state.
 */
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools.WindowTool.States
{
    internal sealed class MoveDragHandle : BaseToolState<WindowTool>
    {
        private static MoveDragHandle instance;

        private MoveDragHandle()
        {
        }

        public static MoveDragHandle Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MoveDragHandle();
                }
                return instance;
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            Tool.UpdateHandleDrag(Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y)));
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Tool.EndHandleDrag();
            Tool.GotoState(Default.Instance);
        }

        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Tool.CancelHandleDrag();
                Tool.GotoState(Default.Instance);
            }
        }
    }
}
