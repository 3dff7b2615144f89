/*
 * Active while a new helper line is being drawn. Each move sends the pointer position to the tool
 * as the line's end point and shows a valid or an invalid cursor, depending on whether the tool
 * accepted it. Release finishes the line, Escape cancels it, and holding Ctrl constrains the end
 * point.
 */
using System.Windows.Forms;

using GeometryLib;

using DaliControl.Core;
using DaliControl.Core.Shapes;
using DaliControl.Core.Rooms;

namespace DaliControl.Controls.PlanningView.Tools.HelperLineTool.States
{
    internal sealed class Drawing : BaseToolState<HelperLineTool>
    {
        /// <summary>
        /// Eight divisions of a full circle give 45-degree steps for the Ctrl snap.
        /// </summary>
        private const int NumCircleDivisions = 8;
        private static Drawing instance;

        /// <summary>
        /// Follows the Ctrl key from key events. The state is one shared instance, so the flag
        /// keeps its value between lines until the next key event.
        /// </summary>
        private bool ctrlIsDown;

        private Drawing()
        {
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            Vec2 logMousePos = Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));

            if (ctrlIsDown)
            {
                // The end point is first snapped to the nearest 45-degree direction from the line
                // start, then to the placement raster.
                logMousePos = PlacementRaster.SnapToRaster(Vec2.SnapToNearestAngle((((IPlanElement)Tool.NewLine).Shape as ILineShape).Start, logMousePos, NumCircleDivisions));
            }

            if (Tool.UpdateNewLine(logMousePos))
            {
                Tool.PlanningView.Cursor = Util.CustomCursors.NewHelperLine_Cross;
            }
            else
            {
                Tool.PlanningView.Cursor = Util.CustomCursors.NewHelperLine_Cross_Invalid;
            }
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            Tool.GotoState(Default.Instance);
            Tool.EndNewLine();
        }

        public override void KeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Tool.CancelNewLine();
                    Tool.GotoState(Default.Instance);
                    break;
            }

            ctrlIsDown = e.Control;
        }

        public override void KeyUp(KeyEventArgs e)
        {
            ctrlIsDown = e.Control;
        }

        // Singleton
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
    }
}
