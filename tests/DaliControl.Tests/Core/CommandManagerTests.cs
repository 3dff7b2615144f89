/*
 * Tests the shared CommandManager. Undo and redo step over groups of commands separated by markers
 * and keep the project's Modified flag in step. The new-file and close commands save a modified
 * project using answers preset on the test environment. Command visibility depends on the user
 * level, and the log-level command can be undone. Each test starts from SampleProject.New(). The
 * xunit Collection attribute puts these classes in one collection, so they do not run in parallel
 * against the shared singletons.
 */
using System;
using System.Diagnostics;
using System.IO;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Project;
using Log;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("CoreProject")]
    public class CommandManagerTests
    {
        /// <summary>
        /// Shorthand for the single CommandManager instance that all tests here share.
        /// </summary>
        private static CommandManager Manager
        {
            get { return CommandManager.Instance; }
        }

        /// <summary>
        /// Returns a path inside a new Guid-named folder under the temp directory, so save targets
        /// never collide between tests or runs. Only the folder is created, not the file.
        /// </summary>
        private static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "DaliControlTests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        // P5: undo and redo step over the groups between markers and restore the Modified flag.
        [Fact]
        public void UndoAndRedoWalkTheMarkedGroups()
        {
            var env = SampleProject.New();
            var floor = env.CurrentFloor;
            string first = floor.Name;
            // Two renames and then a marker form one undo group, "rename twice". The third rename
            // forms a second group. Each Undo reverts a whole group: first back to "B", then back
            // to the original name.
            Manager.Add(new SetCommonNameCommand { Common = floor, NewName = "A" });
            Manager.Add(new SetCommonNameCommand { Common = floor, NewName = "B" });
            Manager.SetMarker("rename twice");
            Manager.Add(new SetCommonNameCommand { Common = floor, NewName = "C" });
            Manager.SetMarker("rename");
            Assert.True(env.CommandSystemProject.Modified);

            Manager.Undo();
            Assert.Equal("B", floor.Name);
            // After one undo the next step back is the first group, so its marker text becomes the
            // undo description.
            Assert.Equal("rename twice", Manager.UndoDescription);
            Manager.Undo();
            Assert.Equal(first, floor.Name);
            // Back at the state with nothing left to undo, the project counts as unmodified again.
            Assert.False(env.CommandSystemProject.Modified);
            Assert.False(Manager.CanUndo);

            // Two redos reapply both groups, ending at "C" with nothing left to redo.
            Manager.Redo();
            Manager.Redo();
            Assert.Equal("C", floor.Name);
            Assert.True(env.CommandSystemProject.Modified);
            Assert.False(Manager.CanRedo);
        }

        // P1: a modified project is saved first, then the type of the new one is asked.
        [Fact]
        public void NewProjectSavesTheModifiedOneAndAsksTheType()
        {
            var env = SampleProject.New();
            // Marking the project modified makes NewFileCommand save it first. The environment
            // answers the filename request with a temp path and the project-type question with
            // Knx.
            Project.Instance.Modified = true;
            env.RequestFilenameResult = TempFile("saved.obvilin");
            env.ChooseProjectTypeResult = ProjectType.Knx;

            Assert.True(Manager.Add(new NewFileCommand()));

            Assert.True(File.Exists(env.RequestFilenameResult));
            Assert.Equal(ProjectType.Knx, Project.Instance.ProjectType);
            Assert.False(Project.Instance.Modified);
            // The new project starts with an empty undo history.
            Assert.False(Manager.CanUndo);
        }

        // P4: closing a modified project saves it and tells the program to exit.
        [Fact]
        public void CloseSavesAndExits()
        {
            var env = SampleProject.New();
            Project.Instance.Modified = true;
            env.RequestFilenameResult = TempFile("closed.obvilin");
            bool exited = false;
            // The handler is removed in finally, so the shared manager drops this closure even if
            // the Add throws.
            EventHandler onExit = (s, e) => exited = true;
            Manager.DoExit += onExit;
            try
            {
                Assert.True(Manager.Add(new CloseCommand()));
            }
            finally
            {
                Manager.DoExit -= onExit;
            }
            Assert.True(exited);
            Assert.True(File.Exists(env.RequestFilenameResult));
        }

        // P24: a command is shown from its visibility level upwards; setting the log level is
        // undone like any other command.
        [Fact]
        public void UserLevelsAndLogLevel()
        {
            var command = new LoadConfigurationFromDPCommand();
            // Visibility depends on the level: hidden at Service, shown at Developer.
            Assert.False(command.GetIsVisible(CommandUserLevel.Service));
            Assert.True(command.GetIsVisible(CommandUserLevel.Developer));
            Assert.Equal(CommandUserLevel.FacilityManager, new UserLogoutCommand().RequiredUserLevel);

            SampleProject.New();
            // The environment is swapped for one whose log-level form always answers Error, so the
            // level the command sets is known in advance.
            Manager.Environment = new LogLevelFormEnvironment(Project.Instance);
            var before = Logger.TraceLevelToLog;
            Assert.True(Manager.Add(new SetLogLevelCommand()));
            Manager.SetMarker("log level");
            Assert.Equal(TraceLevel.Error, Logger.TraceLevelToLog);
            // Undo must bring back the level read before the command ran.
            Manager.Undo();
            Assert.Equal(before, Logger.TraceLevelToLog);
        }

        // The log level form answers Error.
        private class LogLevelFormEnvironment : DummyCommandEnvironment, ICommandEnvironment
        {
            public LogLevelFormEnvironment(ICommandSystemProject project)
                : base(project)
            {
            }

            /// <summary>
            /// The method is declared with new, and the class lists ICommandEnvironment again.
            /// Calls through the interface therefore reach this method, not the base one. It
            /// ignores the old level, sets Error and reports Ok.
            /// </summary>
            public new HelpMessageResult DisplaySetLoglevelForm(TraceLevel oldLevel, out TraceLevel newLevel)
            {
                newLevel = TraceLevel.Error;
                return HelpMessageResult.Ok;
            }
        }
    }
}
