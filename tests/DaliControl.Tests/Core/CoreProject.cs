using System.IO;
using System.Linq;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Project;
using DaliControl.Core.Repository;
using Xunit;

namespace DaliControl.Tests.Core
{
    // A new project made as the program makes it: a NewFileCommand through the CommandManager on
    // the one Project, the dialogs answered by the core's DummyCommandEnvironment. The tests of the
    // core share these singletons, so they run one after the other in the "Core" collection.
    static class CoreProject
    {
        public static DummyCommandEnvironment New()
        {
            var env = new DummyCommandEnvironment(Project.Instance);
            env.DisplayYesNoMessageBoxResult = YesNoResult.Yes;
            CommandManager.Instance.Environment = env;
            Project.Instance.Modified = false;
            Assert.True(CommandManager.Instance.Add(new NewFileCommand()));
            env.CurrentFloor = RepositoryService.GetFloorRepository().First();
            return env;
        }

        public static IBuilding Building
        {
            get { return RepositoryService.GetBuildingRepository().First(); }
        }

        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "DaliControlTests", System.Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }
    }

    [CollectionDefinition("Core", DisableParallelization = true)]
    public class CoreCollection
    {
    }
}
