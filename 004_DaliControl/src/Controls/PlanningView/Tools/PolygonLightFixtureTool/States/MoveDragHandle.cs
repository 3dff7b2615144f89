/*
 * Drags a single drag handle of an existing element: moves and the left release are forwarded to
 * the tool's node drag methods with the handle under the cursor, or null. Release or Escape always
 * returns to Default.
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;

namespace DaliControl.Controls.PlanningView.Tools.PolygonLightFixtureTool.States
{
    internal sealed class MoveDragHandle : BaseToolState<PolygonLightFixtureTool>
    {
        #region Singleton
        private MoveDragHandle() { }
        public static MoveDragHandle Instance
        {
            get
            {
                if (instance == null)
                    instance = new MoveDragHandle();
                return instance;
            }
        }
        #endregion

        #region MouseMove
        public override void MouseMove(HandledMouseEventArgs e)
        {
            // This hit test uses no door and window filter, unlike Default.
            HitTestInfo info = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);
            Tool.UpdateNodeDrag(e, info.EditElement as PlanElementDragHandleEditElement);
        }
        #endregion

        #region MouseUp
        public override void MouseUp(HandledMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            HitTestInfo info = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);
            Tool.EndNodeDrag(e, info.EditElement as PlanElementDragHandleEditElement);

            Tool.GotoState(Default.Instance);
        }
        #endregion
        #region KeyDown
        public override void KeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        // Cancels the drag rather than ending it, then returns to Default.
                        Tool.CancelNodeDrag();
                        Tool.GotoState(Default.Instance);
                        break;
                    }
            }
        }
        #endregion

        private static MoveDragHandle instance = null;
    }
}
