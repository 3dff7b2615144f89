using DaliControl.Core.Repository;
using DaliControl.Core.Util;

namespace DaliControl.Core.HelperLines {
    /// <summary>
    /// This class is a repository for IHelperLine elements contained in a core/runtime repository
    /// </summary>
    class HelperLineRepository : Repository<IHelperLine> {
    }
}
