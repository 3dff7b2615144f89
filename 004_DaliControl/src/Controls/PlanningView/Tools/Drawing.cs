/*
 * Handles input while a fixture is being drawn. Pointer moves resize the fixture and set the
 * cursor by its validity, a left release commits or cancels it, and Escape cancels it. Each of
 * these endings returns to Default.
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
         internal sealed class Drawing : BaseToolState<RectangleLightFixtureTool>
         {
            #region Singleton
            private static Drawing instance = null;

            private Drawing() { }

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
            #endregion

            #region Methods (override)
            /// <summary>
            /// Only a left release ends drawing; other buttons leave the fixture in progress.
            /// </summary>
            public override void MouseUp(HandledMouseEventArgs e)
            {
               if (e.Button != MouseButtons.Left)
               {
                  return;
               }

               // A shape smaller than one raster cell in either direction, or with zero area, is
               // cancelled without reaching EndNewLightFixture's checks and dialog.
               if (Tool.IsNewLightFixtureValid())
               {
                  Tool.EndNewLightFixture(e);
                  Tool.GotoState(Default.Instance);
               }
               else
               {
                  Tool.CancelNewLightFixture();
                  Tool.GotoState(Default.Instance);
               }
            }

            public override void MouseMove(HandledMouseEventArgs e)
            {
               // UpdateNewLightFixture moves Vertex2 on every call, so the outline follows the
               // pointer whether or not the shape is valid.
               if (Tool.UpdateNewLightFixture(e))
               {
                  Tool.PlanningView.Cursor = CustomCursors.RectangleLightFixture_Cross;
               }
               else
               {
                  Tool.PlanningView.Cursor = CustomCursors.RectangleLightFixture_Cross_Invalid;
               }
            }

            public override void KeyDown(KeyEventArgs e)
            {
               switch (e.KeyCode)
               {
                  case Keys.Escape:
                     Tool.CancelNewLightFixture();
                     Tool.GotoState(Default.Instance);
                     break;
               }
            }
            #endregion
         }
      }
   }
}
