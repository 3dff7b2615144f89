/*
 * Undoable command that adds a prepared plan element to the plan element repository and removes it
 * again on undo. The caller sets NewPlanElement and ParentBuilding before the command runs.
 * Execute and Unexecute work only on NewPlanElement and the repository.
 */
using System.Collections.Generic;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Repository;
using DaliControl.Core.Buildings;
using DaliControl.Core.Resources.Commands;

namespace DaliControl.Core.PlanElements.Commands
{
    /// <summary>
    /// Command to add a new plan element to the repository
    /// </summary>
    public class AddPlanElementCommand : BaseCommand
    {
        /// <summary>
        /// Set by the caller through ParentBuilding; no method here reads it.
        /// </summary>
        private IBuilding parentBuilding;
        /// <summary>
        /// The element object that Execute adds and Unexecute removes; both use this same
        /// reference.
        /// </summary>
        private IPlanElement newPlanElement;

        /// <summary>
        /// The building to which the new plan element will be added
        /// </summary>
        public IBuilding ParentBuilding
        {
            get
            {
                return parentBuilding;
            }
            set
            {
                parentBuilding = value;
            }
        }

        /// <summary>
        /// The new plan element to be added
        /// </summary>
        public IPlanElement NewPlanElement
        {
            get
            {
                return newPlanElement;
            }
            set
            {
                newPlanElement = value;
            }
        }

        /// <summary>
        /// Adds the new plan element to the repository
        /// </summary>
        public override void Execute(ICommandEnvironment env)
        {
            // The repository is fetched on each call, so Execute and Unexecute use whatever
            // RepositoryService returns at that moment.
            IRepository<IPlanElement> mr = RepositoryService.GetPlanElementRepository();
            mr.Add(newPlanElement);
        }


        /// <summary>
        /// Gets rid of the new plan element
        /// </summary>
        public override void Unexecute(ICommandEnvironment env)
        {
            IRepository<IPlanElement> mr = RepositoryService.GetPlanElementRepository();
            // Removes the instance that Execute added, so a redo after undo adds the same object
            // again.
            mr.Remove(newPlanElement);
        }


        /// <summary>
        /// Just returns true, because the ParentBuilding and NewPlanElement are already supplied
        /// by the activity which created this command.
        /// </summary>
        public override bool PrepareExecute(ICommandEnvironment env)
        {
            return true;
        }

        /// <summary>
        /// Can be executed always
        /// </summary>
        public override bool CanExecute(ICommandEnvironment env)
        {
            return true;
        }


        public override string Description
        {
            // Falls back to a fixed text when the resource lookup gives null.
            get { return CommonCommandResources.AddPlanElementCommand_Description ?? "AddPlanElementCommand_Description"; }
        }
    }
}
