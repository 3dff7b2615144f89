/*
 * Active while a new window is drawn along its wall: moves set its width, release finishes it and
 * Escape cancels it.
 */
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools.WindowTool.States
{
    internal sealed class Drawing : BaseToolState<WindowTool>
    {
        private static Drawing instance;

        private Drawing()
        {
        }

        public static Drawing Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Drawing();
                }
                return instance;
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            Tool.UpdateNewWindow(Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y)));
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            Tool.GotoState(Default.Instance);
            Tool.EndNewWindow();
        }

        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Tool.CancelNewWindow();
                Tool.GotoState(Default.Instance);
            }
        }
    }
}
