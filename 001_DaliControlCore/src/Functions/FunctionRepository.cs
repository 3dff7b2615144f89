using DaliControl.Core.Repository;

namespace DaliControl.Core.Functions {
    /// <summary>
    /// This class is a repository for IFunction elements contained in a core/runtime repository
    /// </summary>
    class FunctionRepository : Repository<IFunction> {

    }
}
