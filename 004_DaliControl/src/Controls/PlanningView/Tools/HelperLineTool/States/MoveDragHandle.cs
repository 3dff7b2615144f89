/*
 * Drives the drag of a helper-line node. Moves are forwarded to the tool, a left release commits
 * the drag and Escape cancels it; both return to the idle state.
 */
using System.Windows.Forms;

using GeometryLib;

using DaliControl.Controls.PlanningView.EditElements;

namespace DaliControl.Controls.PlanningView.Tools.HelperLineTool.States
{
    internal sealed class MoveDragHandle : BaseToolState<HelperLineTool>
    {
        private static MoveDragHandle instance;

        private MoveDragHandle()
        {
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            Tool.UpdateNodeDrag(e);
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            // Releases of other buttons are ignored, so the drag continues until the left button
            // is let go.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The drag is ended before the switch, so the tool finishes it while this state is
            // still current.
            Tool.EndNodeDrag(e);
            Tool.GotoState(Default.Instance);
        }

        public override void KeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Tool.CancelNodeDrag();
                    Tool.GotoState(Default.Instance);
                    break;
            }
        }

        // Singleton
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
    }
}
