/*
 * Singleton Selecting state of the polygon light fixture tool: it reacts only to the mouse button
 * being released, and then hands control back to the tool's Default state.
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.Tools.PolygonLightFixtureTool;

namespace DaliControl.Controls.PlanningView.Tools.PolygonLightFixtureTool.States {
	internal sealed class Selecting : BaseToolState<DaliControl.Controls.PlanningView.Tools.PolygonLightFixtureTool.PolygonLightFixtureTool> {
		private Selecting() {
		}

		private static Selecting instance;

		public override void MouseUp(HandledMouseEventArgs e) {
			Tool.GotoState(Default.Instance);
		}

		public static Selecting Instance {
			get {
				if (instance == null) {
					instance = new Selecting();
				}
				return instance;
			}
		}
	}
}
