/*
 * Waits in the helper line tool after a mouse press and turns the press into a drag-and-drop move
 * once the pointer has travelled far enough. It builds a mover for the effective selection and
 * runs a blocking DoDragDrop. It then returns the tool to Default and either discards the offset
 * or commits the move, checks the geometry and sets an undo marker. A mouse release before the
 * threshold simply returns to Default.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DaliControl.Util;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.Tools.ArrowTool.States;
using GeometryLib;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core;

namespace DaliControl.Controls.PlanningView.Tools.HelperLineTool.States
{
    sealed class PreMove : BaseToolState<HelperLineTool>
    {
        PreMove()
        {
        }

        /// <summary>
        /// One shared instance serves every use, since the state keeps no fields of its own.
        /// </summary>
        static PreMove instance;
        public static PreMove Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PreMove();
                }
                return instance;
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            IEnumerable<IPlanElement> selectedPlanElements = Tool.PlanningView.GetSelectedPlanElements();
            // The drag data carries the selected elements and the press point in screen
            // coordinates.
            DragPlanElementsSelection selection = new DragPlanElementsSelection(
                selectedPlanElements,
                Tool.PlanningView.DrawingPanelPointToScreen(Tool.MouseStartLocation));
            Point screenPos = e.Location;
            Point offset = new Point(screenPos.X - Tool.MouseStartLocation.X, screenPos.Y - Tool.MouseStartLocation.Y);
            // Dead zone of half the system drag size on each axis: with a 4 by 4 drag size, an
            // offset of (1, -1) returns here, while (2, 0) starts the drag.
            if ((Math.Abs(offset.X) < SystemInformation.DragSize.Width / 2) &&
                (Math.Abs(offset.Y) < SystemInformation.DragSize.Height / 2))
            {
                return;
            }
            DataObject dataObject = new DataObject();

            dataObject.SetData(typeof(DragPlanElementsSelection), selection);

            // The mover is anchored at the current pointer position in screen coordinates and is
            // set on the view before DoDragDrop, which blocks until the drop ends; it is read
            // again afterwards.
            Tool.PlanningView.PlanElementsMover = new PlanElementsMover(Tool.PlanningView, Tool.PlanningView.CalcEffectiveSelection(selectedPlanElements), Tool.PlanningView.DrawingPanelPointToScreen(e.Location));

            

            DragDropEffects effect = Tool.PlanningView.DoDragDrop(dataObject, DragDropEffects.Move | DragDropEffects.Copy);

            // State and mouse flag are reset before the result is handled, so the tool is idle
            // whatever the outcome.
            Tool.GotoState(Default.Instance);
            Tool.MouseIsDown = false;

            Tool.PlanningView.ResetDrawDraggedElements();
            switch (effect)
            {
                // A cancelled drag or a copy leaves the elements where they were: the preview
                // offset is zeroed and highlight, inverse highlight and error marks are cleared on
                // their edit elements before the geometry is checked again.
                case DragDropEffects.None:
                case DragDropEffects.Copy:
                    Tool.PlanningView.PlanElementsMover.SetOffset(new Point(0, 0));
                    foreach (IPlanElement pe in Tool.PlanningView.PlanElementsMover.PlanElements)
                    {
                        foreach (DaliControl.Controls.PlanningView.EditElements.IEditElement ee in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(pe))
                        {
                            ee.Highlighted = false;
                            ee.InverseHighlighted = false;
                            ee.Error = false;
                        }
                    }
                    Tool.PlanningView.PlanElementsMover = null;

                    Tool.CheckGeometry(null);

                    break;
                case DragDropEffects.Move:
                // The update lock groups the move, the check and the placement updates into one
                // redraw.
                using (new UpdateLock(Tool.PlanningView))
                {

                    // The move is applied first; zeroing the offset and dropping the mover then
                    // stop the preview from shifting the drawing any further.
                    Tool.PlanningView.PlanElementsMover.PerformMove();

                    Tool.PlanningView.PlanElementsMover.SetOffset(new Point(0, 0));
                    Tool.PlanningView.PlanElementsMover = null;

                    GeometryChecker2 checker = new GeometryChecker2(Tool.PlanningView);

                    bool ok = checker.Check();

                    checker.HighlightGeometryErrors();

                    // Placement updates run only when the check passes, but the marker below is
                    // set either way.
                    if (ok)
                    {
                        checker.HighlightPlacementChanges();
                        checker.PerformPlacementUpdates();
                    }

                    CommandManager.Instance.SetMarker(Tool.Resources.GetString("MoveHelperLine"));

                } // END OF "using (new UpdateLock(Tool.PlanningView))" ...............................
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A release before the drag threshold is crossed ends the press without moving anything.
        /// </summary>
        public override void MouseUp(HandledMouseEventArgs e)
        {
            Tool.GotoState(Default.Instance);
        }

    }
}
