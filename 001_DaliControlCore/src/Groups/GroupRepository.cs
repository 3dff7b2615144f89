using DaliControl.Core.Repository;

namespace DaliControl.Core.Groups {
    /// <summary>
    /// This class is a repository for IGroup elements
    /// </summary>
    class GroupRepository : Repository<IGroupCommon> {
    }
}
