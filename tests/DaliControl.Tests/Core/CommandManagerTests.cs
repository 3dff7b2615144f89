using System;
using System.Diagnostics;
using System.IO;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Project;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("Core")]
    public class CommandManagerTests
    {
        private static CommandManager Manager
        {
            get { return CommandManager.Instance; }
        }

        // P5: undo goes back over the marked groups and restores the Modified flag; redo replays
        // them, the commands added after the last marker included.
        [Fact]
        public void UndoAndRedoWalkTheMarkedGroups()
        {
            var env = CoreProject.New();
            var floor = env.CurrentFloor;
            string first = floor.Name;
            Manager.Add(new SetCommonNameCommand { Common = floor, NewName = "A" });
            Manager.Add(new SetCommonNameCommand { Common = floor, NewName = "B" });
            Manager.SetMarker("rename");
            Manager.Add(new SetCommonNameCommand { Common = floor, NewName = "C" });
            Assert.True(env.CommandSystemProject.Modified);

            Manager.Undo();
            Assert.Equal(first, floor.Name);
            Assert.False(env.CommandSystemProject.Modified);
            Assert.False(Manager.CanUndo);

            Manager.Redo();
            Assert.Equal("B", floor.Name);
            Assert.Equal("rename", Manager.UndoDescription);
            Manager.Redo();
            Assert.Equal("C", floor.Name);
            Assert.False(Manager.CanRedo);
        }

        // P1: a modified project is saved first, then the type of the new one is asked.
        [Fact]
        public void NewProjectSavesTheModifiedOneAndAsksTheType()
        {
            var env = CoreProject.New();
            Project.Instance.Modified = true;
            env.RequestFilenameResult = CoreProject.TempFile("saved.obvilin");
            env.ChooseProjectTypeResult = ProjectType.Knx;

            Assert.True(Manager.Add(new NewFileCommand()));

            Assert.True(File.Exists(env.RequestFilenameResult));
            Assert.Equal(ProjectType.Knx, Project.Instance.ProjectType);
            Assert.False(Project.Instance.Modified);
            Assert.False(Manager.CanUndo);
        }

        // P4: closing a modified project saves it and tells the program to exit.
        [Fact]
        public void CloseSavesAndExits()
        {
            var env = CoreProject.New();
            Project.Instance.Modified = true;
            env.RequestFilenameResult = CoreProject.TempFile("closed.obvilin");
            bool exited = false;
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
            Assert.False(command.GetIsVisible(CommandUserLevel.Service));
            Assert.True(command.GetIsVisible(CommandUserLevel.Developer));
            Assert.Equal(CommandUserLevel.FacilityManager, new UserLogoutCommand().RequiredUserLevel);

            CoreProject.New();
            Manager.Environment = new LogLevelFormEnvironment(Project.Instance);
            var before = Log.Logger.TraceLevelToLog;
            Assert.True(Manager.Add(new SetLogLevelCommand()));
            Manager.SetMarker("log level");
            Assert.Equal(TraceLevel.Error, Log.Logger.TraceLevelToLog);
            Manager.Undo();
            Assert.Equal(before, Log.Logger.TraceLevelToLog);
        }

        // The log level form answers Error.
        private class LogLevelFormEnvironment : DummyCommandEnvironment, ICommandEnvironment
        {
            public LogLevelFormEnvironment(ICommandSystemProject project)
                : base(project)
            {
            }

            public new HelpMessageResult DisplaySetLoglevelForm(TraceLevel oldLevel, out TraceLevel newLevel)
            {
                newLevel = TraceLevel.Error;
                return HelpMessageResult.Ok;
            }
        }
    }
}
