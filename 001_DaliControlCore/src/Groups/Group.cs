/*
 * A group made from a group template: its subgroups (one per subgroup template, created by the
 * commands that add the group), the groupable device type it takes, and its name. Two groups are
 * equal when their DisplayId values match.
 */
using System;
using DaliControl.Core.Collections;
using DaliControl.Core.Selections;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Groups
{
    public class Group : GroupCommon, IGroup
    {
        private IGroupTemplate _groupTemplate;
        private ListWithEvents<ISubGroup> _subGroups = new ListWithEvents<ISubGroup>();

        public Group(IGroupTemplate groupTemplate)
            : base(GroupType.Group)
        {
            _groupTemplate = groupTemplate;
        }

        public event EventHandler<ListWithEventsEventArg<IGroupElement>> ElementSubGroupChanged;

        public IGroupTemplate GroupTemplate
        {
            get { return _groupTemplate; }
            set { _groupTemplate = value; }
        }

        public ListWithEvents<ISubGroup> SubGroups
        {
            get { return _subGroups; }
        }

        public string DefaultName
        {
            get { return _groupTemplate.Name; }
        }

        public override IGroupTemplateCommon GroupTemplateCommon
        {
            get { return _groupTemplate; }
        }

        public override string SortText
        {
            get { return Name; }
        }

        public override bool HasSubGroups
        {
            get { return _groupTemplate.HasSubgroups; }
        }

        public override IGroupableTemplate ActiveGroupable
        {
            get { return _groupTemplate.Groupable; }
        }

        public override string SymbolId
        {
            get { return _groupTemplate.SymbolId; }
        }

        public override string NamespaceID
        {
            get { return "Group"; }
        }

        public override bool Equals(ISelectable other)
        {
            Group group = other as Group;
            return group != null && DisplayId.Equals(group.DisplayId);
        }
    }
}
