/*
 * Repository of room windows that adds nothing to the generic base repository.
 */
using DaliControl.Core.Repository;

namespace DaliControl.Core.RoomWindows {
	class RoomWindowRepository : Repository.Repository<IRoomWindow> {
		public RoomWindowRepository()
			: base() {
		}
	}

}
