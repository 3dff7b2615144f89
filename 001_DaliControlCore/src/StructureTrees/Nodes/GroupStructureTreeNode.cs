/*
 * A group in the group tree; renamable where the group allows it, under the naming rules.
 */
using DaliControl.Core.Groups;
using DaliControl.Core.Names;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Tree node for one group. Naming goes through the group and NamingService, while symbol and
    /// help come from the group's template.
    /// </summary>
    public class GroupStructureTreeNode : BaseStructureTreeNode
    {
        public GroupStructureTreeNode(IGroup group)
            : base(group)
        {
        }

        public IGroup Group
        {
            // Group is read with "as", so it is null when Data is not an IGroup; none of the
            // members below guard that.
            get { return Data as IGroup; }
        }

        public override bool IsValidName(string s)
        {
            // Accepts the current name unchanged, otherwise only a name that passes the group's
            // CheckName and is free in NamingService.
            return Group.CheckName(s) && (s == Group.Name || NamingService.IsNameAvailable(s, Group));
        }

        public override string DisplayText
        {
            get { return Group.Name; }
        }

        public override string SortText
        {
            get { return Group.SortText; }
        }

        public override bool CanEditName
        {
            // The group itself decides whether it can be renamed, unlike the building node, which
            // always allows it.
            get { return Group.CanRename; }
        }

        public override string SymbolID
        {
            // Symbol and help are taken from the group's template, so all groups of one template
            // share an icon and a help page.
            get { return Group.GroupTemplate.SymbolId; }
        }

        public override string HelpContext
        {
            get { return Group.GroupTemplate.GroupHelpId; }
        }
    }
}
