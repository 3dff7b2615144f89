/*
 * Waits after a press for the first mouse move, which begins a selection rectangle. A move of any
 * size goes on to MoveSelectionRectangle, a release returns to Default, and key events keep the
 * Control flag current.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DaliControl.Core;

namespace DaliControl.Controls.PlanningView.Tools.ArrowTool.States {
	internal sealed class PreMoveSelectionRectangle : BaseToolState<ArrowTool> {
		private static PreMoveSelectionRectangle instance; 
		
		private PreMoveSelectionRectangle() {
		}

		public override void MouseMove(HandledMouseEventArgs e) {
			Tool.GotoState(MoveSelectionRectangle.Instance);
			// The selection at the start is stored in PreviousSelectedPlanElements, cleared first
			// so earlier entries do not remain; the GotoState above takes effect only after this
			// handler returns.
			Tool.PreviousSelectedPlanElements.Clear();
			Tool.PreviousSelectedPlanElements.AddRange(Tool.PlanningView.GetSelectedPlanElements());
		}

		public override void MouseUp(HandledMouseEventArgs e) {
			Tool.GotoState(Default.Instance);
		}

		public override void KeyDown(KeyEventArgs e) {
			base.KeyDown(e);
			Tool.CtrlIsDown = e.Control;
		}

		public override void KeyUp(KeyEventArgs e) {
			base.KeyUp(e);
			Tool.CtrlIsDown = e.Control;
		}

		public static PreMoveSelectionRectangle Instance {
			get {
				if (instance == null) {
					instance = new PreMoveSelectionRectangle();
				}
				return instance;
			}
		}

	}
}
