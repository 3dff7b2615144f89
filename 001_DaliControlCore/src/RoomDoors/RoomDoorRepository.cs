/*
 * Repository of room doors that adds nothing to the generic base repository.
 */
using DaliControl.Core.Repository;

namespace DaliControl.Core.RoomDoors {
	class RoomDoorRepository : Repository.Repository<IRoomDoor> {
		public RoomDoorRepository()
			: base() {
		}
	}

}
