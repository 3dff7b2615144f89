/*
 * A window on the edge of a room (placed by a RoomDoorPlacement).
 */
namespace DaliControl.Core.RoomWindows
{
    public interface IRoomWindow : IPlanElement
    {
    }
}
