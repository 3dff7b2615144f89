/*
 * Lets the user pick the logger's trace level in a form and applies it as an undoable command.
 * PrepareExecute reads the current level and asks the environment's form for a new one. Execute
 * records the active level and installs NewLevel, and Unexecute restores the recorded level. The
 * level lives in the shared Log.Logger, so the command keeps the previous value itself.
 */
namespace DaliControl.Core.Commands
{
    using System.Diagnostics;
    using DaliControl.Core.CommandInfrastructure;

    /// <summary>
    /// Set the trace level of the log class to <see cref="NewLevel"/>.
    /// </summary>
    public class SetLogLevelCommand : BaseCommand
    {
        /// <summary>
        /// Creates a new instance of the <see cref="SetLogLevelCommand" /> class.
        /// </summary>
        public SetLogLevelCommand()
        {
            // Defaults to Info, so a command executed without PrepareExecute still sets a defined
            // level.
            NewLevel = TraceLevel.Info;
        }

        /// <summary>
        /// Gets or sets the old trace level of the log class.
        /// </summary>
        /// <value>Old trace level.</value>
        public TraceLevel OldLevel { get; set; }

        /// <summary>
        /// Gets or sets the new trace level of the log class.
        /// </summary>
        /// <value>New trace level.</value>
        public TraceLevel NewLevel { get; set; }

        public override void Execute(ICommandEnvironment environment)
        {
            // Read again at execute time, not only in PrepareExecute, so Unexecute returns to the
            // level active when Execute ran even if it changed after preparation.
            OldLevel = Log.Logger.TraceLevelToLog;
            Log.Logger.TraceLevelToLog = NewLevel;
        }

        public override void Unexecute(ICommandEnvironment environment)
        {
            Log.Logger.TraceLevelToLog = OldLevel;
        }

        public override bool PrepareExecute(ICommandEnvironment environment)
        {
            OldLevel = Log.Logger.TraceLevelToLog;

            TraceLevel newLevel;
            HelpMessageResult ret = environment.DisplaySetLoglevelForm(OldLevel, out newLevel);
            // Any return code other than OK leaves NewLevel unchanged and returns false.
            if (ret == HelpMessageResult.Ok)
            {
                NewLevel = newLevel;
                return(true);
            }
            else
            {
                return(false);
            }
        }

        public override bool CanExecute(ICommandEnvironment environment)
        {
            return true;
        }

        /// <value>Valid description.</value>
        /// <copydocfrom cref="ICommand.Description" />
        public override string Description
        {
            get
            {
                return Resources.Commands.SetLogLevelCommand.Description;
            }
        }
    }
} // SetLogLevelCommand
