/*
 * Base class for undoable commands: Execute and Unexecute do nothing, and PrepareExecute and
 * CanExecute return true, until a subclass overrides them. The user level a command requires is
 * looked up once per instance from its runtime type and then returned by RequiredUserLevel.
 */
namespace DaliControl.Core.CommandInfrastructure {
    public partial class BaseCommand : ICommand {
        public virtual void Execute(ICommandEnvironment env)
        {
        }

        public virtual void Unexecute(ICommandEnvironment env) {}

        public virtual bool PrepareExecute(ICommandEnvironment env)
        {
            return true;
        }

        public virtual bool CanExecute(ICommandEnvironment env) {
            return true;
        }

        private static int nextDebugId = 0;
        /// <summary>
        /// Each instance takes the next number from a static counter that all commands share,
        /// starting at 0.
        /// </summary>
        public readonly int debugId = nextDebugId++;
        private CommandUserLevel requiredUserLevel;

        public BaseCommand()
        {
            requiredUserLevel = RequiredCommandUserLevelService.GetRequiredCommandUserLevel(this.GetType());
        }

        public virtual CommandUserLevel RequiredUserLevel
        {
            get { return requiredUserLevel; }
        }

        public virtual bool GetIsVisible(CommandUserLevel commandLevel)
        {
            return RequiredCommandUserLevelService.GetVisibilityForCommandUserLevel(this.GetType(), commandLevel);
        }

        public virtual string Description {
            get { return string.Empty; }
        }


    }
}
