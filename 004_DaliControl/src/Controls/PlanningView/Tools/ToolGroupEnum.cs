/*
 * Groups planning tools into stand-alone, room, door, background and light fixture tools.
 */
#pragma warning disable 1591

namespace DaliControl.Controls.PlanningView.Tools {
  internal enum ToolGroupEnum
  {
    StandAlone,
    RoomTools,
    DoorTools,
    BackgroundTools,
    LightFixtureTools
  }
}
