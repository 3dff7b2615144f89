/*
 * Presents a function from the data as a renamable tree node. A name is validated in two stages:
 * the function's own CheckName must accept the text, and only a changed name is then looked up in
 * NamingService, so keeping the current name always succeeds. The symbol and the help context come
 * from the function's template rather than from the function itself.
 */
using DaliControl.Core.Functions;
using DaliControl.Core.Names;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Ein Knoten für Funktionen.
    /// </summary>
    public class FunctionStructureTreeNode : BaseStructureTreeNode
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="function">Die Funktion in den Daten.</param>
        public FunctionStructureTreeNode(IFunction function)
            : base(function)
        {
        }

        /// <summary>
        /// The format check runs first, so an invalid text is rejected without querying
        /// NamingService at all.
        /// </summary>
        public override bool IsValidName(string s)
        {
            if (!Function.CheckName(s))
            {
                return false;
            }
            if (s != Function.Name)
            {
                return NamingService.IsNameAvailable(s, Function);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Die Funktion in den gespeicherten Daten.
        /// </summary>
        public IFunction Function
        {
            get
            {
                return Data as IFunction;
            }
        }
        /// <summary>
        /// Der anzuzeigende Text.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                return Function.Name;
            }
        }

        /// <summary>
        /// Gibt zurück, ob der Name bearbeitet werden kann.
        /// </summary>
        public override bool CanEditName
        {
            get { return true; }
        }

        public override string SymbolID
        {
            get { return Function.FunctionTemplate.SymbolId; }
        }

        public override string HelpContext
        {
            get { return Function.FunctionTemplate.FunctionHelpId; }
        }

        public override object IdentifyingData
        {
            // Identity is the function object itself, so two nodes for the same function compare
            // as the same.
            get { return Data; }
        }
    }
}
