/*
 * Groups planning tools into stand-alone, room, door, background and light fixture tools.
 */
#pragma warning disable 1591

namespace DaliControl.Controls.PlanningView.Tools {
  internal enum ToolGroupEnum
  {
    Unknown = -1,
    StandAlone,
    Default_Group_Id = StandAlone,
    RoomTools,
    DoorTools,
    BackgroundTools,
    LightFixtureTools
  }
}
