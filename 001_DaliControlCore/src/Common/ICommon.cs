/*
 * A named model object of the project: id, name, symbol, rename rules and the dirty flag.
 */
using DaliControl.Core.Interfaces;

namespace DaliControl.Core.Common
{
    public interface ICommon : IEntity, IId, IUsedNames
    {
        string Name { get; set; }
        string SymbolId { get; }
        bool CanRename { get; }
        bool CheckName(string name);
    }
}
