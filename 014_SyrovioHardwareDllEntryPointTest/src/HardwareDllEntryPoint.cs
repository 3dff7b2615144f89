/*
 * Exposes one simulated controller through the entry point, which always hands back the same
 * device instance. That device answers identity, status and port queries with constants. Each
 * service property builds a fresh do-nothing object on every access, so services share no state.
 * Out parameters always receive non-null objects or empty arrays. Events are declared but never
 * raised, so progress and sensor handlers stay silent.
 */
using System;
using RenteLor;
using System.Xml;

namespace SyrovioHardwareDllEntryPointTest
{
    public class TestEntryPoint : ISyrovioConnectedControllerDevices, IDisposable 
    {
        /// <summary>
        /// Created once per entry point, so every enumeration returns this same object, and a
        /// Project assigned to it survives between calls.
        /// </summary>
        private FakedSyrovioControllerDevice fakedSyrovioControllerDevice = new FakedSyrovioControllerDevice();

        public void GetConnectedControllerDevices(out ISyrovioControllerDevice[] devices)
        {
            // A new one-element array is built on each call, so a caller that edits the array does
            // not change later results; only the element is shared.
            devices = new ISyrovioControllerDevice[] { fakedSyrovioControllerDevice };
        }

        private string _logFileDirectory;
        /// <summary>
        /// Only stored and returned; nothing here reads it.
        /// </summary>
        public string LogFileDirectory
        {
            get
            {
                return _logFileDirectory;
            }
            set
            {
                _logFileDirectory = value;
            }
        }

        /// <summary>
        /// Does not call Dispose on the faked device, which holds nothing to release anyway.
        /// </summary>
        public void Dispose()
        {
        }
    }

    class FakedSyrovioControllerDevice : ISyrovioControllerDevice, IDisposable
    {


        public string Id
        {
            get { return "LeControleurId"; }
        }

        public string Name
        {
            get { return "Le Contrôléur"; }
        }

        /// <summary>
        /// The only settable state on the device: it starts null and returns whatever the caller
        /// last assigned.
        /// </summary>
        public XmlDocument Project
        {
            get;
            set;
        }

        /// <summary>
        /// Zero ports, so a loop from 0 to PortCount never calls PortStatus; a direct call with any
        /// line number still yields On.
        /// </summary>
        public int PortCount
        {
            get { return 0; }
        }

        public RenteLor.SolrodorPortStatus PortStatus(int line)
        {
            return SolrodorPortStatus.On;
        }

        public RenteLor.SolrodorControllerDeviceStatus Status
        {
            get { return SolrodorControllerDeviceStatus.Connected; }
        }

        /// <summary>
        /// Each read returns a new instance, so handlers attached to one instance are not seen by
        /// the next; keep the returned object when subscribing.
        /// </summary>
        public ISyrovioFirmwareUpdate FirmwareUpdate
        {
            get
            {
                return new FakeSyrovioFirmwareUpdate();
            }
        }

        public ISyrovioConfigurationInitialize ConfigurationInitialize
        {
            get
            {
                return new FakeSyrovioConfigurationInitialize();
            }
        }

        public ISyrovioConfiguration Configuration
        {
            get
            {
                return new FakeSyrovioConfiguration();
            }
        }

        public ISyrovioIdentify Identify
        {
            get
            {
                return new FakeSyrovioIdentify();
            }
        }

        public ISyrovioSupport Support
        {
            get
            {
                return new FakeSyrovioSupport();
            }
        }

        public void Open()
        {
        }

        public void Dispose()
        {
        }
    }

    class FakeSyrovioFirmwareUpdate : ISyrovioFirmwareUpdate, IDisposable
    {
        public event ProgressInfoDelegate FirmwareProgressInfo;

        public void DownloadFirmware()
        {
        }

        /// <summary>
        /// This method and ReadDeviceFirmwareInfo return the same fixed version, name, hardware and
        /// product, so file and device always appear to match.
        /// </summary>
        public void FirmwareFileInfo(out ISyrovioFirmwareInfo firmwareInfo)
        {
            firmwareInfo = new FakeSyrovioFirmwareInfo();
        }

        public void ReadFirmwareFile(string sFilePath)
        {
        }

        public void ReadDeviceFirmwareInfo(out ISyrovioFirmwareInfo firmwareInfo)
        {
            firmwareInfo = new FakeSyrovioFirmwareInfo();
        }

        public void Dispose()
        {
        }
    }

    class FakeSyrovioFirmwareInfo : ISyrovioFirmwareInfo
    {
        public string FirmwareUpdateVersion
        {
            get { return "1.0"; }
        }

        public string FirmwareUpdateName
        {
            get { return "name"; }
        }

        public DateTime FirmwareUpdateDate
        {
            // Evaluated on every read, so two reads of the same info object give different times.
            get { return DateTime.Now; }
        }

        public Hardware Hardware
        {
            get { return Hardware.None; }
        }

        public Product Product
        {
            get { return Product.None; }
        }

        public int FirmwareUpdateSize
        {
            get { return 0; }
        }
    }

    class FakeSyrovioConfigurationInitialize : ISyrovioConfigurationInitialize
    {

        public void InitializeNewDevices()
        {
        }

        public void InitializeAllDevices()
        {
        }

        public event ProgressInfoDelegate SearchDevicesAndReadConfigurationFromDevicesProgressInfo;
        /// <summary>
        /// Takes the document but neither reads nor changes it, and raises no progress event.
        /// </summary>
        public void SearchDevicesAndReadConfigurationFromDevices(System.Xml.XmlDocument config)
        {
        }
    }

    class FakeSyrovioConfiguration : ISyrovioConfiguration
    {
        public event ProgressInfoDelegate CheckProjectProgressInfo;
        public void CheckProject()
        {
        }

        public event ProgressInfoDelegate CompileAndLoadToDeviceProgressInfo;

        public void CompileAndLoadToDevice(out ISyrovioProjectError[] errors)
        {
            // An empty array rather than null, so callers can iterate the result straight away and
            // see zero errors.
            errors = new ISyrovioProjectError[0];
        }
    }

    class FakeSyrovioIdentify : ISyrovioIdentify
    {

        public void ReadCurrentLevel(ISyrovioBallastStatus device)
        {
            // Writes the constant 128 into the caller's object; a null argument throws
            // NullReferenceException here, while SetLevel ignores its argument.
            device.Level = 128;
        }

        public void SetLevel(ISyrovioBallastStatus device)
        {
        }

        public event SensorEventDelegate SensorEvent;

        public void StartEventReceiving()
        {
        }

        public void StopEventReceiving()
        {
        }

        public void ReadSensorLed(ISyrovioSensorStatus device)
        {
            // Always reports the LED as off; like ReadCurrentLevel, this dereferences the
            // argument, so null throws.
            device.LED = false;
        }

        public void SetSensorLed(ISyrovioSensorStatus device)
        {
        }

        public void StartIdentify()
        {
        }

        public void StopIdentify()
        {
        }
    }

    class FakeSyrovioSupport : ISyrovioSupport
    {

        /// <summary>
        /// All four form calls return immediately without showing any window.
        /// </summary>
        public void OpenServiceForm()
        {
        }

        public void CloseServiceForm()
        {
        }

        public void OpenDeveloperForm()
        {
        }

        public void CloseDeveloperForm()
        {
        }
    }
}
