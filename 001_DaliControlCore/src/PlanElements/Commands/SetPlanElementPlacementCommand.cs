/*
 * Replaces the placement of one plan element and restores the old one on undo. The delete command
 * uses it to clear a virtual device's light fixture link.
 */
namespace DaliControl.Core.PlanElements.Commands
{
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Resources.Commands;

    public class SetPlanElementPlacementCommand : BaseCommand
    {
        private IPlanElement planElement;
        private Placement newPlacement;
        private Placement previousPlacement;

        public IPlanElement PlanElement
        {
            get { return this.planElement; }
            set { this.planElement = value; }
        }

        public Placement NewPlacement
        {
            get { return this.newPlacement; }
            set { this.newPlacement = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // The previous Placement object itself is kept and reassigned on undo. No clone is
            // made, unlike in the repository removal command.
            this.previousPlacement = this.planElement.Placement;
            this.planElement.Placement = this.newPlacement;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            this.planElement.Placement = this.previousPlacement;
        }

        public override string Description
        {
            get
            {
                return CommonCommandResources.SetPlanElementPlacementCommand_Description;
            }
        }
    }
}
