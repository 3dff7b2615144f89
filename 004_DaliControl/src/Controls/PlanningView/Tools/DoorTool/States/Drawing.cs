/*
 * Active while a new door is drawn along its wall: moves set its width, release finishes it and
 * Escape cancels it.
 */
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools.DoorTool.States
{
    internal sealed class Drawing : BaseToolState<DoorTool>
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
            Tool.UpdateNewDoor(Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y)));
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            Tool.GotoState(Default.Instance);
            Tool.EndNewDoor();
        }

        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Tool.CancelNewDoor();
                Tool.GotoState(Default.Instance);
            }
        }
    }
}
