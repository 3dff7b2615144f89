/*
 * Shows a subgroup under a light-fixture node. Its name, sort key and symbol are read from the
 * subgroup's template, cast to IGroupTemplateCommon, and not from the subgroup itself, so all
 * subgroups made from one template show the same text. The name is fixed, and IsValidName accepts
 * anything.
 */
using DaliControl.Core.Groups;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Ein Knoten für eine Untergruppe in einem Leuchtenknoten.
    /// </summary>
    public class SubGroupStructureTreeNode : BaseStructureTreeNode
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="group">Die Untergruppe in den Daten.</param>
        public SubGroupStructureTreeNode(ISubGroup group)
            : base(group)
        {
        }

        public override bool IsValidName(string s)
        {
            return true;
        }

        /// <summary>
        /// Die Untergruppe in den Daten.
        /// </summary>
        public ISubGroup SubGroup
        {
            get
            {
                return Data as ISubGroup;
            }
        }
        /// <summary>
        /// Der anzuzeigende Text.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                // The cast requires SubGroupTemplate to implement IGroupTemplateCommon; otherwise
                // an InvalidCastException is thrown.
                return ((IGroupTemplateCommon)SubGroup.SubGroupTemplate).Name;
            }
        }

        public override string SortText
        {
            get { return ((IGroupTemplateCommon)SubGroup.SubGroupTemplate).SortText; }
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
            get { return ((IGroupTemplateCommon)SubGroup.SubGroupTemplate).SymbolId; }
        }

        public override object IdentifyingData
        {
            // Identity is the subgroup object, so subgroups that share a template still remain
            // distinct nodes.
            get { return Data; }
        }
    }
}
