/*
 * Kinds of planning-view targets a hit test can report, including drag handles.
 */
#pragma warning disable 1591

namespace DaliControl.Controls.PlanningView {
  public enum HitTestType {
    None, PlanElement, Label, DragHandle, BackgroundImage,
    RoomDoor, RoomDoorDragHandle,
    RoomWindowDragHandle, RoomWindow,
    HelperLineDragHandle
  }
}
