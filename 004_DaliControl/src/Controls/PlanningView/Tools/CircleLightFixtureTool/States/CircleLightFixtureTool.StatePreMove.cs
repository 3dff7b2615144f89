/*
 * Gives the circle light fixture tool its pre-move state, reusing the shared drag-threshold logic
 * and returning to Default afterwards.
 */
using System.Windows.Forms;
using DaliControl.Core.LightFixtures;
using DaliControl.Core;
using System.Diagnostics.Contracts;
using DaliControl.Controls.PlanningView.Tools;

namespace DaliControl.Controls.PlanningView.Tools.CircleLightFixtureTool.States {
	internal sealed class PreMove : PlanElementTool_PreMove<CircleLightFixtureTool, Default> {
		private PreMove() : base(Default.Instance) {}

		private static PreMove instance;
		/// <summary>
		/// Created on first access and shared by every later caller.
		/// </summary>
		public static PreMove Instance {
			get {
				if (instance == null) {
					instance = new PreMove();
				}

				return instance;
			}
		}
	}
}
