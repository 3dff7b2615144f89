/*
 * Starts a new, empty project. PrepareExecute fills in missing building and floor ids, handles
 * unsaved changes and asks for the project type. Execute then resets id generation, clears the
 * project with those ids and that type, and empties the command history. The command cannot be
 * undone.
 */
using System;

namespace DaliControl.Core.Commands
{
    [DaliControl.Core.CommandInfrastructure.Immediate(true)]
    public class NewFileCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
    {
        #region properties

        public string BuildingId {get; set;}

        public string FloorId { get; set;}

        private DaliControl.Core.Project.ProjectType _projectType;
        public DaliControl.Core.Project.ProjectType ProjectType
        {
            get { return _projectType; }
        }

        #endregion

        #region functions

        #region BaseCommand

        public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            // Id generation is reset first. Then the project is cleared, and the command history
            // is dropped so nothing from the old project can be undone or redone against the new
            // one.
            IDCreator.Reset();
            environment.CommandSystemProject.Clear(BuildingId, FloorId, ProjectType);
            DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Clear();
        }
        #endregion

        #region UnexecutableCommand implementation

        public override void Unexecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            throw new DaliControl.Core.CommandInfrastructure.CommandNotUnexecutableException();
        }

        public override bool PrepareExecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            // check for id's at first; they are drawn from the restarted sequence, as Execute
            // restarts it, so no element made after the new project gets the building's id
            IDCreator.Reset();
            if (String.IsNullOrEmpty(BuildingId))
            {
                BuildingId = IDCreator.CreateId();
            }

            if (String.IsNullOrEmpty(FloorId))
            {
                FloorId = IDCreator.CreateId();
            }

            // Only a modified project triggers the question. Save queues a SaveFileCommand and
            // fails preparation if the manager rejects it, DontSave continues, and Cancel aborts;
            // after Save and DontSave the project type is asked below.
            if (environment.CommandSystemProject.Modified)
                switch (environment.ConfirmModified(DaliControl.Core.CommandInfrastructure.ConfirmModifiedReason.New))
                {
                    case DaliControl.Core.CommandInfrastructure.ConfirmModifiedResult.Save:
                        if (!DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Add(new SaveFileCommand()))
                        {
                            return false;
                        }
                        break;
                    case DaliControl.Core.CommandInfrastructure.ConfirmModifiedResult.DontSave:
                        break;
                    case DaliControl.Core.CommandInfrastructure.ConfirmModifiedResult.Cancel:
                        return false;                    
                }
            // Reached unless the user cancelled. The type chosen here is what Execute passes to Clear.
            _projectType = environment.ChooseProjectType();
            return true;
        }
        #endregion
        #endregion                
    }

}
