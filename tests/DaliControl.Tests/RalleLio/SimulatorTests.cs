using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using RalleLio;
using RalleLio.Devices;
using RenteLor;
using Xunit;

namespace DaliControl.Tests.RalleLio
{
    /// <summary>
    /// Job D1 through the simulator's own entry point, the way the program's DeviceReader reaches it:
    /// Simulator.Instance → GetConnectedControllerDevices → controller 0. The installation is the sample that
    /// ships beside the program (Data/Simulator/Installation.xml), set as the window's "Load Project" sets it.
    /// </summary>
    [Collection("CoreProject")]
    public class SimulatorTests
    {
        static readonly string InstallationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Simulator", "Installation.xml");

        internal static ISyrovioControllerDevice[] Controllers()
        {
            Simulator.DoShowForm(false);
            ISyrovioControllerDevice[] devices;
            Simulator.Instance.GetConnectedControllerDevices(out devices);
            return devices;
        }

        internal static ISyrovioControllerDevice LoadedController()
        {
            ISyrovioControllerDevice controller = Controllers()[0];
            var installation = new XmlDocument();
            installation.Load(InstallationFile);
            ((ISyrovioControllerDeviceSimulator)controller).RealProject = installation;
            return controller;
        }

        static XmlElement Find(XmlDocument doc, string id)
        {
            return (XmlElement)doc.SelectSingleNode("//*[@Id='" + id + "']");
        }

        [Fact]
        public void EntryPoint_GivesTwoControllers_AndALoadedInstallationBringsControllerAndPortsOnline()
        {
            ISyrovioControllerDevice[] devices = Controllers();
            Assert.IsAssignableFrom<ISyrovioEntryPoint>(Simulator.Instance);
            Assert.Equal(new[] { "0x47110815", "0x47110816" }, new[] { devices[0].Id, devices[1].Id });
            Assert.Equal(SolrodorControllerDeviceStatus.NotConnected, devices[1].Status);

            ISyrovioControllerDevice controller = LoadedController();
            controller.Open();
            Assert.Equal(SolrodorControllerDeviceStatus.Connected, controller.Status);
            Assert.Equal(4, controller.PortCount);
            Assert.Equal(new[] { SolrodorPortStatus.On, SolrodorPortStatus.On, SolrodorPortStatus.On },
                new[] { controller.PortStatus(0), controller.PortStatus(1), controller.PortStatus(2) });
        }

        [Fact]
        public void AnInstallationWithOnlyPortsTwoAndThree_BringsThosePortsOnline()
        {
            ISyrovioControllerDevice controller = Controllers()[0];
            var installation = new XmlDocument();
            installation.LoadXml("<SolrodorConfig CreatorName=\"t\" ProjectName=\"p\" Date=\"2024-01-01T00:00:00\"><Devices><Port PortNumber=\"2\" /><Port PortNumber=\"3\" /></Devices></SolrodorConfig>");
            ((ISyrovioControllerDeviceSimulator)controller).RealProject = installation;
            Assert.Equal(new[] { SolrodorPortStatus.Off, SolrodorPortStatus.Off, SolrodorPortStatus.On, SolrodorPortStatus.On },
                new[] { controller.PortStatus(0), controller.PortStatus(1), controller.PortStatus(2), controller.PortStatus(3) });
        }

        [Fact]
        public void Search_MergesThePlannedDevicesWithTheInstallation()
        {
            ISyrovioControllerDevice controller = LoadedController();
            Info.MergeXmlFile = true;
            var planned = new XmlDocument();
            planned.LoadXml("<SolrodorConfig CreatorName=\"t\" ProjectName=\"p\" Date=\"2024-01-01T00:00:00\"><Devices><Port PortNumber=\"0\">" +
                "<Ballast Id=\"B0001\" Name=\"Planned\" VersionMajor=\"0\" VersionMinor=\"0\" Address=\"9\" RandomAddress=\"\" Current=\"0\" LevelMin=\"1\" LevelMax=\"254\" SystemFailureLevel=\"254\" LevelPowerOn=\"254\" LevelPhysMin=\"1\" />" +
                "<Ballast Id=\"X0001\" Name=\"Not installed\" VersionMajor=\"0\" VersionMinor=\"0\" Address=\"10\" RandomAddress=\"\" Current=\"0\" LevelMin=\"1\" LevelMax=\"254\" SystemFailureLevel=\"254\" LevelPowerOn=\"254\" LevelPhysMin=\"1\" />" +
                "</Port></Devices></SolrodorConfig>");
            var steps = new List<SyrovioProgressBarStyle>();
            controller.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevicesProgressInfo += (style, value, max, msg, cancel) => { steps.Add(style); return ProgressInfoResult.Continue; };

            controller.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevices(planned);

            Assert.Equal("Ballast 1", Find(planned, "B0001").GetAttribute("Name"));
            Assert.Equal("false", Find(planned, "X0001").GetAttribute("Found"));
            Assert.NotNull(Find(planned, "B0003"));
            Assert.NotNull(Find(planned, "C0002"));
            Assert.All(steps, s => Assert.Equal(SyrovioProgressBarStyle.Blocks, s));
        }

