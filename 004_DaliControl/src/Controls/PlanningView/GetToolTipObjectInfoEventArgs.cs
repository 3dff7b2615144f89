/*
 * Declares the handler type for GetToolTipObjectInfoEventArgs events in the planning view.
 */
#pragma warning disable 1591

namespace DaliControl.Controls.PlanningView {
  public delegate void GetToolTipObjectInfoEventHandler(object sender, GetToolTipObjectInfoEventArgs e);

}
