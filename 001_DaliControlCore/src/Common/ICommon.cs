/*
 * A named model object of the project: id, name, symbol, rename rules and the dirty flag.
 */
using DaliControl.Core.Interfaces;

namespace DaliControl.Core.Common
{
    public interface ICommon : IEntity, IId, IUsedNames, ISymbolId
    {
        string Name { get; set; }
        bool CanRename { get; }
        bool CheckName(string name);
    }

    /// <summary>
    /// The symbol an object is drawn with; shared by ICommon and IDisplayName, so an object that is
    /// both has one SymbolId.
    /// </summary>
    public interface ISymbolId
    {
        string SymbolId { get; }
    }
}
