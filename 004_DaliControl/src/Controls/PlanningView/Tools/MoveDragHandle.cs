/*
 * Runs a corner drag begun by Default. Each move passes the drag handle under the pointer to
 * UpdateNodeDrag; a release ends the drag with EndNodeDrag, and Escape cancels it. Both endings
 * return to Default.
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Controls.PlanningView.Tools.RectangleLightFixtureTool;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Util;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.Tools
{
   namespace RectangleLightFixtureTool
   {
      namespace States
      {
         internal sealed class MoveDragHandle : BaseToolState<RectangleLightFixtureTool>
         {
            #region Singleton
            private static MoveDragHandle instance = null;

            private MoveDragHandle() { }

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
            #endregion

            #region Methods (override)
            public override void MouseMove(HandledMouseEventArgs e)
            {
               // Unlike in Default, this hit test has no filter, so doors and windows count. When
               // no drag handle is under the pointer, the cast yields null.
               HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);

               Tool.UpdateNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);
            }

            public override void MouseUp(HandledMouseEventArgs e)
            {
               HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);

               // The drag is finished before the state returns to Default.
               Tool.EndNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);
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
            #endregion
         }
      }
   }
}
