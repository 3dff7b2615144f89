/*
 * Moves the label of one plan element to a new offset. The old offset is remembered at each
 * Execute, so Unexecute can put it back; PlanElement and NewLabelOffset must be set first.
 */
namespace DaliControl.Core.PlanElements.Commands
{
    using System.Windows;

    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Resources.Commands;

    using GeometryLib;

    public class MovePlanElementLabelCommand : BaseCommand
    {
        private IPlanElement planElement;
        private Vec2 newLabelOffset;
        private Vec2 previousLabelOffset;

        public IPlanElement PlanElement
        {
            get { return this.planElement; }
            set { this.planElement = value; }
        }

        public Vec2 NewLabelOffset
        {
            get { return this.newLabelOffset; }
            set { this.newLabelOffset = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // Captured on every Execute rather than at setup, so after undo and redo it still
            // holds the value from just before this command.
            this.previousLabelOffset = this.planElement.LabelOffset;
            this.planElement.LabelOffset = this.newLabelOffset;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            this.planElement.LabelOffset = this.previousLabelOffset;
        }

        public override string Description
        {
            get
            {
                return CommonCommandResources.MovePlanElementLabelCommand_Description;
            }
        }
    }
}
