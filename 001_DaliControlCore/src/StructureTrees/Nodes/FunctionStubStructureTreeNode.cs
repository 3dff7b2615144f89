/*
 * Shows a function template (stub) from the data as a fixed tree node. Its name cannot be edited,
 * so IsValidName accepts any text without checking. Display text, symbol and sort order come
 * straight from the stub, and the stub object itself is the node's identity. Group and virtual
 * device child nodes read this node's FunctionStub through their Parent to build their own
 * identity.
 */
using DaliControl.Core.Functions;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Ein Knoten für eine Funktionsvorlage.
    /// </summary>
    public class FunctionStubStructureTreeNode : BaseStructureTreeNode
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="function">Die Funktionsvorlage in den Daten.</param>
        public FunctionStubStructureTreeNode(IFunctionStub function)
            : base(function)
        {
        }
        public override bool IsValidName(string s)
        {
            return true;
        }
        /// <summary>
        /// Die Funktionsvorlage in den gespeicherten Daten.
        /// </summary>
        public IFunctionStub FunctionStub
        {
            get
            {
                return Data as IFunctionStub;
            }
        }
        /// <summary>
        /// Der anzuzeigende Text.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                return FunctionStub.Name;
            }
        }

        /// <summary>
        /// Gibt zurück, ob der Name bearbeitet werden kann.
        /// </summary>
        public override bool CanEditName
        {
            get { return false; }
        }

        public override string SymbolID
        {
            get { return FunctionStub.SymbolId; }
        }

        public override string SortText
        {
            // Sorting uses the stub's own SortText rather than the displayed name, so the tree
            // order can differ from alphabetical order.
            get { return FunctionStub.SortText; }
        }

        public override object IdentifyingData
        {
            get { return Data; }
        }
    }
}