        [Fact]
        public void Search_WithoutMerge_CopiesTheInstallation_AndStopsWhenTheCallerCancels()
        {
            ISyrovioControllerDevice controller = LoadedController();
            Info.MergeXmlFile = false;
            var doc = new XmlDocument();
            doc.LoadXml("<SolrodorConfig CreatorName=\"t\" ProjectName=\"p\" Date=\"2024-01-01T00:00:00\"><Devices /></SolrodorConfig>");
            controller.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevices(doc);
            Assert.NotNull(Find(doc, "C0001"));

            Info.MergeXmlFile = true;
            var planned = new XmlDocument();
            planned.LoadXml("<SolrodorConfig CreatorName=\"t\" ProjectName=\"p\" Date=\"2024-01-01T00:00:00\"><Devices><Port PortNumber=\"3\" /></Devices></SolrodorConfig>");
            ProgressInfoDelegate cancel = (style, value, max, msg, c) => ProgressInfoResult.Cancel;
            controller.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevicesProgressInfo += cancel;
            try
            {
                controller.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevices(planned);
            }
            finally
            {
                controller.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevicesProgressInfo -= cancel;
            }
            Assert.Null(Find(planned, "B0001"));
        }

        [Fact]
        public void Identify_SetsAndReadsLevelsAndLeds_AndPassesSensorEventsWhileReceiving()
        {
            ISyrovioControllerDevice controller = LoadedController();
            ISyrovioIdentify identify = controller.Identify;

            identify.SetLevel(new SyrovioBallastStatus("B0002", 300, SolrodorBallastError.Undefined));
            var read = new SyrovioBallastStatus("B0002", 0, SolrodorBallastError.Undefined);
            identify.ReadCurrentLevel(read);
            Assert.Equal(254, read.Level);
            Assert.Equal(SolrodorBallastError.NoError, read.Error);
            var missing = new SyrovioBallastStatus("NONE", 0, SolrodorBallastError.Undefined);
            identify.ReadCurrentLevel(missing);
            Assert.Equal(SolrodorBallastError.Missing, missing.Error);

            identify.SetSensorLed(new SyrovioSensorStatus("C0001", true, SolrodorSensorError.UnspecifiedError));
            var led = new SyrovioSensorStatus("C0001", false, SolrodorSensorError.UnspecifiedError);
            identify.ReadSensorLed(led);
            Assert.True(led.LED);
            Assert.Equal(SolrodorSensorError.NoError, led.Error);

            var received = new List<ISensorEventInfo>();
            SensorEventDelegate handler = info => received.Add(info);
            identify.SensorEvent += handler;
            identify.StartEventReceiving();
            RaiseInSimulator(controller, "C0002", SimulatorSensorEvent.Movement);
            identify.StopEventReceiving();
            identify.SensorEvent -= handler;
            RaiseInSimulator(controller, "C0002", SimulatorSensorEvent.ShortPress);

            ISensorEventInfo e = Assert.Single(received);
            Assert.Equal("C0002", e.Id);
            Assert.Equal(0, e.Port);
            Assert.Equal(1, e.Address);
            Assert.Equal(SensorEvent.Movement, e.Event);
        }

        /// <summary>The user's edit of a coupler's SensorEvent in the simulator window's property grid.</summary>
        internal static void RaiseInSimulator(ISyrovioControllerDevice controller, string couplerId, SimulatorSensorEvent value)
        {
            object coupler = controller.GetType().GetMethod("FindCoupler").Invoke(controller, new object[] { couplerId });
            TypeDescriptor.GetProperties(coupler)["SensorEvent"].SetValue(coupler, value);
        }

        [Fact]
        public void Window_APropertyGridShowsTheBallastStateToEdit_AndDeviceType7RowsOnlyForSuchBallasts()
        {
            ISyrovioControllerDevice controller = LoadedController();
            var categories = new Dictionary<string, List<string>>();
            using (var grid = new PropertyGrid())
            {
                foreach (string id in new[] { "B0001", "B0002" })
                {
                    object ballast = controller.GetType().GetMethod("FindBallast").Invoke(controller, new object[] { id });
                    ballast.GetType().GetMethod("SetBrowsability").Invoke(ballast, null);
                    grid.SelectedObject = ballast;
                    GridItem root = grid.SelectedGridItem;
                    while (root.Parent != null)
                        root = root.Parent;
                    categories.Clear();
                    foreach (GridItem category in root.GridItems)
                    {
                        categories[category.Label] = new List<string>();
                        foreach (GridItem row in category.GridItems)
                            categories[category.Label].Add(row.Label);
                    }
                    Assert.Equal(id == "B0002", categories.ContainsKey("Device type 7 settings"));
                }
            }
            Assert.Contains("State", categories["Status"]);
            Assert.Contains("Error", categories["Status"]);
        }

