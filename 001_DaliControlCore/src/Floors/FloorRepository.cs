using DaliControl.Core.Repository;

namespace DaliControl.Core.Floors {
    /// <summary>
    /// This class is a repository for IFloor elements contained in a core/runtime repository
    /// </summary>
    class FloorRepository : Repository<IFloor> {

    }
}
