/*
 * Lets a tool state nudge the selected plan elements with the arrow keys. Held keys are kept as a
 * bitmask, so several arrows can be held at once for diagonal steps, and each press adds one
 * raster step to the offset of a PlanElementsMover that the first press creates on the view. While
 * keys are held, the offset is only previewed and checked. When the last arrow is released, the
 * move is either committed with an undo marker or, if the geometry check fails, reverted to a zero
 * offset. Derived states can switch the whole behaviour off through DisableKeyArrowMover.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GeometryLib;
using DaliControl.Core.GeometryCheck;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools
{
    class KeyArrowMoverBaseState<T> : BaseToolState<T> where T : class, IStateMachine, ITool
    {
        /// <summary>
        /// Flag values, so held keys combine by bitwise or: Left and Up together give 5.
        /// </summary>
        [Flags]
        enum KeyPressArrowKey
        {
            Left = 1,
            Right = 2,
            Up = 4,
            Down = 8
        }

        /// <summary>
        /// Bits of the arrow keys currently held; zero means none is held.
        /// </summary>
        KeyPressArrowKey arrowKeysDown;

        public override void KeyDown(KeyEventArgs e)
        {
            if (disableKeyArrowMover)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    arrowKeysDown |= KeyCodeToKeyEnum(e.KeyCode);
                    // Only the first press of a nudge creates the mover, with a zero anchor; later
                    // presses, including key repeats, reuse it, so the offsets add up.
                    if (Tool.PlanningView.PlanElementsMover == null)
                    {
                        Tool.PlanningView.PlanElementsMover = new PlanElementsMover(
                            Tool.PlanningView, 
                            Tool.PlanningView.CalcEffectiveSelection(Tool.PlanningView.GetSelectedPlanElements()),
                            new Point(0, 0));
                    }
                    // Each KeyDown, auto-repeat included, applies one step at once.
                    KeyPress();

                    break;
                default:
                    break;
            }
        }

        public override void KeyPress()
        {
            if (disableKeyArrowMover)
            {
                return;
            }
            // Without a mover, or with no arrow held, there is nothing to step.
            if (Tool.PlanningView.PlanElementsMover == null || arrowKeysDown == 0)
            {
                return;
            }
            Point offset = Tool.PlanningView.PlanElementsMover.Offset;

            // The raster size is converted to screen units and clamped to at least 2 per axis, so
            // a step never rounds down to nothing: 0.6 becomes 2, while 7.8 is truncated to 7 by
            // the int casts below.
            PointF RasterInPhysical = Tool.PlanningView.LogicalToPhysical(PlacementRaster.RasterGridSize);

            if (RasterInPhysical.X < 2)
            {
                RasterInPhysical.X = 2;
            }
            if (RasterInPhysical.Y < 2)
            {
                RasterInPhysical.Y = 2;
            }

            // Opposite keys held together cancel out on that axis; with a step of 7, Right and
            // Down together add (7, 7).
            if ((arrowKeysDown & KeyPressArrowKey.Left) != 0)
            {
                offset.X -= (int)RasterInPhysical.X;
            }
            if ((arrowKeysDown & KeyPressArrowKey.Right) != 0)
            {
                offset.X += (int)RasterInPhysical.X;
            }
            if ((arrowKeysDown & KeyPressArrowKey.Up) != 0)
            {
                offset.Y -= (int)RasterInPhysical.Y;
            }
            if ((arrowKeysDown & KeyPressArrowKey.Down) != 0)
            {
                offset.Y += (int)RasterInPhysical.Y;
            }

            // neu zeichnen alt
            foreach (IPlanElement pe in Tool.PlanningView.PlanElementsMover.PlanElements)
            {
                foreach (IEditElement ee in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(pe))
                {
                    ee.Invalidate();
                }
            }

            // Invalidating both before and after the offset change repaints the area the elements
            // leave as well as the area they enter.
            Tool.PlanningView.PlanElementsMover.SetOffset(offset);

            // neu zeichnen neu
            foreach (IPlanElement pe in Tool.PlanningView.PlanElementsMover.PlanElements)
            {
                foreach (IEditElement ee in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(pe))
                {
                    ee.Invalidate();
                }
            }

            // Geometriecheck
            GeometryChecker2 checker = new GeometryChecker2(Tool.PlanningView);

            // During the nudge the check only highlights errors and placement changes; its result
            // is not used and nothing is committed until the keys are released.
            checker.Check();
            checker.HighlightGeometryErrors();

            checker.HighlightPlacementChanges();
        }

        public override void KeyUp(KeyEventArgs e)
        {
            if (disableKeyArrowMover)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    // Only the released key's bit is cleared; the nudge finishes when every arrow
                    // is up.
                    arrowKeysDown &= ~KeyCodeToKeyEnum(e.KeyCode);

                    if (arrowKeysDown == 0)
                    {  // move finished, 
                        using (new UpdateLock(Tool.PlanningView))
                        {


                            // The check runs on the previewed offset, before anything is actually
                            // moved.
                            if (CheckGeometry(Tool.PlanningView))
                            {
                                if (Tool.PlanningView.PlanElementsMover != null)
                                {
                                    // On commit the move is applied and the mover dropped, then a
                                    // fresh check decides whether placement updates run; the undo
                                    // marker is set in both cases.
                                    Tool.PlanningView.PlanElementsMover.PerformMove();
                                    Tool.PlanningView.PlanElementsMover = null;

                                    GeometryChecker2 checker = new GeometryChecker2(Tool.PlanningView);

                                    bool ok = checker.Check();
                                    checker.HighlightGeometryErrors();
                                    if (ok)
                                    {
                                        checker.HighlightPlacementChanges();
                                        checker.PerformPlacementUpdates();
                                    }

                                    CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningView.Tools.NewRectangleRoomTool2.MoveSelectedRoomsCommandDescription_Plural);
                                }
                            }
                            else if (Tool.PlanningView.PlanElementsMover != null)
                            {

                                // A failed check reverts the preview: the old and new areas are
                                // repainted around resetting the offset to zero, then the mover is
                                // dropped and the check rerun so the highlights match the unmoved
                                // elements.
                                foreach (IPlanElement pe in Tool.PlanningView.PlanElementsMover.PlanElements)
                                {
                                    foreach (IEditElement ee in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(pe))
                                    {
                                        ee.Invalidate();
                                    }
                                }

                                Tool.PlanningView.PlanElementsMover.SetOffset(new Point(0, 0));

                                foreach (IPlanElement pe in Tool.PlanningView.PlanElementsMover.PlanElements)
                                {
                                    foreach (IEditElement ee in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(pe))
                                    {
                                        ee.Invalidate();
                                    }
                                }

                                Tool.PlanningView.PlanElementsMover = null;
                                CheckGeometry(Tool.PlanningView);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps one arrow key to its flag; any other key throws ArgumentException, and both callers
        /// pass only the four arrow keys their switch lets through.
        /// </summary>
        private static KeyPressArrowKey KeyCodeToKeyEnum(Keys key)
        {
            switch (key)
            {
                case Keys.Left:
                    return KeyPressArrowKey.Left;
                case Keys.Right:
                    return KeyPressArrowKey.Right;
                case Keys.Up:
                    return KeyPressArrowKey.Up;
                case Keys.Down:
                    return KeyPressArrowKey.Down;
                default:
                    throw new ArgumentException();
            }
        }

		/// <summary>
		/// Runs a check and shows its errors without placement updates, returning whether the
		/// geometry is valid.
		/// </summary>
		private bool CheckGeometry(PlanningViewControl planningView)
		{
			GeometryChecker2 checker = new GeometryChecker2(planningView);

			bool ok = checker.Check();
			checker.HighlightGeometryErrors();

			return ok;
		}

        private bool disableKeyArrowMover;
        /// <summary>
        /// While true, every arrow-key handler here returns at once, including releases.
        /// </summary>
        protected bool DisableKeyArrowMover
        {
            get
            {
                return disableKeyArrowMover;
            }
            set
            {
                disableKeyArrowMover = value;
            }
        }

 
    }
}
