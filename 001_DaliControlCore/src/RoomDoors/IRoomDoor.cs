/*
 * A door on the edge of a room (placed by a RoomDoorPlacement).
 */
namespace DaliControl.Core
{
    public interface IRoomDoor : IPlanElement
    {
    }
}
