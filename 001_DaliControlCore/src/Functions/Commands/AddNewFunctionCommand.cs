/*
 * An undoable command that adds a new function built from a template. PrepareExecute builds the
 * function, gives it a generated name and lets the user rename it. Execute adds that same instance
 * to the function repository, and Unexecute removes it again. The class attributes request the
 * UpdatePPItems and RunFunctionCheck hooks after add, undo and redo, and Attributed exposes the
 * new function to them.
 */
#region

using DaliControl.Core.Attributes;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Expressions;
using DaliControl.Core.Names;
using DaliControl.Core.Repository;
using DaliControl.Core.Resources.Commands;
using DaliControl.Core.StubVisibilities;
using XmlLibraryMappingFunctions;

#endregion

namespace DaliControl.Core.Functions.Commands
{
    /// <summary>
    ///     add new function
    /// </summary>
    [InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdatePPItems", 0)]
    [InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "RunFunctionCheck", 1)]
    public class AddNewFunctionCommand : BaseCommand, IUpdatePPItemsCommand
    {
        /// <summary>
        /// Stays null until PrepareExecute runs, so PrepareExecute must come before Execute or
        /// Unexecute.
        /// </summary>
        private IFunction _newFunction;

        /// <summary>
        ///     Gets or sets the building.
        /// </summary>
        /// <value>The building.</value>
        public IBuilding Building { get; set; }

        /// <summary>
        ///     Gets or sets the function template.
        /// </summary>
        /// <value>The function template.</value>
        public IFunctionTemplate FunctionTemplate { get; set; }

        /// <summary>
        ///     Gets the new function.
        /// </summary>
        /// <value>The new function.</value>
        public IFunction NewFunction
        {
            get { return _newFunction; }
        }

        /// <summary>
        ///     Executes the command
        /// </summary>
        public override void Execute(ICommandEnvironment env)
        {
            var repository = RepositoryService.GetFunctionRepository();
            repository.Add(_newFunction);
        }


        /// <summary>
        ///     Reverse Execution of this command
        /// </summary>
        public override void Unexecute(ICommandEnvironment env)
        {
            var repository = RepositoryService.GetFunctionRepository();
            repository.Remove(_newFunction);
        }


        /// <summary>
        /// Prepares the execute.
        /// </summary>
        /// <returns></returns>
        public override bool PrepareExecute(ICommandEnvironment env)
        {
            _newFunction = new Function(FunctionTemplate);

            // The generated name is based on the template name within the function's namespace,
            // and it is only a proposal for the rename request.
            _newFunction.Name = NamingService.CreateNewName(FunctionTemplate.Name, _newFunction.NamespaceID);
            string newName;
            var result = env.RequestRename(_newFunction, Resources.Commands.AddNewFunctionCommand.AddNewFunction, out newName);
            // If the rename is refused, the function keeps the generated name, no stub visibility
            // is evaluated, and false is returned to the caller.
            if (result)
            {
                _newFunction.Name = newName;
                // The initial visiblities of the stubs need to evaluated after the  user renaming has been completed .    
                foreach (IFunctionStub stub in _newFunction.Stubs)
                {
                    if (null != stub.StubTemplate.StubVisibility)
                    {
                        // Builds the rule object named by the stub template. A result that is not
                        // an IStubVisibility leaves the stub's visibility unchanged.
                        var ruleHandler = ClassReferenceCreator.CreateClass(stub.StubTemplate.StubVisibility) as IStubVisibility;
                        if (null != ruleHandler)
                        {
                            stub.IsVisible = ruleHandler.Visible(_newFunction, null);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     Determines whether this instance can execute.
        /// </summary>
        /// <returns></returns>
        public override bool CanExecute(ICommandEnvironment env)
        {
            // Both a building and a template are required, because PrepareExecute reads
            // FunctionTemplate.Name, which would throw on a null template.
            return Building != null && FunctionTemplate != null;
        }


        /// <summary>
        ///     Description of Command
        /// </summary>
        public override string Description
        {
            get { return Resources.Commands.AddNewFunctionCommand.AddNewFunction; }
        }

        /// <summary>
        /// Gets the attributed.
        /// </summary>
        /// <value>The attributed.</value>
        public IAttributed Attributed
        {
            // The same object as NewFunction, exposed through IAttributed for the
            // IUpdatePPItemsCommand interface.
            get { return NewFunction; }
        }
    }
}
