/*
 * Saves the project, asking for a file name only when the project has none yet. As with save-as,
 * all the work happens in PrepareExecute, so there is nothing to undo. FileName ends up holding
 * the path that was written.
 */
using System;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Resources;

namespace DaliControl.Core.Commands
{	
	[Save]
	[SuppressProjectModify(true)]
	public class SaveFileCommand : BaseCommand
	{	
		private string filename;

		[Save]
		public string FileName
		{	get { return filename; }
			set { filename = value; }
		}
		public override void  Execute(ICommandEnvironment environment)
		{
		}
		public override void Unexecute(ICommandEnvironment environment)
		{	
		}

		public override bool PrepareExecute(ICommandEnvironment environment)
		{	
			// Only an exactly empty filename counts as unsaved. Any other value makes the command
			// write the project back to its current file without a dialog.
			if (environment.CommandSystemProject.Filename == String.Empty)
			{	
				string saveFilename;
                if (environment.RequestFilename(false,
					DaliControl.Core.Resources.SaveFileCommand.SaveProjectTitle, out saveFilename, environment.ProjectFilesFilter, "projects"))
				{	filename = saveFilename;
					environment.CommandSystemProject.Save(saveFilename);
					return true;
				}
				// Cancelling the dialog returns false without saving anything.
				return false;
			}
			else
			{	filename = environment.CommandSystemProject.Filename;
				environment.CommandSystemProject.Save(filename);
				return true;
			}
		}

		public override bool CanExecute(ICommandEnvironment environment)
		{
			return true;
		}

		public override string Description
		{	get { return String.Empty; }
		}
	}
}
