/*
 * Replaces the shape of one plan element (moved, resized or reshaped) and puts the old shape back
 * on undo.
 */
namespace DaliControl.Core.Shapes.Commands
{
    using DaliControl.Core.CommandInfrastructure;

    public class SetShapeCommand : BaseCommand
    {
        private IShape previousShape;

        public IPlanElement PlanElement { get; set; }

        public IShape NewShape { get; set; }

        public override void Execute(ICommandEnvironment env)
        {
            this.previousShape = this.PlanElement.Shape;
            this.PlanElement.Shape = this.NewShape;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            this.PlanElement.Shape = this.previousShape;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return this.PlanElement != null && this.NewShape != null;
        }
    }
}
