/*
 * Deletes a floor with everything on it as one undoable step. PrepareExecute asks for
 * confirmation and queues the deletion of the floor's plan elements (DeletePlanElementProxyCommand,
 * silent, without its own marker); Execute then takes the floor out of the floor repository and,
 * if it was the current floor, switches to another floor of the building. The last floor of a
 * building cannot be deleted.
 */
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Repository;

namespace DaliControl.Core.Floors.Commands
{
    public class DeleteFloorProxyCommand : BaseCommand
    {
        public IFloor Floor { get; set; }

        public IPlanningViewControl PlanningView { get; set; }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return Floor != null && Floor.Building != null && Floor.Building.GetFloors().Count() > 1;
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            if (env.DisplayYesNoMessageBox(Resources.Commands.DeleteFloorCommand.DeleteFloor,
                    string.Format(Resources.Commands.DeleteFloorCommand.ReallyDeleteFloor, Floor.Name)) != YesNoResult.Yes)
            {
                return false;
            }
            var planElements = Floor.GetPlanElements(PlanElementVisibility.All).ToList();
            if (planElements.Count > 0)
            {
                CommandManager.Instance.Add(new DeletePlanElementProxyCommand { PlanElements = planElements, PlanningView = PlanningView, Silent = true, SkipSetMarker = true });
            }
            return true;
        }

        public override void Execute(ICommandEnvironment env)
        {
            if (env.CurrentFloor == Floor)
            {
                env.CurrentFloor = Floor.Building.GetFloors().First(f => f != Floor);
            }
            RepositoryService.GetFloorRepository().Remove(Floor);
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            RepositoryService.GetFloorRepository().Add(Floor);
        }

        public override string Description
        {
            get { return Resources.Commands.DeleteFloorCommand.DeleteFloor; }
        }
    }
}
