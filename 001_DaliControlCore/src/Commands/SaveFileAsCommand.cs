/*
 * Saves the project under a file name the user picks each time. The save happens inside
 * PrepareExecute, while Execute and Unexecute are empty, so the command leaves nothing to undo.
 * FileName only records the chosen path.
 */
using System;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Resources;

namespace DaliControl.Core.Commands
{	
	[Save]
	[SuppressProjectModify(true)]
	public class SaveFileAsCommand : BaseCommand
	{	private string filename;
		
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
		{	string saveFilename;
            // A cancelled dialog returns false, and then nothing is written and FileName keeps its
            // old value.
            if (environment.RequestFilename(false,
				DaliControl.Core.Resources.SaveFileCommand.SaveProjectTitle, out saveFilename, environment.ProjectFilesFilter, "projects"))
			{	filename = saveFilename;
				environment.CommandSystemProject.Save(filename);
				return true;
			}
			return false;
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
