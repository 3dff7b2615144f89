/*
 * Sets the line width of one plan element. The old width is saved during Execute so that Unexecute
 * can restore it; PlanElement and NewLineWidth must be set before executing.
 */
namespace DaliControl.Core.PlanElements.Commands
{
    using System.Windows;

    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Resources.Commands;

    public class SetPlanElementLineWidthCommand : BaseCommand
    {
        private IPlanElement planElement;
        private float previousLineWidth;
        private float newLineWidth;

        public float NewLineWidth
        {
            get { return this.newLineWidth; }
            set { this.newLineWidth = value; }
        }

        public IPlanElement PlanElement
        {
            get { return this.planElement; }
            set { this.planElement = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // Read at execution time, so undo restores the width that was there just before this
            // command ran.
            this.previousLineWidth = this.planElement.LineWidth;
            this.planElement.LineWidth = this.newLineWidth;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            this.planElement.LineWidth = this.previousLineWidth;
        }

        public override string Description
        {
            get
            {
                return CommonCommandResources.SetPlanElementLineWidthCommand_Description_Singular;
            }
        }
    }
}
