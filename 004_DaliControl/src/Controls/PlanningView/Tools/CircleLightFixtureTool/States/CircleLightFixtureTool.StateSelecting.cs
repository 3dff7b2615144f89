/*
 * Selecting state of the circle light fixture tool; it reacts only to mouse release, which returns
 * the tool to Default.
 */
using System.Windows.Forms;
using DaliControl.Core.LightFixtures;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.VirtualDevices;
using System.Diagnostics.Contracts;

namespace DaliControl.Controls.PlanningView.Tools.CircleLightFixtureTool.States {
	internal sealed class Selecting : BaseToolState<CircleLightFixtureTool> {
		private Selecting() {}

		#region Public Event Methods

		public override void MouseUp(HandledMouseEventArgs e) {
			Tool.GotoState(Default.Instance);
		}

		#endregion

		private static Selecting instance;
		/// <summary>
		/// Created on first access and then shared, so every caller gets the same state object.
		/// </summary>
		public static Selecting Instance {
			get {
				if (instance == null) instance = new Selecting();
				return instance;
			}
		}

	}
}
