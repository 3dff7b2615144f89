// Jobs D2 and D3 in the program's window (ProgramWindow, which connects DaliProfessionalModul.dll
// as Program.Main does): the controller the program selects, read-in, identification, download
// (the download dialog's steps), the service and developer windows; then the fake controller of 014.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Window = DaliControl.Tests.Controls.ProgramWindow;
using System.Xml;
using Common.Panels;
using DaliCommunication.Adapter.USB;
using DaliControl.Core.CommandInfrastructure;
using DaliDevice = DaliControl.Core.Devices.DaliDevice;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Identify;
using DaliControl.Core.Repository;
using DaliControl.Core.Util;
using DaliControl.Core.SyrovioDownload;
using DevExpress.XtraBars;
using Professional;
using RenteLor;
using Xunit;
using static DaliControl.Tests.Controls.ProgramWindow;

namespace DaliControl.Tests.Controls
{
    [Collection("CoreProject")]
    public class DeviceDllTests
    {
        /// <summary>
        /// P21 as the download dialog runs it (the dialog itself checks against the schema beside the
        /// program, which the test host has not): the configuration built from the project is given
        /// to the controller, compiled and loaded.
        /// </summary>
        static ISyrovioProjectError[] Download(ISyrovioControllerDevice controller)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            On(() =>
            {
                var download = new Download(dir, false);
                Assert.True(download.StartDownload());
                XmlDocument config = new XmlDocument();
                download.SolrodorConfigGenerated.Save(config, config.DocumentElement);
                controller.Project = config;
            });
            Directory.Delete(dir, true);
            ISyrovioProjectError[] errors;
            controller.Configuration.CompileAndLoadToDevice(out errors);
            return errors;
        }

        [Fact]
        public void ReadInIdentifyDownloadAndServiceWindowOnTheAdapterStandIn()
        {
            New();
            ISyrovioControllerDevice controller = On(() => DeviceReader.Instance.GetPrimaryDevice());
            DaliController4 device = SimulatedDevices.Devices[0];
            try
            {
                Assert.Equal("DALI Controller-4 DP4-000001", controller.Name + " " + controller.Id);

                // P19: search the bus and create the found devices, as Read in & identify does;
                // the couplers too, or the program says that not every device was found
                bool notAllFound = true;
                On(() =>
                {
                    XmlDocument found = new XmlDocument();
                    found.LoadXml("<SolrodorConfig CreatorName='t' ProjectName='p' Date='2024-01-01T00:00:00'><Devices/></SolrodorConfig>");
                    controller.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevices(found);
                    foreach (var command in CreateDeviceCommand.CreateDeviceWithSubdevices(found, 0, controller.Id, controller.Name,
                        Enumerable.Range(0, controller.PortCount).Select(controller.PortStatus).ToArray(), out notAllFound))
                        Commands.Add(command);
                    Commands.SetMarker("read in");
                    IdentificationService.InitAllDeviceLists();
                });
                DaliDevice[] ballasts = RepositoryService.GetDeviceRepository().OfType<DaliDevice>().Where(d => d.Name.StartsWith("LED") || d.Name.StartsWith("Ballast")).ToArray();
                Assert.Equal(6, ballasts.Length);
                Assert.False(notAllFound);

                // P20: one ballast on and off
                DaliDevice ballast = ballasts.Single(d => d.Name == "LED 4");
                OnOffIdentifyBallast onOff = OnOffIdentifyBallast.Instance;
                IdentificationService.SetSelectedDevice(ballast);
                onOff.Start();
                onOff.On();
                Assert.Equal(254, device.Bus.Lines[2].Gear[0].Level);
                onOff.Off();
                Assert.Equal(0, device.Bus.Lines[2].Gear[0].Level);
                onOff.Stop();

                // P21: the configuration is built from the project, compiled and started in the controller
                device.ProgramRunning = false;
                ISyrovioProjectError[] errors = Download(controller);
                Assert.True(errors == null || errors.Length == 0);
                Assert.True(device.ProgramRunning, device.LastImageError);

                // P27: the service window with the bus monitor, then the developer window, through the program's own command
                // environment (the level is set behind the login)
                On(() => Commands.Environment = Field<ICommandEnvironment>(Window.Form, "commandEnvironment"));
                Globals.CurrentUserLevel = CommandUserLevel.Service;
                ClickItem(Field<BarItem>(Window.Form, "barButtonItemOpenSolrodorInterfacesDebugForm2"));
                Assert.NotEmpty(On(() => Application.OpenForms.OfType<SyrovioForm>().Single().Controls.OfType<WeifenLuo.WinFormsUI.Docking.DockPanel>().Single()
                    .Contents.OfType<Panel_DaliSpy>().Single().Controls[0].Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().ToArray()));
                string service = On(() => Application.OpenForms.OfType<SyrovioForm>().Single().Text);
                ClickItem(Field<BarItem>(Window.Form, "barButtonItemCloseSolrodorInterfacesDebugForm2"));
                Assert.Empty(On(() => Application.OpenForms.OfType<SyrovioForm>().ToArray()));
                // and the developer window
                Globals.CurrentUserLevel = CommandUserLevel.Developer;
                ClickItem(Field<BarItem>(Window.Form, "barButtonItemOpenSolrodorInterfacesDebugForm1"));
                Assert.NotEqual(service, On(() => Application.OpenForms.OfType<SyrovioForm>().Single().Text));
                ClickItem(Field<BarItem>(Window.Form, "barButtonItemCloseSolrodorInterfacesDebugForm1"));
                Assert.Empty(On(() => Application.OpenForms.OfType<SyrovioForm>().ToArray()));
            }
            finally
            {
                Globals.CurrentUserLevel = CommandUserLevel.Standard;
                On(() => DeviceReader.Instance.SetPrimaryDevice(null));
            }
        }

        [Fact]
        public void TheFakeControllerDllIsChosenAndRunsTheDownload()
        {
            New();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                On(() => DeviceReader.Instance.SetPrimaryDevice(null));
                Assert.True(On(() => DeviceReader.ConnectDLL(Path.Combine(dir, "SyrovioHardwareDllEntryPointTest.dll"))));
                ISyrovioControllerDevice controller = On(() => DeviceReader.Instance.GetDevices().Single());
                Assert.True(On(() => DeviceReader.Instance.SetPrimaryDevice(controller)));
                Assert.Equal("LeControleurId", controller.Id);
                Assert.Empty(Download(controller));
                Assert.Equal("SolrodorConfig", controller.Project.DocumentElement.Name);
            }
            finally
            {
                On(() => DeviceReader.Instance.SetPrimaryDevice(null));
                On(() => DeviceReader.ConnectDLL(Path.Combine(dir, "DaliProfessionalModul.dll")));
            }
        }
    }
}
