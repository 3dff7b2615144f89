/*
 * A subgroup inside a group, whose name and sort text come from its template and cannot be
 * changed. Setting Parent keeps the SubGroups lists of the old and new parent in step. The
 * groupable it works with is taken from the parent's group template. Two subgroups count as equal
 * when their DisplayId values match.
 */
using System.Collections.Generic;
using DaliControl.Core.Buildings;
using DaliControl.Core.Functions;
using DaliControl.Core.Selections;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Groups
{
    public class SubGroup : GroupCommon, ISubGroup
    {
        #region Fields

        /// <summary>
        /// Supplies Name and SortText and is also exposed as the group template. Both constructors
        /// set it, and it never changes after that.
        /// </summary>
        private readonly ISubGroupTemplate _subGroupTemplate;

        private IGroup _parent;
        private IBuilding _building; // Needed when we add SubGroups via SubGroupCommandAdd.ExecIntern

        #endregion Fields

        #region Constructors

        public SubGroup(ISubGroupTemplate subGroupTemplate, IGroup parent, IBuilding building)
            : base(GroupType.SubGroup)
        {
            _subGroupTemplate = subGroupTemplate;
            _parent = parent;
            _building = building;
        }

        public SubGroup(ISubGroupTemplate subGroupTemplate) // Only Needed for isolated SubGroup
            : base(GroupType.SubGroup)
        {
            _subGroupTemplate = subGroupTemplate;
        }
        #endregion Constructors

        #region Properties

        public override bool CanRename
        {
            get { return false; }
        }

        public override string Name
        {
            get { return _subGroupTemplate.Name; }

            // Assignments are ignored, so Name always reflects the template, and CanRename returns
            // false to match.
            set
            {
                // not possible 
            }
        }

        /// <summary>
        /// Adds nothing, so a subgroup contributes no names to duplicate-name checks.
        /// </summary>
        public override void GetUsedNames(IList<string> result)
        {
        }

        /// <summary>
        /// Always accepts the name, since renaming is switched off through CanRename.
        /// </summary>
        public override bool CheckName(string name)
        {
            //not used -->CanRename
            return true;
        }

        public override string SortText
        {
            get { return _subGroupTemplate.SortText; }
        }

        public bool Equals(SubGroup other)
        {
            return DisplayId.Equals(other.DisplayId);
        }

        /// <summary>
        /// Any value that is not a SubGroup, null included, is never equal; otherwise the DisplayId
        /// comparison decides.
        /// </summary>
        public override bool Equals(ISelectable other)
        {
            if (!(other is SubGroup))
                return false;
            return Equals(other as SubGroup);
        }

        public IGroup Parent
        {
            get { return _parent; }

            // Removes this subgroup from the old parent's list and adds it to the new one's. The
            // Contains checks keep it from being listed twice, and assigning null only detaches
            // it.
            set
            {

                if (_parent != null && _parent.SubGroups.Contains(this))
                {
                    _parent.SubGroups.Remove(this);
                }
                if (value != null && !value.SubGroups.Contains(this))
                {
                    value.SubGroups.Add(this);
                }
                _parent = value;
            }
        }

        public ISubGroupTemplate SubGroupTemplate
        {
            get { return _subGroupTemplate; }
        }

        public override IGroupTemplateCommon GroupTemplateCommon
        {
            get { return SubGroupTemplate; }
        }

        public IBuilding Building
        {
            get { return _building; }

            set { _building = value; }
        }

        public override bool HasSubGroups
        {
            get { return false; }
        }

        /// <summary>
        /// Needs Parent to be set; the single-argument constructor leaves it null.
        /// </summary>
        public override IGroupableTemplate ActiveGroupable
        {
            get
            {
                return
                    Parent.GroupTemplate.Groupable;
            }
        }

        #endregion Properties
    }
}
