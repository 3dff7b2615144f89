/*
 * Creates a new floor in a building as an undoable command. PrepareExecute builds the floor with a
 * generated name and lets the user rename it or cancel. Execute links the floor to the building,
 * stores it in the floor repository and makes it the current floor, remembering the previous one.
 * Unexecute removes the floor and switches back to that remembered floor.
 */
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Names;
using DaliControl.Core.Repository;


namespace DaliControl.Core.Floors.Commands
{
    public class AddFloorCommand : BaseCommand
    {
        #region Properties

        /// <summary>
        /// Gets or sets the building to which the new floor is to be added.
        /// </summary>
		public IBuilding ParentBuilding 
        { 
            get
            {
                return _parentBuilding;
            }
            set 
            {
                _parentBuilding = value;
            } 
        }

        /// <summary>
        /// Gets the new floor.
        /// </summary>
        public IFloor NewFloor 
        {
            get
            {
                return _newFloor;
            }
        }
        #endregion

        #region Commands

        public override void Execute(ICommandEnvironment env)
        {
            IRepository<IFloor> floorRepository = RepositoryService.GetFloorRepository();
            _newFloor.Building = _parentBuilding;
            floorRepository.Add(_newFloor);

            // The previous floor is captured on every Execute, so a redo also restores the correct
            // floor on the next undo.
            _previousCurrentFloor = env.CurrentFloor;
            env.CurrentFloor = _newFloor;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            IRepository<IFloor> floorRepository = RepositoryService.GetFloorRepository();
            floorRepository.Remove(_newFloor);
            env.CurrentFloor = _previousCurrentFloor;
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            _newFloor = new Floor(string.Empty);
            // The name is generated in the floor's own namespace before the rename prompt, so the
            // prompt starts from a name that does not clash.
            _newFloor.Name = NamingService.CreateNewName(Resources.Commands.AddFloorCommand.Floor, _newFloor.NamespaceID);

            string newName;
            bool requestRename = env.RequestRename(_newFloor, Resources.Commands.AddFloorCommand.NewFloorName, out newName);
            if (requestRename == true)
            {
                _newFloor.Name = newName;
            }
            // If the user cancels the rename, this returns false and the command does not proceed.
            return requestRename;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return _parentBuilding != null;
        }

        public override string Description
        {
            get
            {
                return Resources.Commands.AddFloorCommand.Description;
            }
        }
        #endregion

        #region Private Members
        private IBuilding _parentBuilding;
        private IFloor _newFloor;
        private IFloor _previousCurrentFloor;
        #endregion
    }
}
