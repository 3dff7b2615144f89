/*
 * Shows or hides a floor's background image. Execute writes Visible to the floor. Unexecute writes
 * the opposite of Visible rather than a remembered value, so undo gives back the earlier state
 * when the floor held the other value before the command ran.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Resources.Commands;
using DaliControl.Core.Names;
using DaliControl.Core.Util;

namespace DaliControl.Core.Groups.Commands
{
    public class SetBackgroundVisibilityCommand : BaseCommand
    {
        private bool visible;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        private DaliControl.Core.Floors.IFloor floor;

        public DaliControl.Core.Floors.IFloor Floor
        {
            get { return floor; }
            set { floor = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            floor.BackgroundImageVisible = visible;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            floor.BackgroundImageVisible = !visible;
        }

        public override string Description
        {
            get { return CommonCommandResources.SetBackgroundVisibilityCommand_Description; }
        }
    }
}
