using System.Linq;
using System.Threading;
using System.Xml;
using DaliControl.Core.Devices;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Identify;
using DaliControl.Core.Repository;
using RalleLio.Devices;
using RenteLor;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("CoreProject")]
    public class IdentificationTests
    {
        // P20: the ballasts read in from the controller (the RalleLio simulator with its sample
        // installation) are switched on and off one at a time, keeping their controller while a
        // session runs, and a ballast is found by binary search from the installer's answers. The
        // read-in links the found controller to the planned one, so found ballasts can be linked.
        [Fact]
        public void ReadInBallastsAreSwitchedAndFoundByBinarySearch()
        {
            var planned = SampleProject.Build();
            bool notAllFound;
            var controller = ReadInTheSimulatedInstallation(out notAllFound);
            Assert.False(notAllFound);
            Assert.NotNull(planned.Controller.Device);
            var ballast = RepositoryService.GetDeviceRepository().OfType<DaliDevice>().Single(d => d.SolrodorId == "B0001");

            var onOff = OnOffIdentifyBallast.Instance;
            IdentificationService.SetSelectedDevice(ballast);
            Assert.Same(ballast, onOff.SelectedDevice);
            onOff.Start();
            IdentificationService.SetControllerDevice(null);
            Assert.Same(controller, onOff.SyrovioControllerDevice);
            onOff.On();
            Assert.Equal(254, Level(controller, "B0001"));
            onOff.Off();
            Assert.Equal(0, Level(controller, "B0001"));
            onOff.Stop();
            Assert.False(IdentificationService.IsStarted);
            IdentificationService.SetControllerDevice(controller);

            var search = BinarySearchIdentifyBallast.Instance;
            var switched = new AutoResetEvent(false);
            search.OnOffFinishedEvent += (s, e) => switched.Set();
            search.Start();
            while (search.IsStarted)
            {
                Assert.True(switched.WaitOne(5000));
                if (Level(controller, "B0001") > 0) search.IsOn(); else search.IsOff();
            }
            Assert.Same(ballast, search.SelectedDevice);
        }

        // P20: a coupler channel whose settings changed on the bus since the last read-in gets the
        // new settings when it is read in again.
        [Fact]
        public void ReadingInAgainTakesTheChangedSettingsOfACouplerChannel()
        {
            SampleProject.Build();
            bool notAllFound;
            var controller = ReadInTheSimulatedInstallation(out notAllFound);
            var channel = RepositoryService.GetDeviceRepository().OfType<DaliDevice>().Single(d => d.SolrodorId == "C0001");
            var installation = ((ISyrovioControllerDeviceSimulator)controller).RealProject;
            ((XmlElement)installation.SelectSingleNode("//*[@Id='C0001']")).SetAttribute("FeatureId", "7");
            ((ISyrovioControllerDeviceSimulator)controller).RealProject = installation;

            ReadInTheSimulatedInstallation(out notAllFound, controller);
            Assert.Equal("7", channel.SolrodorConfigValues["FeatureId"]);
        }

        // P20: with every blinking-chain option Unchanged, the chain steps past a ballast without
        // touching its level.
        [Fact]
        public void ABlinkingChainWithUnchangedLevelsLeavesTheBallastsAsTheyAre()
        {
            SampleProject.Build();
            bool notAllFound;
            var controller = ReadInTheSimulatedInstallation(out notAllFound);
            var chain = BlinkingChainIdentification.Instance;
            var first = (DaliDevice)chain.CurrentDeviceList.First();
            controller.Identify.SetLevel(new SyrovioBallastStatus(first.SolrodorId, 120, SolrodorBallastError.NoError));
            chain.UnIdentifiedBallastsLevelOption = chain.IdentifiedBallastsLevelOption = chain.SelectedBallastLevelOption = BallastLevelOption.Unchanged;
            chain.ChangeInterval = 1;
            chain.Start();
            try
            {
                for (int i = 0; i < 100 && (chain.SelectedDevice == null || chain.SelectedDevice == first); i++)
                    Thread.Sleep(50);
                Assert.NotSame(first, chain.SelectedDevice);
                Assert.Equal(120, Level(controller, first.SolrodorId));
            }
            finally
            {
                IdentificationService.StopAll();
            }
        }

        /// <summary>Read in & identify on the RalleLio simulator with its sample installation; the found devices become the identification's devices.</summary>
        internal static ISyrovioControllerDevice ReadInTheSimulatedInstallation(out bool notAllFound, ISyrovioControllerDevice controller = null)
        {
            controller = controller ?? DaliControl.Tests.RalleLio.SimulatorTests.LoadedController();
            controller.Open();
            var found = new XmlDocument();
            found.LoadXml("<SolrodorConfig CreatorName='t' ProjectName='p' Date='2024-01-01T00:00:00'><Devices/></SolrodorConfig>");
            controller.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevices(found);
            var ports = Enumerable.Range(0, controller.PortCount).Select(controller.PortStatus).ToArray();
            foreach (var command in CreateDeviceCommand.CreateDeviceWithSubdevices(found, 0, controller.Id, controller.Name, ports, out notAllFound))
            {
                SampleProject.Commands.Add(command);
            }
            SampleProject.Commands.SetMarker("read devices");
            IdentificationService.SetControllerDevice(controller);
            IdentificationService.InitAllDeviceLists();
            return controller;
        }

        private static int Level(ISyrovioControllerDevice controller, string id)
        {
            var status = new SyrovioBallastStatus(id, -1, SolrodorBallastError.NoError);
            controller.Identify.ReadCurrentLevel(status);
            return status.Level;
        }
    }
}
