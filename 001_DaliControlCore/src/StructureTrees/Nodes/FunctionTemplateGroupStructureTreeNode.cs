/*
 * Shows a group of function templates as a read-only tree node whose name, symbol and sort key all
 * come from the group object held in Data.
 */
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Ein Knoten für eine Funktionsvorlagengruppe.
    /// </summary>
    public class FunctionTemplateGroupStructureTreeNode : BaseStructureTreeNode
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="functionTemplateGroup">Die Funktionsvorlagengruppe in den Daten.</param>
        public FunctionTemplateGroupStructureTreeNode(IFunctionTemplateGroup functionTemplateGroup)
            : base(functionTemplateGroup)
        {
        }
        /// <summary>
        /// CanEditName is false, so no name is ever edited here and any text is reported as valid.
        /// </summary>
        public override bool IsValidName(string s)
        {
            return true;
        }

        public IFunctionTemplateGroup FunctionTemplateGroup
        {
            get
            {
                // This is a direct cast rather than as: if Data is not an IFunctionTemplateGroup,
                // an InvalidCastException is thrown here instead of null being returned.
                return (IFunctionTemplateGroup)Data;
            }
        }

        public override string DisplayText
        {
            get
            {
                return FunctionTemplateGroup.Name;
            }
        }

        public override bool CanEditName
        {
            get { return false; }
        }

        public override string SymbolID
        {
            get { return FunctionTemplateGroup.SymbolId; }
        }

        public override string SortText
        {
            get { return FunctionTemplateGroup.SortText; }
        }

        public override object IdentifyingData
        {
            get { return Data; }
        }
    }
}
