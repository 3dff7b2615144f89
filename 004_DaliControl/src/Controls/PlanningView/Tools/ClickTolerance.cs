/*
 * Holds a fixed click tolerance of 2, exposed read-only.
 */
using System.Diagnostics.Contracts;

namespace DaliControl.Controls.PlanningView.Tools {
	internal static class ClickTolerance {
		const float tolerance = 2;

		public static float Tolerance {
			get {
				return tolerance;
			}
		}
	}
}
