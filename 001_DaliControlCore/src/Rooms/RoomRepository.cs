/*
 * Repository of rooms that adds nothing to the generic base repository.
 */
using DaliControl.Core.Repository;

namespace DaliControl.Core.Rooms {
	class RoomRepository : Repository.Repository<IRoom> {
		public RoomRepository()
			: base() {
		}
	}

}
