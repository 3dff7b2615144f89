/*
 * A step the CommandManager runs, undoes and redoes. PrepareExecute runs once before the first
 * Execute (it may ask the user and refuse); Execute and Unexecute must be repeatable for redo and
 * undo. Serialize and Deserialize write and read the command for command logging.
 */
using System.Xml;

namespace DaliControl.Core.CommandInfrastructure
{
    public interface ICommand
    {
        void Execute(ICommandEnvironment env);
        void Unexecute(ICommandEnvironment env);
        bool PrepareExecute(ICommandEnvironment env);
        bool CanExecute(ICommandEnvironment env);
        CommandUserLevel RequiredUserLevel { get; }
        bool GetIsVisible(CommandUserLevel commandLevel);
        string Description { get; }
        void Serialize(XmlWriter xmlWriter);
        void Deserialize(XmlNode parent);
    }
}
