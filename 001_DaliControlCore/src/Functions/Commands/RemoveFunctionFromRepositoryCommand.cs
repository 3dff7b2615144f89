/*
 * Removes a function from the function repository on Execute and adds it back on Unexecute. The
 * repository is fetched from the repository service on each call rather than kept in the command.
 */
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Functions.Commands
{
	public class RemoveFunctionFromRepositoryCommand : BaseCommand
	{
		private IBuilding building;
		private IFunction function;

		public IBuilding Building { get { return building; } set { building = value; } }
		public IFunction Function { get { return function; } set { function = value; } }

		public override void Execute(ICommandEnvironment env)
		{
			var repository = Repository.RepositoryService.GetFunctionRepository();
			repository.Remove(function);
		}

		public override void Unexecute(ICommandEnvironment env)
		{
			var repository = Repository.RepositoryService.GetFunctionRepository();
			repository.Add(function);
		}

		public override bool CanExecute(ICommandEnvironment env)
		{
			// Both Building and Function must be set for the command to run.
			return building != null && function != null;
		}
	}
}
