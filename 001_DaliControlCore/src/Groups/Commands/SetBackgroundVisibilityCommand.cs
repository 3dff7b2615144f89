/*
 * Shows or hides a floor's background image. Execute remembers the floor's current value and writes
 * Visible to the floor. Unexecute writes the remembered value back, so undo gives back the earlier
 * state.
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

        private bool previousVisible;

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
            previousVisible = floor.BackgroundImageVisible;
            floor.BackgroundImageVisible = visible;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            floor.BackgroundImageVisible = previousVisible;
        }

        public override string Description
        {
            get { return CommonCommandResources.SetBackgroundVisibilityCommand_Description; }
        }
    }
}
