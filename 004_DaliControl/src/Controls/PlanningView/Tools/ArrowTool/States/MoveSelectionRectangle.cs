/*
 * Tracks the rubber-band rectangle while the arrow tool drags over empty space. Each mouse move
 * rebuilds the rectangle from the press point and the pointer, converts it to logical units and
 * snaps it to the placement raster. Release returns to Default and repaints the area. Escape drops
 * the rectangle and restores the selection held in PreviousSelectedPlanElements through clear and
 * add commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GeometryLib;
using System.Linq;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;

namespace DaliControl.Controls.PlanningView.Tools.ArrowTool.States
{
    sealed class MoveSelectionRectangle : BaseToolState<ArrowTool>
    {
        MoveSelectionRectangle()
        {
        }
        static MoveSelectionRectangle instance;
        public static MoveSelectionRectangle Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MoveSelectionRectangle();
                }
                return instance;
            }
        }
        public override void MouseMove(HandledMouseEventArgs e)
        {
            Point start = Tool.MouseStartLocation;
            Point current = e.Location;
            // The two corners are normalized, so dragging in any direction gives a positive size:
            // start (50, 40) and pointer (20, 70) yield x 20, y 40, width 30, height 30.
            float x = Math.Min(start.X, current.X);
            float y = Math.Min(start.Y, current.Y);
            float width = Math.Max(start.X, current.X) - x;
            float height = Math.Max(start.Y, current.Y) - y;
            RectangleF rect = new RectangleF(x, y, width, height);

            // Stored in logical units and snapped, so the rectangle edges fall on raster lines.
            Tool.SelectionRectangle = PlacementRaster.SnapToRaster(Tool.PlanningView.PhysicalToLogical(rect));
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            Tool.GotoState(Default.Instance);
            // An empty rectangle needs no repaint; otherwise its logical bounds are converted back
            // to screen pixels for invalidation.
            if (!Tool.SelectionRectangle.IsEmpty)
            {
                Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(Tool.SelectionRectangle)));
            }
        }

        public override void KeyDown(KeyEventArgs e)
        {
            base.KeyDown(e);
            Tool.CtrlIsDown = e.Control;
            // Escape cancels the rubber band: the rectangle is emptied and the tool returns to
            // Default before the selection is restored.
            if (e.KeyCode == Keys.Escape)
            {
                Tool.SelectionRectangle = RectangleD.Empty;

                Tool.GotoState(Default.Instance);

                Dictionary<IPlanElement, bool> tmpDict = new Dictionary<IPlanElement, bool>();

                foreach (IPlanElement pe in Tool.PlanningView.CurrentBuilding.GetPlanElementsForFloor(Tool.PlanningView.CurrentFloor, PlanElementVisibility.AllVisibleObjects))
                {
                    tmpDict[pe] = false;
                }
                foreach (IPlanElement pe in Tool.PreviousSelectedPlanElements)
                {
                    tmpDict[pe] = true;
                }
                // The previous selection is restored as two commands, a clear of "Default"
                // followed by re-adding every element from PreviousSelectedPlanElements.
                ClearSelectionCommand cmd1 = new ClearSelectionCommand();
				cmd1.Selection = SelectionManager.Instance.Get("Default");
                CommandManager.Instance.Add(cmd1);
                AddToSelectionCommand cmd2 = new AddToSelectionCommand();
				cmd2.Selection = SelectionManager.Instance.Get("Default");
				cmd2.Selectables = Tool.PreviousSelectedPlanElements.Cast<ISelectable>().ToList();
                CommandManager.Instance.Add(cmd2);
            }
        }
        public override void KeyUp(KeyEventArgs e)
        {
            base.KeyUp(e);
            // Only the Ctrl state is tracked on release.
            Tool.CtrlIsDown = e.Control;
        }


    }
}
