/*
 * Acts as the idle state of the arrow tool: it sets the cursor from what lies under the pointer,
 * starts either a rubber-band selection or an element move on a left press, and updates the
 * selection for a click. Through its base class the same state also nudges the selection with the
 * arrow keys. Selection changes go through the command manager on the selection named "Default",
 * except Ctrl-click toggles, which change the selection directly.
 */
using System;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Util;
using System.Diagnostics;
using DaliControl.Core;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;

namespace DaliControl.Controls.PlanningView.Tools.ArrowTool.States
{
    sealed class Default : KeyArrowMoverBaseState<ArrowTool>
    {
        Default()
        {
        }

        static Default instance;
        public static Default Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Default();
                }
                return instance;
            }
        }
 
        public override void MouseDown(HandledMouseEventArgs e)
        {
            base.MouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                // Hit test at the press point using the click tolerance and the tool's
                // HitTestFilterNoDoors filter.
                HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, Tool.HitTestFilterNoDoors);

                // Press point and mouse flag are stored on the tool for the states that follow
                // this press.
                Tool.MouseIsDown = true;
                Tool.MouseStartLocation = e.Location;

                switch (hitTestInfo.Type)
                {
                    case HitTestType.None:
                    case HitTestType.BackgroundImage:
                        // A press on empty space or the background clears the selection unless
                        // Ctrl is held, in which case the current selection is kept.
                        if (!Tool.CtrlIsDown)
                        {
                            using (new UpdateLock(Tool.PlanningView))
                            {
								ClearSelectionCommand cmd = new ClearSelectionCommand();
								cmd.Selection = SelectionManager.Instance.Get("Default");
                                DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Add(cmd);
                            }
                        }
                        Tool.GotoState(PreMoveSelectionRectangle.Instance);
                        break;
                    case HitTestType.PlanElement:
                    case HitTestType.Label:
                        // The state is switched before the clicked element's selection is handled.
                        Tool.GotoState(PreMoveSelectedElements.Instance);
                        HandleSimpleClickSelection(hitTestInfo);
                        break;

                    // Drag handles cause no state change here.
                    case HitTestType.DragHandle:
                        break;
                    default:
                        break;
                }
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            base.MouseMove(e);

            HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, Tool.HitTestFilterNoDoors);

            switch (hitTestInfo.Type)
            {
                case HitTestType.None:
                case HitTestType.BackgroundImage:
                    // Default cursor over empty space, move cursor over anything that can be hit.
                    Tool.PlanningView.Cursor = Cursors.Default;
                    break;

                case HitTestType.PlanElement:
                case HitTestType.Label:
                case HitTestType.DragHandle:
                    Tool.PlanningView.Cursor = Cursors.SizeAll;
                    break;

                default:
                    break;
            }
        }

        public override void KeyDown(KeyEventArgs e)
        {
            // The base handles arrow-key nudging first; Ctrl is then tracked from the event's
            // modifier flag on every key down and up.
            base.KeyDown(e);
            Tool.CtrlIsDown = e.Control;
        }

        public override void KeyUp(KeyEventArgs e)
        {
            base.KeyUp(e);
            Tool.CtrlIsDown = e.Control;
        }

        private void HandleSimpleClickSelection(HitTestInfo hitTestInfo)
        {
            Stopwatch sw = Stopwatch.StartNew();

            IPlanElement planElement = Tool.PlanningView.PVDomTree.GetPlanElementForEditElement(hitTestInfo.EditElement);

            // Ctrl-click toggles the element's membership directly on the selection, without
            // adding a command.
            if (Tool.CtrlIsDown)
            {
				Selection selection = SelectionManager.Instance.Get("Default");
				selection.Set(planElement, !selection.Contains(planElement));
                return;
            }

			// A plain click on an unselected element replaces the selection with that element; a
			// click on an already selected one leaves the whole current selection unchanged.
			if (!SelectionManager.Instance.Get("Default").Contains(planElement))
            {
                // Clearing and adding are two separate commands issued under one update lock.
                using (new UpdateLock(Tool.PlanningView))
                {
					ClearSelectionCommand clearCmd = new ClearSelectionCommand();
					clearCmd.Selection = SelectionManager.Instance.Get("Default");
                    DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Add(clearCmd);
					AddToSelectionCommand cmd = new AddToSelectionCommand();
					cmd.Selection = SelectionManager.Instance.Get("Default");
					cmd.Selectables = new ISelectable[] { planElement };
                    DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Add(cmd);
                }
            }

            sw.Stop();
        }
    }
}