        [Fact]
        public void Window_OpenedWithAnInstallationLoaded_ShowsThatControllersDevices()
        {
            ISyrovioControllerDevice controller = LoadedController();
            Simulator.DoShowForm(true);
            try
            {
                // From a thread that is not the host's UI thread, as on .NET, the window gets its own thread.
                var opener = new System.Threading.Thread(() => Simulator.Instance.ShowForm());
                opener.Start();
                opener.Join();
                System.Threading.SpinWait.SpinUntil(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == "Simulator" && f.Visible), 5000);
                Form form = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Simulator");
                Control grid = form.Controls.Find("grid", true)[0];
                Assert.Same(controller.GetType().GetProperty("GridViewDeviceList").GetValue(controller), grid.GetType().GetProperty("DataSource").GetValue(grid));
            }
            finally
            {
                Simulator.Instance.CloseForm();
                Simulator.DoShowForm(false);
            }
        }

        [Fact]
        public void Download_MakesTheConfigurationTheInstallation_UnlessCancelled_AndNeedsAProject()
        {
            ISyrovioControllerDevice controller = LoadedController();
            var config = new XmlDocument();
            config.Load(InstallationFile);
            Find(config, "B0003").SetAttribute("Name", "Downloaded");
            controller.Project = config;
            ProgressInfoDelegate abort = (style, value, max, msg, c) => ProgressInfoResult.Cancel;
            ISyrovioProjectError[] errors;
            controller.Configuration.CompileAndLoadToDeviceProgressInfo += abort;
            controller.Configuration.CompileAndLoadToDevice(out errors);
            controller.Configuration.CompileAndLoadToDeviceProgressInfo -= abort;
            Assert.Equal("Ballast 3", Find(((ISyrovioControllerDeviceSimulator)controller).RealProject, "B0003").GetAttribute("Name"));

            int steps = 0;
            controller.Configuration.CompileAndLoadToDeviceProgressInfo += (style, value, max, msg, cancel) => { steps++; return ProgressInfoResult.Continue; };

            controller.Configuration.CompileAndLoadToDevice(out errors);

            Assert.Null(errors);
            Assert.Equal(101, steps);
            XmlDocument installation = ((ISyrovioControllerDeviceSimulator)controller).RealProject;
            Assert.Equal("Downloaded", Find(installation, "B0003").GetAttribute("Name"));

            Exception noProject = Assert.ThrowsAny<Exception>(() => Controllers()[1].Configuration.CompileAndLoadToDevice(out errors));
            Assert.Equal("No project is loaded.", noProject.Message);
        }

        [Fact]
        public void Firmware_TheDownloadedFileBecomesTheDeviceFirmware_UnlessCancelled()
        {
            ISyrovioFirmwareUpdate firmware = Controllers()[1].FirmwareUpdate;
            Assert.Throws<AlnoRa>(() => firmware.DownloadFirmware());
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[1000]);
            firmware.ReadFirmwareFile(file);
            ISyrovioFirmwareInfo fileInfo, deviceInfo;
            firmware.FirmwareFileInfo(out fileInfo);
            Assert.Equal(1000, fileInfo.FirmwareUpdateSize);

            ProgressInfoDelegate cancel = (style, value, max, msg, c) => ProgressInfoResult.Cancel;
            firmware.FirmwareProgressInfo += cancel;
            firmware.DownloadFirmware();
            firmware.FirmwareProgressInfo -= cancel;
            firmware.ReadDeviceFirmwareInfo(out deviceInfo);
            Assert.Equal(0, deviceInfo.FirmwareUpdateSize);

            int steps = 0;
            firmware.FirmwareProgressInfo += (style, value, max, msg, c) => { steps++; return ProgressInfoResult.Continue; };
            firmware.DownloadFirmware();
            firmware.ReadDeviceFirmwareInfo(out deviceInfo);
            Assert.Equal(21, steps);
            Assert.Equal(fileInfo.FirmwareUpdateVersion, deviceInfo.FirmwareUpdateVersion);
            Assert.Equal(1000, deviceInfo.FirmwareUpdateSize);
            File.Delete(file);
        }

        [Fact]
        public void DeveloperWindow_APathMakesTheSearchReturnThatFile()
        {
            ISyrovioControllerDevice controller = LoadedController();
            controller.Support.OpenServiceForm();
            controller.Support.CloseServiceForm();
            controller.Support.OpenDeveloperForm();
            object support = controller.GetType().GetProperty("SyrovioSupport").GetValue(controller);
            Form form = (Form)support.GetType().GetProperty("DeveloperForm").GetValue(support);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<SolrodorConfig CreatorName=\"t\" ProjectName=\"p\" Date=\"2024-01-01T00:00:00\"><Devices /></SolrodorConfig>");
            form.Controls["_textBoxFileToReturnOnSearchDevices"].Text = file;

            var doc = new XmlDocument();
            controller.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevices(doc);
            controller.Support.CloseDeveloperForm();

            Assert.Equal("<SolrodorConfig CreatorName=\"t\" ProjectName=\"p\" Date=\"2024-01-01T00:00:00\"><Devices /></SolrodorConfig>", doc.OuterXml);
            File.Delete(file);
        }
    }
}
