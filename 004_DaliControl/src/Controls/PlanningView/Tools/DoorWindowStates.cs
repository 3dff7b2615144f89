/*
 * The states that the door and window tools share; each tool has its own instance of each (the
 * type argument is the tool), and its own Default state, which these return to.
 * DoorWindowDrawing is active while a new door or window is drawn along its wall: moves set its
 * width, release finishes it and Escape cancels it. DoorWindowMoveDragHandle drives the drag of a
 * handle: moves go to the tool, a left release commits the drag (or the door's flip) and Escape
 * cancels it.
 */
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools
{
    internal sealed class DoorWindowDrawing<TTool> : BaseToolState<TTool> where TTool : BaseDoorWindowTool
    {
        private static DoorWindowDrawing<TTool> instance;

        private DoorWindowDrawing()
        {
        }

        public static DoorWindowDrawing<TTool> Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DoorWindowDrawing<TTool>();
                }
                return instance;
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            Tool.UpdateNewElement(Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y)));
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            Tool.GotoState(Tool.DefaultState);
            Tool.EndNewElement();
        }

        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Tool.CancelNewElement();
                Tool.GotoState(Tool.DefaultState);
            }
        }
    }

    internal sealed class DoorWindowMoveDragHandle<TTool> : BaseToolState<TTool> where TTool : BaseDoorWindowTool
    {
        private static DoorWindowMoveDragHandle<TTool> instance;

        private DoorWindowMoveDragHandle()
        {
        }

        public static DoorWindowMoveDragHandle<TTool> Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DoorWindowMoveDragHandle<TTool>();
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
            Tool.GotoState(Tool.DefaultState);
        }

        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Tool.CancelHandleDrag();
                Tool.GotoState(Tool.DefaultState);
            }
        }
    }
}
