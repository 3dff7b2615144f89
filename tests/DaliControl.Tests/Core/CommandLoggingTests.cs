/*
 * Checks that command logging writes commands to an XML file and that replaying that file rebuilds
 * the same result in a fresh project. The test starts logging to a unique temp file and adds the
 * commands that create a controller with its subdevices. It closes them with a marker, stops
 * logging, resets the project and replays the file. The replayed controller is then found by name
 * and compared with the one built the first time.
 */
using System;
using System.IO;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Repository;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using GeometryLib;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("CoreProject")]
    public class CommandLoggingTests
    {
        // P28: the commands recorded while command logging runs are run again from the file: the
        // replayed new project gets the recorded controller with its ports, on the new floor.
        [Fact]
        public void RecordedCommandsReplayIntoANewProject()
        {
            SampleProject.New();
            // A Guid in the file name keeps runs from sharing a log. The folder is created before
            // logging starts, because logging writes into it.
            string file = Path.Combine(Path.GetTempPath(), "DaliControlTests", Guid.NewGuid() + ".xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            CommandLogging.Instance.StartCommandLogging(file);
            var env = SampleProject.Commands.Environment;
            // The controller is built on the current floor, so the fresh project's first floor is
            // set as current before the commands are made.
            env.CurrentFloor = RepositoryService.GetFloorRepository().First();
            IVirtualDevice controller;
            foreach (var command in AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices("Controller",
                TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-DaliProf"), null,
                env.CurrentFloor.Building, env.CurrentFloor, new Vec2(10, 10), out controller, null))
            {
                SampleProject.Commands.Add(command);
            }
            // The marker is set while logging is still running, before StopCommandLogging.
            SampleProject.Commands.SetMarker("controller");
            CommandLogging.Instance.StopCommandLogging();

            // The second New resets the project, so anything found after the replay must come from
            // the file. The first controller object is used only for its name and its port child
            // count.
            SampleProject.New();
            CommandLogging.Instance.ExecuteCommandFile(file);

            var replayed = RepositoryService.GetVirtualDeviceRepository().Single(d => d.Name == controller.Name);
            Assert.Equal(controller.Stubs[0].Children.Count, replayed.Stubs[0].Children.Count);
            // Single requires the new project to have exactly one floor, and that floor must be
            // the one the replayed controller is placed on.
            Assert.Same(RepositoryService.GetFloorRepository().Single(), replayed.Placement.Floor);
        }
    }
}
