/*
 * Creates a group from a group template as an undoable command. PrepareExecute builds the group
 * and names it, either from DefaultName without asking or from the template name after a rename
 * prompt that the user can cancel, and creates one subgroup for each subgroup template. Execute
 * stores the group and its subgroups in the group repository. Unexecute removes the subgroups and
 * then the group.
 */
using XmlLibraryMappingFunctions;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Names;
using DaliControl.Core.Repository;
using DaliControl.Core.Buildings;
using DaliControl.Core.Resources.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Devices;

namespace DaliControl.Core.Groups.Commands
{
    public class AddGroupCommand : BaseCommand
    {

        #region Custom constructors

        public AddGroupCommand()
        {
        }

        #endregion

        #region Members

        private IBuilding _building;
        private IGroupTemplate _groupTemplate;
        private IGroup _newGroup;
        /// <summary>
        /// When set, the group is named from this value without a prompt; when null or empty, the
        /// user is asked for a name.
        /// </summary>
        private string _defaultName;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the building to which the new group is to be added.
        /// </summary>
        public IBuilding Building
        {
            get
            {
                return _building;
            }
            set
            {
                _building = value;
            }
        }

        /// <summary>
        /// Gets or sets the group template according to which the new group is to be constructed.
        /// </summary>
        public IGroupTemplate GroupTemplate
        {
            get
            {
                return _groupTemplate;
            }
            set
            {
                _groupTemplate = value;
            }
        }

        /// <summary>
        /// Gets the new group.
        /// </summary>
        public IGroup NewGroup
        {
            get
            {
                return _newGroup;
            }
        }

        public string DefaultName
        {
            get { return _defaultName; }
            set { _defaultName = value; }
        }

        #endregion

        #region Commands

        public override void Execute(ICommandEnvironment env)
        {
            IRepository<IGroupCommon> repository = RepositoryService.GetGroupRepository();
            repository.Add(_newGroup);
            foreach (ISubGroup subGroup in _newGroup.SubGroups)
            {
                repository.Add(subGroup);
            }
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            IRepository<IGroupCommon> repository = RepositoryService.GetGroupRepository();

            // Subgroups are removed before their parent group, which reverses the order in which
            // Execute added them.
            foreach (ISubGroup sub in _newGroup.SubGroups)
            {
                repository.Remove(sub);
            }
            repository.Remove(_newGroup);
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            // Requires GroupTemplate; CanExecute reports false while it or Building is null.
            _newGroup = new Group(GroupTemplate);
            _newGroup.Building = _building;
            foreach (ISubGroupTemplate sgt in _groupTemplate.SubGroupTemplates)
            {
                // Each subgroup is built once from its template, the new group and the building,
                // so a redo puts the same subgroups back.
                _newGroup.SubGroups.Add(new SubGroup(sgt, _newGroup, this.Building));
            }

            if (string.IsNullOrEmpty(DefaultName))
            {
                _newGroup.Name = NamingService.CreateNewName(_groupTemplate.Name, _newGroup.NamespaceID);

                string newName;
                bool requestRename = env.RequestRename(_newGroup, AddGroupCommand2.NewGroup, out newName);
                if (requestRename == true)
                {
                    _newGroup.Name = newName;
                }
                // Returning false when the user cancels the rename stops the command before
                // Execute.
                return requestRename;
            }
            // DefaultName is still passed through CreateNewName, so the name is generated from it
            // in the group's namespace rather than used as given.
            _newGroup.Name = NamingService.CreateNewName(DefaultName, _newGroup.NamespaceID);
            return true;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return _building != null && _groupTemplate != null;
        }

        public override string Description
        {
            get
            {
                return AddGroupCommand2.Description;
            }
        }


        #endregion
    }
}
