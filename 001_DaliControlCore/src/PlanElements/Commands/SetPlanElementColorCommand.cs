/*
 * Sets the colour of one plan element. The old colour is saved during Execute so that Unexecute
 * can restore it; PlanElement and NewColor must be set first.
 */
namespace DaliControl.Core.PlanElements.Commands
{
    using System.Windows;

    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Resources.Commands;

    public class SetPlanElementColorCommand : BaseCommand
    {
        private IPlanElement planElement;
        private Color previousColor;
        private Color newColor;

        public Color NewColor
        {
            get { return this.newColor; }
            set { this.newColor = value; }
        }

        public IPlanElement PlanElement
        {
            get { return this.planElement; }
            set { this.planElement = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // Read at execution time, so undo restores the colour that was there just before this
            // command ran.
            this.previousColor = this.planElement.Color;
            this.planElement.Color = this.newColor;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            this.planElement.Color = this.previousColor;
        }

        public override string Description
        {
            get
            {
                return CommonCommandResources.SetPlanElementColorCommand_Description_Singular;
            }
        }
    }
}
