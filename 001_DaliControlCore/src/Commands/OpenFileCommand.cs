/*
 * Opens a project file. PrepareExecute deals with unsaved changes and asks for a filename when
 * none is set. Execute copies the file into the log folder, loads it and clears the command
 * history. A checksum error, an incompatible version or any other load failure is logged, the file
 * is copied to the log folder under a load-error name, the project is cleared to an empty one and
 * a matching help message is shown. The command cannot be undone, and Unexecute throws.
 */
using System;
using System.Diagnostics;
using System.IO;

using Log;
using DaliControl.Core.Util;


namespace DaliControl.Core.Commands
{
    /// <summary>
    /// Open a project file.
    /// </summary>
    [DaliControl.Core.CommandInfrastructure.Immediate(true)]
    [DaliControl.Core.CommandInfrastructure.Save]
    public class OpenFileCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
    {
        /// <summary>
        /// Null means PrepareExecute asks the user. Once set, the value stays, so running the same
        /// instance again reuses it.
        /// </summary>
        string filename;
        /// <summary>
        /// Specifies the filename to open. Must be a valid DaliControl document.
        /// </summary>
        [DaliControl.Core.CommandInfrastructure.Save]
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        #region functions
        #region BaseOpenFile
        public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            try
            {
                try
                {
                    // A dated copy of the file being opened goes to the log folder. A failed copy
                    // is only logged, and the load goes ahead.
                    File.Copy(filename, Path.Combine(Info.LogFileDir, Info.DateTimePrefix + "_OpenedProject.obvilin"));
                }
                catch(Exception exc)
                {
                    Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Commands\OpenFileCommand.cs", 51,
                        "OpenFileCommand", exc, @"unable to copy file {0}", filename);
                }
                // If SaveProjectFileToLogfileDir or ClearProject throws inside one of the handlers
                // below, that exception leaves Execute, and the command history is not cleared.
                environment.CommandSystemProject.Load(filename);
            }
            catch (DaliControl.Core.Project.FileChecksumErrorException exc) 
            {
                Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Commands\OpenFileCommand.cs", 59,
                    "OpenFileCommand", exc, @"exception caught}", filename);

                SaveProjectFileToLogfileDir(filename);
                // The project is cleared before the user is told, so an empty project remains
                // instead of a partly loaded one.
                ClearProject(environment);

                environment.HelpMessage(DaliControl.Core.Resources.OpenFileCommand.ProjectFileChecksumErrorException,
                                        DaliControl.Core.Resources.OpenFileCommand.ProjectFileChecksumErrorExceptionCaption,
                                        "ProjectFileChecksumErrorHelpId");
            }
            catch (DaliControl.Core.Project.IncompatibleProjectVersionException exc)
            {
                Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Commands\OpenFileCommand.cs", 69,
                     "OpenFileCommand", exc, @"exception caught}", filename);

                SaveProjectFileToLogfileDir(filename);
                ClearProject(environment);

                environment.HelpMessage(DaliControl.Core.Resources.OpenFileCommand.IncompatibleProjectVersionException,
                                        DaliControl.Core.Resources.OpenFileCommand.IncompatibleProjectVersionExceptionCaption,
                                        "IncompatibleProjectVersionExceptionHelpId");
            }

            catch (Exception exc)
            {
                // Catches any other load failure after the two specific types above, which C#
                // requires to be listed first.
                SaveProjectFileToLogfileDir(filename);
                ClearProject(environment);
                Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Commands\OpenFileCommand.cs", 81,
                                  GetType().Name, exc, exc.Message);
                environment.HelpMessage(DaliControl.Core.Resources.OpenFileCommand.UnableToloadProjectFile,
                                        DaliControl.Core.Resources.OpenFileCommand.UnableToloadProjectFileCaption,
                                        "UnableToloadProjectFileHelpId");
            }    
            // History is cleared whether or not the load succeeded, as long as no handler threw.
            DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Clear();        
        }

        /// <summary>
        /// Copies the projectfile to the logfile dir using a datetime prefix
        /// </summary>
        /// <param name="filename"></param>
        private void SaveProjectFileToLogfileDir(string filename)
        {
            // Rethrows after logging. When called from a catch handler in Execute, a failed copy
            // therefore ends Execute with that exception.
            try
            {
                string newFilename = Path.Combine(Info.LogFileDir, Info.DateTimePrefix + @"_ProjectLoadError.obvilin");
                Logger.SLogByLine(TraceLevel.Info, @"DaliControl.Core\Commands\OpenFileCommand.cs", 95,
                                             @"OpefFileCommand", @"copying projectfile with load error {0}", newFilename);
                File.Copy(filename, newFilename);
            }
            catch(Exception exc)
            {
                Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Commands\OpenFileCommand.cs", 101,
                                             @"OpenFileCommand", exc, @"error copying project to logfile dir");
                throw;
            }
        }

        /// <summary>
        /// Resets to an empty SolrodorDali project; any failure is logged and replaced by a plain
        /// Exception.
        /// </summary>
        private void ClearProject(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            try
            {
                environment.CommandSystemProject.Clear(DaliControl.Core.Project.ProjectType.SolrodorDali);
            }
            catch (Exception exc)
            {
                Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Commands\OpenFileCommand.cs", 115,
                                            GetType().Name, exc, exc.Message);
                throw new Exception("unable to clear project file");
            }

        }
        #endregion
        #region UnexecutableCommand implementation

        public override void Unexecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            throw new DaliControl.Core.CommandInfrastructure.CommandExecutionFailedException();
        }

        /// <summary>
        /// Only a modified project triggers the question. Save queues a SaveFileCommand and aborts
        /// if the manager rejects it, Cancel aborts, and any other answer continues to the filename
        /// step.
        /// </summary>
        public override bool PrepareExecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            if (environment.CommandSystemProject.Modified)
                switch (environment.ConfirmModified(DaliControl.Core.CommandInfrastructure.ConfirmModifiedReason.Open))
                {
                    case DaliControl.Core.CommandInfrastructure.ConfirmModifiedResult.Save:
                        if (!DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Add(new SaveFileCommand()))
                        {
                            return false;
                        }
                        break;
                    case DaliControl.Core.CommandInfrastructure.ConfirmModifiedResult.Cancel:
                        return false;
                }
            // The dialog is shown only when no filename was set beforehand. If the user cancels
            // it, PrepareExecute returns false, so Execute does not run.
            if (filename == null)
            {
                string s;
                if (environment.RequestFilename(true, DaliControl.Core.Resources.OpenFileCommand.OpenProjectTitle, out s, environment.ProjectFilesFilter, @"projects"))
                {
                    filename = s;
                    return true;
                }
                return false;
            }
            return true;
        }
        #endregion
        #endregion                
    }

}
