/*
 * Tests the download of a project configuration and the read-in of a controller's installation.
 * ReadInAndLink builds the sample project and creates devices from the Installation.xml copied
 * beside the tests. It then links three found devices to their planned virtual devices. Most tests
 * then run a Download into a fresh temp folder and check the written file against the schema, or
 * check the reported errors. Others check the bus topology tree. The last test edits the port
 * numbers in a loaded installation to show that port statuses are matched by port number.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using DaliControl.Core.Devices;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.SyrovioDownload;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Util.Xml;
using DaliControl.Core.VirtualDevices;
using RenteLor;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("CoreProject")]
    public class DownloadTests
    {
        /// <summary>
        /// Schema file copied beside the test binaries. It is used to validate the configuration
        /// the download writes.
        /// </summary>
        static readonly string Schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Schemas", "SolrodorConfig01.xsd");

        /// <summary>Reads in the controller's installation and links each found device to its planned one.</summary>
        static SampleProject ReadInAndLink()
        {
            var p = SampleProject.Build();
            var installation = new XmlDocument();
            installation.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Core", "Installation.xml"));
            bool notAllFound;
            // Read-in for controller 0 with all four ports On. The out flag must come back false
            // for this installation.
            foreach (var command in CreateDeviceCommand.CreateDeviceWithSubdevices(installation, 0, "ctrl-1", "Controller",
                new[] { SolrodorPortStatus.On, SolrodorPortStatus.On, SolrodorPortStatus.On, SolrodorPortStatus.On }, out notAllFound))
            {
                SampleProject.Commands.Add(command);
            }
            SampleProject.Commands.SetMarker("read in");
            Assert.False(notAllFound);
            // Pairs each found device's SolrodorId with the planned virtual device it is linked
            // to: two ballasts and the sensor.
            foreach (var pair in new[] { Tuple.Create("B0-1", p.Ballast1), Tuple.Create("B0-2", p.Ballast2), Tuple.Create("C0-1", p.Sensor) })
            {
                // Single fails if the read-in made zero devices, or more than one, with that id.
                // The cast expects every device in the repository at this point to be a
                // DaliDevice.
                var device = RepositoryService.GetDeviceRepository().Single(d => ((DaliDevice)d).SolrodorId == pair.Item1);
                SampleProject.Commands.Add(new LinkVirtualDeviceToDeviceProxyCommand { Device = device, VirtualDevice = pair.Item2 });
            }
            SampleProject.Commands.SetMarker("link");
            return p;
        }

        [Fact]
        public void DownloadOfTheProjectIsValidAgainstTheSchema()
        {
            var p = ReadInAndLink();
            Assert.Same(p.Ballast1, RepositoryService.GetDeviceRepository().Single(d => ((DaliDevice)d).SolrodorId == "B0-1").VirtualDevice);
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);

            // A new Download writes into the given folder. StartDownload returns whether it
            // finished.
            var download = new Download(dir, false);
            Assert.True(download.StartDownload());

            Assert.Empty(download.ErrorList);
            int errors;
            // The written file is read back and validated against the schema. The error count
            // comes out through the out parameter and must be zero.
            var written = XmlDocumentReaderAndValidator.ReadAndValidate(download.OutFileName, out errors, Schema);
            Assert.NotNull(written);
            Assert.Equal(0, errors);
            // The sample group holds the two linked ballasts, hence two Device elements. The one
            // function gives one Function element.
            Assert.Equal(2, written.SelectNodes("/SolrodorConfig/Group/Device").Count);
            Assert.Single(written.SelectNodes("/SolrodorConfig/Function"));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void FunctionKeepsItsActuatorsWhenItsLastGroupHasNoFoundDevice()
        {
            var p = ReadInAndLink();
            // Adds a ballast that no found device is linked to, puts it into a new generic group,
            // and connects that group to the same actuator stub. The function's last group then
            // has no found device.
            var unlinked = p.AddDevice("id-Solrodor-VirtDev-Ballast-DevType0", p.Controller.Stubs[0].Children[0].Stubs[0], 240, 112);
            var addGroup = new AddGroupCommand { Building = p.Building, GroupTemplate = TemplateManager.GetGroupTemplateById("id-SolrodorGenericGroup") };
            SampleProject.Commands.Add(addGroup);
            var addMembers = new AddElementsToGroupCommand { GroupCommon = addGroup.NewGroup };
            addMembers.AddGroupElement(unlinked);
            SampleProject.Commands.Add(addMembers);
            SampleProject.Commands.Add(new ConnectElementToFunctionStubCommand { FunctionStub = p.Stub("ActuatorStub"), Connectable = addGroup.NewGroup });
            SampleProject.Commands.SetMarker("second group");
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);

            var download = new Download(dir, false);
            Assert.True(download.StartDownload());

            // The download still returns true. Errors are compared by the second field of each
            // entry, and AddingActuatorError must be the only one.
            Assert.Equal(new[] { Download.FunctionError.AddingActuatorError.ToString() }, download.ErrorList.Select(e => e[1]).ToArray());
            Directory.Delete(dir, true);
        }

        // P21 after a read-in from the RalleLio simulator, whose controller reports no fade times:
        // their empty values leave the numbers as they are.
        [Fact]
        public void DownloadAfterAReadInFromTheSimulatorBuildsTheConfiguration()
        {
            SampleProject.Build();
            bool notAllFound;
            // Uses the helper from the identification tests to read in the simulated installation.
            // Here the download only has to succeed.
            IdentificationTests.ReadInTheSimulatedInstallation(out notAllFound);
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Assert.True(new Download(dir, false).StartDownload());
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BusTopologyTreeShowsTheFoundDevicesUnderTheirPort()
        {
            var p = ReadInAndLink();
            var tree = StructureTreeManager.Instance.GetTreeCreator(TreeType.BusTopology);
            tree.Update();
            // The root has one child, whose children include the port nodes. Under Port 0, each
            // stub node lists its devices by SolrodorId.
            var port0 = tree.GetRootNode().Children.Single().Children.First(n => n.DisplayText == "Port 0");
            Assert.Equal(new[] { "Ballasts: B0-1, B0-2", "Couplers: C0-1" }, port0.Children.Select(stub => stub.DisplayText + ": " + string.Join(", ", stub.Children.Select(n => ((DaliDevice)((DeviceStructureTreeNode)n).Device).SolrodorId))));
        }

        [Fact]
        public void ReadInTakesEachPortsStatusByItsPortNumber()
        {
            SampleProject.Build();
            var installation = new XmlDocument();
            installation.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Core", "Installation.xml"));
            var ports = installation.SelectSingleNode("/SolrodorConfig/Devices");
            // Port 2 is removed and Port 0 is renumbered to 2. The only On status, at index 2,
            // then matches the port that holds B0-1, while position 0 in the array is Off. B0-1 is
            // created only if statuses are looked up by PortNumber.
            ports.RemoveChild(ports.SelectSingleNode("Port[@PortNumber='2']"));
            ((XmlElement)ports.SelectSingleNode("Port[@PortNumber='0']")).SetAttribute("PortNumber", "2");
            bool notAllFound;
            foreach (var command in CreateDeviceCommand.CreateDeviceWithSubdevices(installation, 0, "ctrl-1", "Controller",
                new[] { SolrodorPortStatus.Off, SolrodorPortStatus.Off, SolrodorPortStatus.On, SolrodorPortStatus.Off }, out notAllFound))
            {
                SampleProject.Commands.Add(command);
            }
            Assert.Contains(RepositoryService.GetDeviceRepository(), d => d is DaliDevice && ((DaliDevice)d).SolrodorId == "B0-1");
        }
    }
}
