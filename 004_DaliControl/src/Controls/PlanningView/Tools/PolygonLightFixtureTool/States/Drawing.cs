/*
 * Active while a new outline is drawn: each mouse move moves the free point and sets the cursor
 * from its validity. Each left click either commits a closed outline and returns to Default, or
 * adds a corner if the outline is valid. Escape cancels the fixture.
 */
using DaliControl.Util;
using DaliControl.Forms;
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools.PolygonLightFixtureTool.States
{
    internal sealed class Drawing : BaseToolState<PolygonLightFixtureTool>
    {
        #region Singleton

        private Drawing() { }

        public static Drawing Instance
        {
            get
            {
                if (instance == null)
                    instance = new Drawing();
                return instance;
            }
        }

        #endregion

        #region MouseDown

        /// <summary>
        /// A closed outline is committed; otherwise a corner is added only if
        /// IsNewLightFixtureValid allows it, and an invalid click does nothing.
        /// </summary>
        public override void MouseDown(HandledMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (Tool.IsNewLightFixtureClosed())
            {
                Tool.EndNewLightFixture(e);
                Tool.GotoState(Default.Instance);
            }
            else if (Tool.IsNewLightFixtureValid())
            {
                Tool.ExtendNewLightFixture(e); // this is to prepare a new shape line for the next point
            }
        }

        #endregion

        #region MouseMove

        public override void MouseMove(HandledMouseEventArgs e)
        {
            if (Tool.UpdateNewLightFixture(e, ctrlIsDown)) // update the shape with the new point, if possible
            {
                Tool.PlanningView.Cursor = CustomCursors.PolygonLightFixture_Cross;
            }
            else
            {
                Tool.PlanningView.Cursor = CustomCursors.PolygonLightFixture_Cross_Invalid;
            }
        }

        #endregion

        #region Key Events

        public override void KeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        Tool.CancelNewLightFixture();
                        Tool.GotoState(Default.Instance);

                        break;
                    }
            }
            // Taken from every key event, so Ctrl turns angle snapping on and off for the
            // following mouse moves.
            ctrlIsDown = e.Control;
        }

        public override void KeyUp(KeyEventArgs e)
        {
            ctrlIsDown = e.Control;
        }

        #endregion

        #region Instance variables

        private static Drawing instance = null;

        /// <summary>
        /// Held on the singleton, so it keeps its value between drawings until the next key event.
        /// </summary>
        bool ctrlIsDown = false;

        #endregion
    }
}
