/*
 * Tests the controller-level interface ISyrovioControllerDevice against the controller model in
 * SimulatedDevices. Each test goes through WithDevice, which lists the one connected controller,
 * opens it, waits for its four lines and disposes it afterwards. Most tests first call Search so
 * the device's Project document holds the found ballasts and couplers. They may then edit that XML
 * and assign it back to Project before compiling, loading, identifying or receiving events. Tests
 * that change the shared model (levels, relays, hardware id, firmware version) restore it in a
 * finally block, and the CoreProject collection makes xUnit run these tests one after another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common.Panels;
using System.Xml;
using DaliCommunication.Adapter;
using DaliCommunication.Adapter.USB;
using DaliUnit.Professional;
using Professional;
using RenteLor;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace DaliControl.Tests.DaliProfessional
{
    /// <summary>
    /// Job D2 through 002's entry point as the program calls it
    /// (SyrovioConnectedControllerDevices -> ISyrovioControllerDevice), on the USB adapter stand-in.
    /// One controller may be open per process, so every test opens and disposes its own.
    /// </summary>
    [Collection("CoreProject")]
    public class ControllerDeviceTests
    {
        /// <summary>Opens the controller, runs the test on it, and disposes it and the entry point.</summary>
        internal static void WithDevice(Action<ISyrovioControllerDevice> test)
        {
            SyrovioConnectedControllerDevices entry = new SyrovioConnectedControllerDevices();
            entry.LogFileDirectory = null;
            ISyrovioControllerDevice[] devices;
            entry.GetConnectedControllerDevices(out devices);
            // Assert.Single stops the test before Open unless exactly one controller is listed, so
            // devices[0] is then that controller.
            Assert.Single(devices);
            // The loop after Open polls all four ports every 100 ms for at most 50 rounds (about 5
            // s). It then carries on even if a port is not yet On and leaves that check to the
            // test.
            devices[0].Open();
            // the controller reports the supply of its lines a moment after the open
            for (int i = 0; i < 50 && Enumerable.Range(0, 4).Any(p => devices[0].PortStatus(p) != SolrodorPortStatus.On); i++)
                System.Threading.Thread.Sleep(100);
            try
            {
                test(devices[0]);
            }
            finally
            {
                // Both disposals sit in the finally block, so the controller is closed even when
                // the test throws; the device is disposed before the entry point that listed it.
                devices[0].Dispose();
                entry.Dispose();
            }
        }

        /// <summary>
        /// Hands the device's current Project document to the search and returns that same document
        /// object, so callers see whatever the search wrote into it.
        /// </summary>
        static XmlDocument Search(ISyrovioControllerDevice device)
        {
            XmlDocument doc = device.Project;
            device.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevices(doc);
            return doc;
        }

        [Fact]
        public void ListOpenStatusPortsAndProject()
        {
            WithDevice(device =>
            {
                // The model shows one controller with this id, connected, with four ports, and
                // port 0 already On after WithDevice's wait.
                Assert.Equal("DP4-000001", device.Id);
                Assert.Equal(SolrodorControllerDeviceStatus.Connected, device.Status);
                Assert.Equal(4, device.PortCount);
                Assert.Equal(SolrodorPortStatus.On, device.PortStatus(0));
                // The root element name shows the project is a SolrodorConfig document even before
                // any search.
                Assert.Equal("SolrodorConfig", device.Project.DocumentElement.Name);
            });
        }

        [Fact]
        public void SearchAddressesAndReadsBallastsAndCouplers()
        {
            WithDevice(device =>
            {
                XmlDocument doc = Search(device);
                // Only ballasts marked Found by the search are counted: six over the lines, of
                // which three on port 0 with addresses 0, 1 and 2 in document order.
                XmlNodeList ballasts = doc.SelectNodes("//Ballast[@Found='true']");
                Assert.Equal(6, ballasts.Count);
                Assert.Equal(new[] { "0", "1", "2" }, doc.SelectNodes("//Port[@PortNumber='0']/Ballast/@Address").Cast<XmlNode>().Select(n => n.Value));
                Assert.Equal("7#", ((XmlElement)doc.SelectSingleNode("//Port[@PortNumber='1']/Ballast")).GetAttribute("DeviceTypeInfo"));
                // a push button coupler of four buttons and a sensor coupler, each one device of its own
                Assert.Equal(new[] { "PushButton", "PushButton", "PushButton", "PushButton", "BrightnessSensor", "PirSensor" }, doc.SelectNodes("//Coupler/@Type").Cast<XmlNode>().Select(n => n.Value));
                // DeviceIndex counts inside each coupler device. The button coupler numbers its
                // four buttons 0 to 3, while the sensor coupler gives index 1 to the brightness
                // sensor and 0 to the presence detector, listed after it.
                Assert.Equal(new[] { "0", "1", "2", "3", "1", "0" }, doc.SelectNodes("//Coupler/@DeviceIndex").Cast<XmlNode>().Select(n => n.Value));
                Assert.Equal(2, doc.SelectNodes("//CouplerDevice").Count);
                // the addresses are in the gear now
                DaliLine lineA = SimulatedDevices.Devices[0].Bus.Lines[0];
                // The addresses are sorted before comparing, so the check is on which addresses
                // the gear holds, not on the order of gear on the line.
                Assert.Equal(new byte[] { 0, 1, 2 }, lineA.Gear.Select(g => g.ShortAddress).OrderBy(a => a));
            });
        }

        [Fact]
        public void CompileAndLoadStartsTheImageInTheController()
        {
            WithDevice(device =>
            {
                device.Project = Search(device);
                DaliController4 controller = SimulatedDevices.Devices[0];
                // Cleared first so the assertion below can only pass if this load started the
                // program; LastImageError is shown as the message when it did not.
                controller.ProgramRunning = false;
                ISyrovioProjectError[] errors;
                device.Configuration.CompileAndLoadToDevice(out errors);
                // A successful compile may give either no array or an empty one, so both count as
                // no error.
                Assert.True(errors == null || errors.Length == 0);
                Assert.True(controller.ProgramRunning, controller.LastImageError);
                // Besides the running flag, the first byte of the controller's memory is checked
                // to show an image was written.
                Assert.Equal((byte)'O', controller.Memory[0]);
            });
        }

        [Fact]
        public void DownloadWritesTheBallastSettingsIntoTheGear()
        {
            // The gear is taken before the device is opened so the finally block can reset it. The
            // change to MaxLevel stays in the shared model after this test, so 254 is put back
            // even if an assertion fails.
            ControlGear gear = SimulatedDevices.Devices[0].Bus.Lines[3].Gear[0];
            try
            {
                WithDevice(device =>
                {
                    XmlDocument doc = Search(device);
                    ((XmlElement)doc.SelectSingleNode("//Port[@PortNumber='3']/Ballast")).SetAttribute("LevelMax", "200");
                    // Assigning the edited document back is what makes the compile use LevelMax
                    // 200 for the port 3 ballast.
                    device.Project = doc;
                    ISyrovioProjectError[] errors;
                    device.Configuration.CompileAndLoadToDevice(out errors);
                    Assert.Equal(200, gear.MaxLevel);
                });
            }
            finally
            {
                gear.MaxLevel = 254;
            }
        }

        [Fact]
        public void IdentifySetsAndReadsTheBallastLevel()
        {
            WithDevice(device =>
            {
                device.Project = Search(device);
                string id = ((XmlElement)device.Project.SelectSingleNode("//Port[@PortNumber='2']/Ballast")).GetAttribute("Id");
                // The ballast is chosen by the Id the search wrote on the port 2 ballast, not by
                // its DALI address.
                device.Identify.SetLevel(new SyrovioBallastStatus(id, 40, SolrodorBallastError.NoError));
                // The read object starts at level 0 and Undefined, so the assertion on 40 can only
                // pass if ReadCurrentLevel filled it in.
                SyrovioBallastStatus read = new SyrovioBallastStatus(id, 0, SolrodorBallastError.Undefined);
                device.Identify.ReadCurrentLevel(read);
                Assert.Equal(40, read.Level);
                Assert.NotEqual(0, SimulatedDevices.Devices[0].Bus.Lines[2].Gear[0].Level);
            });
        }

        [Fact]
        public void FirmwareFileIsReadAndDownloaded()
        {
            // A directory with a fresh GUID keeps runs apart; it and everything in it are deleted
            // in the finally block.
            string dir = Path.Combine(Path.GetTempPath(), "p002fw" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string bin = Path.Combine(dir, "dp4.bin");
            // 300 bytes of i * 7 cut to a byte (i = 40 gives 280, stored as 24), so the size read
            // back from the firmware file must be 300.
            File.WriteAllBytes(bin, Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray());
            try
            {
                WithDevice(device =>
                {
                    // the .ofw is made by 002's own creation path from a .bin
                    Adapter_Base adapter = ((SyrovioControllerDevice)device).DaliUnit.adapter;
                    // The entry gives version 2.14 for the 4-port hardware and names the .bin.
                    // FirmwareFileCreateDataSet takes it in and FirmwareFileCreateStart then
                    // writes the .ofw.
                    FirmwareEntry fe = new FirmwareEntry();
                    fe.versionMajor = 2;
                    fe.versionMinor = 14;
                    fe.comment = "test";
                    fe.idProduct = Firmware.Product.Professional;
                    fe.entryHW.Add(new FirmwareEntryHardware { idHw = Firmware.Hardware.Professional_4_Ports_256MB, fileNameBin = bin });
                    Assert.True(adapter.FirmwareFileCreateDataSet(fe));
                    string ofw = Path.Combine(dir, "dp4.ofw");
                    Assert.True(adapter.FirmwareFileCreateStart(ofw));

                    device.FirmwareUpdate.ReadFirmwareFile(ofw);
                    ISyrovioFirmwareInfo info;
                    device.FirmwareUpdate.FirmwareFileInfo(out info);
                    // The size reported from the .ofw equals the 300 bytes of the .bin it was
                    // built from.
                    Assert.Equal(300, info.FirmwareUpdateSize);
                    device.FirmwareUpdate.DownloadFirmware();
                    // The model takes its minor version from the downloaded file (fe.versionMinor
                    // 14); the finally block puts back 12.
                    Assert.Equal(14, SimulatedDevices.Devices[0].VersionMinor);
                });
            }
            finally
            {
                SimulatedDevices.Devices[0].VersionMinor = 12;
                Directory.Delete(dir, true);
            }
        }

        static string IdOf(XmlDocument doc, string xpath)
        {
            return ((XmlElement)doc.SelectSingleNode(xpath)).GetAttribute("Id");
        }

        [Fact]
        public void SensorEventsReachTheProgramWhileReceiving()
        {
            WithDevice(device =>
            {
                device.Project = Search(device);
                string button = IdOf(device.Project, "//Coupler[@Type='PushButton']");
                string pir = IdOf(device.Project, "//Coupler[@Type='PirSensor']");
                List<ISensorEventInfo> events = new List<ISensorEventInfo>();
                // The list is locked both in the handler and in the final check.
                device.Identify.SensorEvent += e => { lock (events) events.Add(e); };
                // Events are only delivered between StartEventReceiving and StopEventReceiving, so
                // the couplers are raised after the start.
                device.Identify.StartEventReceiving();
                DaliBus bus = SimulatedDevices.Devices[0].Bus;
                // the codes of a push button, then the same code 0x01 from the presence detector
                foreach (byte code in new byte[] { 0x01, 0x04, 0x08 })
                    Assert.True(bus.Lines[0].Couplers[0].Raise(1, code));
                Assert.True(bus.Lines[1].Couplers[0].Raise(1, 0x01));
                // Waits at most 50 rounds of 100 ms for the four events; fewer then fail the
                // assertions below.
                for (int i = 0; i < 50 && events.Count < 4; i++)
                    Thread.Sleep(100);
                // Receiving is stopped before the assertions, so no further event can be added
                // while the list is compared.
                device.Identify.StopEventReceiving();
                lock (events)
                {
                    Assert.Equal(new[] { "ShortPress", "LongPress", "DoublePress", "Movement" }, events.Select(e => e.Event.ToString()));
                    Assert.Equal(new[] { button, button, button, pir }, events.Select(e => e.Id));
                }
            });
        }

        [Fact]
        public void SensorLedIsSwitchedAndReadBack()
        {
            WithDevice(device =>
            {
                device.Project = Search(device);
                string pir = IdOf(device.Project, "//Coupler[@Type='PirSensor']");
                device.Identify.SetSensorLed(new SyrovioSensorStatus(pir, true, SolrodorSensorError.NoError));
                Assert.True(SimulatedDevices.Devices[0].Bus.Lines[1].Couplers[0].Led);
                // The read object starts with LED false, so the next assertion shows ReadSensorLed
                // wrote true into it.
                SyrovioSensorStatus read = new SyrovioSensorStatus(pir, false, SolrodorSensorError.NoError);
                device.Identify.ReadSensorLed(read);
                Assert.True(read.LED);
                // The same read object is reused after switching off, proving the read also
                // reports false.
                device.Identify.SetSensorLed(new SyrovioSensorStatus(pir, false, SolrodorSensorError.NoError));
                device.Identify.ReadSensorLed(read);
                Assert.False(read.LED);
            });
        }

        [Fact]
        public void RelayStatesAreReadByTextCommandsAtOpen()
        {
            // Set before WithDevice so the relay states read during the open already include relay
            // 2 closed; the finally block resets it.
            SimulatedDevices.Devices[0].Relays[2] = true;
            try
            {
                WithDevice(device =>
                {
                    // The relay container lives on the 4-port, 4-relay unit behind the controller,
                    // hence the two casts.
                    RelaisContainer relays = ((DaliUnit_Professional_4P_4R)((SyrovioControllerDevice)device).DaliUnit).relaisContainer;
                    // the replies to "R n Query State" come in after the open
                    for (int i = 0; i < 50 && relays.GetElement(2).ToString() != "On"; i++)
                        Thread.Sleep(100);
                    // Only relay 2 reports On, matching the model's array, so each relay is read
                    // from its own index.
                    Assert.Equal(new[] { "Off", "Off", "On", "Off" }, Enumerable.Range(0, 4).Select(i => relays.GetElement(i).ToString()));
                });
            }
            finally
            {
                SimulatedDevices.Devices[0].Relays[2] = false;
            }
        }

        [Fact]
        public void ProjectTooLargeForTheControllerGivesACompileError()
        {
            // a controller with the small program memory (hardware 3: 250 steps)
            SimulatedDevices.Devices[0].HardwareId = 3;
            try
            {
                WithDevice(device =>
                {
                    XmlDocument doc = Search(device);
                    // 120 action items alternating On and Off, each with WaitTime 1, are placed in
                    // one short-press action of the push button. The compile must reject this as
                    // more steps than hardware 3 holds.
                    string items = string.Concat(Enumerable.Range(0, 120).Select(i => "<ActionItem Id='I" + i + "' Action='" + (i % 2 == 0 ? "On" : "Off") + "' WaitTime='1'/>"));
                    XmlDocumentFragment function = doc.CreateDocumentFragment();
                    // The fragment adds a group with the first port 0 ballast and a function
                    // binding that group and the push button to the long action.
                    function.InnerXml = "<Group Id='G1' Name='Room'><Device IdRef='" + IdOf(doc, "//Port[@PortNumber='0']/Ballast") + "'/></Group>"
                        + "<Function Id='F1' Name='Blink'><Group IdRef='G1'/><Coupler IdRef='" + IdOf(doc, "//Coupler[@Type='PushButton']") + "'/>"
                        + "<Action Id='A1' Type='ShortPress' Name='Blink'>" + items + "</Action></Function>";
                    doc.DocumentElement.AppendChild(function);
                    device.Project = doc;
                    // Cleared so the last assertion shows the rejected project was never started.
                    SimulatedDevices.Devices[0].ProgramRunning = false;
                    ISyrovioProjectError[] errors;
                    device.Configuration.CompileAndLoadToDevice(out errors);
                    // Exactly one error is expected: a CompilationError whose text mentions steps.
                    SyrovioProjectError error = (SyrovioProjectError)Assert.Single(errors);
                    Assert.Equal(SolrodorProjectError.CompilationError, error.Error);
                    Assert.Contains("steps", error.Txt);
                    Assert.False(SimulatedDevices.Devices[0].ProgramRunning);
                });
            }
            finally
            {
                // Hardware 4 is put back so later tests see the larger program memory again.
                SimulatedDevices.Devices[0].HardwareId = 4;
            }
        }

        [Fact]
        public void ServiceWindowShowsTheBusMonitor()
        {
            WithDevice(device =>
            {
                // Opening the service form adds exactly one SyrovioForm to Application.OpenForms.
                device.Support.OpenServiceForm();
                SyrovioForm form = Application.OpenForms.OfType<SyrovioForm>().Single();
                // The bus monitor is found as the single Panel_DaliSpy in the form's single
                // DockPanel and must be docked as a document.
                Panel_DaliSpy spy = form.Controls.OfType<DockPanel>().Single().Contents.OfType<Panel_DaliSpy>().Single();
                Assert.Equal(DockState.Document, spy.DockState);
                // Its first control must hold a ListView with items, i.e. bus traffic already
                // listed.
                Assert.NotEmpty(spy.Controls[0].Controls.OfType<ListView>().Single().Items);
                device.Support.CloseServiceForm();
                // Closing the service form removes it from the open forms.
                Assert.Empty(Application.OpenForms.OfType<SyrovioForm>());
            });
        }

        [Fact]
        public void CouplerEntryWithoutADeviceIsSkippedByLoadAndDownload()
        {
            WithDevice(device =>
            {
                // One search serves both rounds; each round works on its own clone, so the first
                // round's edits never reach the second.
                XmlDocument found = Search(device);
                byte[][] images = new byte[2][];
                for (int k = 0; k < 2; k++)
                {
                    // the second time the function also names a coupler that is not among the devices
                    XmlDocument doc = (XmlDocument)found.Clone();
                    XmlDocumentFragment function = doc.CreateDocumentFragment();
                    // The only difference between the rounds is a Coupler reference to the Id
                    // 'removed', which no element in the project carries.
                    function.InnerXml = "<Group Id='G1' Name='Room'><Device IdRef='" + IdOf(doc, "//Port[@PortNumber='0']/Ballast") + "'/></Group>"
                        + "<Function Id='F1' Name='Switch'><Group IdRef='G1'/>" + (k == 1 ? "<Coupler IdRef='removed'/>" : "")
                        + "<Coupler IdRef='" + IdOf(doc, "//Coupler[@Type='PushButton']") + "'/>"
                        + "<Action Id='A1' Type='ShortPress' Name='On'><ActionItem Id='I1' Action='On'/></Action></Function>";
                    doc.DocumentElement.AppendChild(function);
                    device.Project = doc;
                    // Memory is zeroed before each load, so each snapshot holds only that round's
                    // image.
                    Array.Clear(SimulatedDevices.Devices[0].Memory, 0, SimulatedDevices.Devices[0].Memory.Length);
                    ISyrovioProjectError[] errors;
                    device.Configuration.CompileAndLoadToDevice(out errors);
                    images[k] = (byte[])SimulatedDevices.Devices[0].Memory.Clone();
                }
                // Equal images show the reference to the missing coupler left no trace in what was
                // compiled and loaded.
                Assert.Equal(images[0], images[1]);
            });
        }

        [Fact]
        public void RegulationOfAFunctionSurvivesTheProjectRoundTrip()
        {
            WithDevice(device =>
            {
                XmlDocument doc = Search(device);
                string ballast = IdOf(doc, "//Port[@PortNumber='0']/Ballast");
                XmlDocumentFragment function = doc.CreateDocumentFragment();
                // The regulation item names the port 0 ballast as reference, the brightness
                // sensor, and daylight correction 5.
                function.InnerXml = "<Group Id='G1' Name='Room'><Device IdRef='" + ballast + "'/></Group>"
                    + "<Function Id='F1' Name='Regulation'><Group IdRef='G1'/><Coupler IdRef='" + IdOf(doc, "//Coupler[@Type='PushButton']") + "'/>"
                    + "<Action Id='A1' Type='ShortPress' Name='Regulate'><ActionItem Id='I1' Action='On' Type='Regulation' ReferenceBallast='" + ballast
                    + "' Sensor='" + IdOf(doc, "//Coupler[@Type='BrightnessSensor']") + "' RegulationDaylightCorrection='5'/></Action></Function>";
                doc.DocumentElement.AppendChild(function);
                device.Project = doc;
                // the project as the device writes it (no sensor result and arc power yet: RegulationParam1 -1) is loaded again
                device.Project = device.Project;
                // After the round trip the regulation settings keep 5 from
                // RegulationDaylightCorrection as RegulationGeometryFactor, and sensor result and
                // arc power are 0.
                professionalRegulation regulation = ((SyrovioControllerDevice)device).Cfg.AmList[0].RegulationSettings;
                Assert.Equal(5, regulation.RegulationGeometryFactor);
                Assert.Equal(0, regulation.RegulationSensorResult);
                Assert.Equal(0, regulation.RegulationArcPower255Prozent);
            });
        }

        [Fact]
        public void DownloadAfterACancelledOneReportsNoError()
        {
            WithDevice(device =>
            {
                device.Project = Search(device);
                bool cancel = true;
                // The upload step is recognised by this resource text in the progress message.
                string upload = Common.Resource.GetString("IDS_Upload");
                // the user cancels the first download while it uploads
                device.Configuration.CompileAndLoadToDeviceProgressInfo += (style, current, maximum, message, cancelPossible) =>
                    cancel && message == upload ? ProgressInfoResult.Cancel : ProgressInfoResult.Continue;
                ISyrovioProjectError[] errors;
                device.Configuration.CompileAndLoadToDevice(out errors);
                // Cancelling during the upload gives exactly one UploadError.
                Assert.Equal(SolrodorProjectError.UploadError, ((SyrovioProjectError)Assert.Single(errors)).Error);
                cancel = false;
                device.Configuration.CompileAndLoadToDevice(out errors);
                // After the cancelled run, the next download returns no error array at all (null,
                // not empty) and starts the program.
                Assert.Null(errors);
                Assert.True(SimulatedDevices.Devices[0].ProgramRunning);
            });
        }
    }
}
