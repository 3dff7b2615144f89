/*
 * A group-group template in the group tree: the heading under which the groups of its templates
 * are listed. Read-only.
 */
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Tree node wrapping a group-group template. Every member reads straight from the template,
    /// and nothing on it can be renamed.
    /// </summary>
    public class GroupGroupStructureTreeNode : BaseStructureTreeNode
    {
        public GroupGroupStructureTreeNode(IGroupGroupTemplate groupGroup)
            : base(groupGroup)
        {
        }

        public IGroupGroupTemplate GroupGroup
        {
            get { return (IGroupGroupTemplate)Data; }
        }

        public override bool IsValidName(string s)
        {
            // Accepts any text. Paired with CanEditName returning false, the node offers no
            // renaming, so nothing is checked against the naming rules.
            return true;
        }

        public override string DisplayText
        {
            get { return GroupGroup.Name; }
        }

        public override string SortText
        {
            // Sorting uses the template's own SortText, so the order of the headings can differ
            // from the alphabetical order of their names.
            get { return GroupGroup.SortText; }
        }

        public override bool CanEditName
        {
            get { return false; }
        }

        public override string SymbolID
        {
            get { return GroupGroup.SymbolId; }
        }

        public override string HelpContext
        {
            // Help comes from the template's HelpId. GroupStructureTreeNode instead uses the
            // GroupHelpId of its group's template.
            get { return GroupGroup.HelpId; }
        }
    }
}
