/*
 * Numbered workflow views, where the explicit values skip 4, so they are not dense indexes.
 */
#pragma warning disable 1591

namespace DaliControl.Forms.Main {
  internal enum WorkflowView {
    CreatePlan = 0,
    PlaceDevices = 1,
    Grouping = 2,
    SetFunctions = 3,
    Download = 5,
    Visualize = 6,
    ReadInAndIdentify = 7
  }
}
