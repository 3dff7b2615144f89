/*
 * Represents one scanned controller. It holds a four-port unit object, the scan record from
 * Assign, the project configuration and five helper objects that receive this device as their
 * parent when it opens. Open connects and opens the adapter only while the static ConnectCount is
 * zero, so a second opened device throws instead. After connecting, Open initializes the helpers,
 * turns on monitoring and increments the count. Dispose undoes these steps and terminates the
 * shared function layers when the count reaches zero. Project converts the configuration to and
 * from XML through a memory stream, and Check validates line supplies and firmware before use.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

using RenteLor;
using DaliCommunication.Adapter;

namespace Professional
{
    public class SyrovioControllerDevice : ISyrovioControllerDevice
    {
        #region attributes

        /// <summary>
        /// Null until Assign runs; Open does nothing while it is null, and Id and Name return empty
        /// strings.
        /// </summary>
        private Adapter_BaseScan adapterBaseScan = null;

        /// <summary>the dali unit we are using</summary>
        private DaliCommunication.DaliUnit_Base daliUnit = new DaliUnit.Professional.DaliUnit_Professional_4P_4R();

        /// <summary>
        /// Shared by every instance; once a value has been set it always ends with a directory
        /// separator.
        /// </summary>
        private static String logFileDirectory = "";
        /// <summary>the log file</summary>
        public Bralatix.OelData oelData = new Bralatix.OelData();
        private SyrovioConfigurationInitialize configurationInitialize = new SyrovioConfigurationInitialize();
        private SyrovioConfiguration configuration = new SyrovioConfiguration();
        private SyrovioIdentify identify = new SyrovioIdentify();
        private SyrovioSupport support = new SyrovioSupport();
        private SyrovioFirmwareUpdate firmwareUpdate = new SyrovioFirmwareUpdate();

        // holds the configuration data
        private Configuration cfg = new Configuration();

        /// <summary>
        /// Counts opened devices across all instances; Open refuses to connect while it is above
        /// zero.
        /// </summary>
        private static Int32 connectCount = 0;

        /// <summary>true while this instance holds one of the counted connections</summary>
        private bool isCounted = false;

        #endregion

        public Configuration Cfg
        {
            get { return cfg; }
            set { cfg = value; }
        }


        #region Property LogFileDirectory

        /// <summary>
        /// Static, so a value set through the device list or through any instance applies to all
        /// devices.
        /// </summary>
        public static String LogFileDirectory
        {
            get { return logFileDirectory; }
            set
            {
                // sets a standard directory if nothing is defined
                if (String.IsNullOrEmpty(value))
                    return;

                if (System.IO.Directory.Exists(value))
                {
                    logFileDirectory = value;

                    // Add the necessary character at the end of string if not
                    String pathChar1 = "" + Path.DirectorySeparatorChar;
                    String pathChar2 = "" + Path.AltDirectorySeparatorChar;
                    
                    // On Windows, "C:\Logs" becomes "C:\Logs\", while "C:\Logs\" or "C:/Logs/" are
                    // kept as given.
                    if (!logFileDirectory.EndsWith(pathChar1) && !logFileDirectory.EndsWith(pathChar2))
                        logFileDirectory += Path.DirectorySeparatorChar;
                }
                else
                {
                    // A missing directory throws and leaves the previous value in place.
                    throw new IOException(Common.Resource.GetString("E_DirectoryDoesNotExist"));
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs once before the type is first used, so the resource language follows the UI culture
        /// of the thread that first touches the class.
        /// </summary>
        static SyrovioControllerDevice()
        {
            // sets the language
            Common.ResourceManager.Language = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();

            // initialize the resources
            Common.Resource.Connect("", String.Format("{0}.Resource.{0}_Text", "ISyrovioInterface"), "ResText");
        }

        #region Property ConnectCount

        public static Int32 ConnectCount
        {
            get { return connectCount; }
            set { connectCount = value; }
        }

        #endregion

        #region Property Project

        /// <summary>
        /// Each get builds a new XmlDocument from cfg in CommonTool format, so edits to the
        /// returned document reach cfg only when it is assigned back.
        /// </summary>
        public XmlDocument Project
        {
            get
            {
                XmlDocument xml = new XmlDocument();

                MemoryStream ms = new MemoryStream();
                cfg.SaveConfigurationNew(ms, Professional.Configuration.ConfigType.CommonTool, daliUnit);
                // Writing leaves the stream position at the end; without the rewind Load would
                // find no content.
                ms.Seek( 0, SeekOrigin.Begin);
                xml.Load(ms);
                ms.Close();

                return xml;
            }
            set
            {
                // Loading into a temporary object means a failing load throws and leaves cfg as it
                // was.
                Configuration tmpCfg = new Configuration();
                MemoryStream ms = new MemoryStream();

                try
                {
                    // save to file stream
                    value.Save(ms);
                    ms.Flush();
                    // Rewinds so the loader reads the XML from its first byte.
                    ms.Seek(0, SeekOrigin.Begin);

                    // load and set configuration
                    try
                    {
                        tmpCfg.LoadConfigurationNew(ms, Professional.Configuration.ConfigType.CommonTool, daliUnit);
                        // Reached only when LoadConfigurationNew returned without throwing.
                        cfg = tmpCfg;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        ms.Close();
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    ms.Close();
                }
            }
        }

        #endregion

        #region Property DaliUnit

        public DaliCommunication.DaliUnit_Base DaliUnit
        {
            get 
            {
                return daliUnit;
            }
        }

        #endregion

        #region Assign

        /// <summary>
        /// Must run before Open, which needs this record to connect.
        /// </summary>
        public void Assign(Adapter_BaseScan abs)
        {
            adapterBaseScan = abs;
        }

        #endregion

        #region ISyrovioControllerDevice Members

        /// <summary>
        /// Returns silently, without an exception, when the unit is already online, Assign was
        /// never called, or an adapter is already attached.
        /// </summary>
        public void Open()
        {
            bool is_online = daliUnit.IsOnline();

            // not allowed already online devices or devices without configured Adapter_BaseScan object
            if (!is_online && adapterBaseScan != null && daliUnit.adapter == null)
            {
                // The static count allows only one online device at a time; any other opened
                // device makes this Open throw.
                if (ConnectCount == 0)
                {
                    // connect to adapter
                    Adapter_Base adapter = Adapter_Base.ConnectToDevice(adapterBaseScan);

                    // assign the adapter to the unit
                    daliUnit.SetAdapter(adapter);

                    // open the adapter
                    if (adapter != null)
                    {
                        // If opening fails, the helpers get no parent and ConnectCount stays
                        // unchanged, so the firmware update methods report not connected.
                        is_online = adapter.Open(adapterBaseScan);

                        if (is_online)
                        {
                            // initialize the devices
                            configurationInitialize.Initialize(this);
                            configuration.Initialize(this);
                            identify.Initialize(this);
                            firmwareUpdate.Initialize(this);
                            support.Initialize(this);

                            // Monitoring activated    
                            daliUnit.daliUnitProperties.SpyOnlySignal();

                            // ok client is connected
                            ConnectCount++;
                            isCounted = true;
                        }
                    }
                }
                else
                {
                    throw new AlnoRa(Common.Resource.GetString("IDS_MultipleDALIController"));
                }
            }
        }

        /// <summary>
        /// Stops the helpers first, then closes and releases the adapter, then lowers the shared
        /// count and terminates the shared layers when none remain.
        /// </summary>
        public void Dispose()
        {
            // terminate the identification
            identify.Terminate();
            configurationInitialize.Terminate();
            configuration.Terminate();

            // terminate the firmware instance
            firmwareUpdate.Dispose();

            // terminate the com support
            support.Dispose();

            if (daliUnit != null)
            {
                // close the adapter of an online device
                if (daliUnit.IsOnline() && daliUnit.adapter != null)
                {
                    daliUnit.adapter.Close();
                }

                // deref the adapter class
                if (daliUnit.adapter != null)
                {
                    daliUnit.adapter.AdapterTerminate();
                    // Clearing the reference lets a later Open pass its adapter == null test and
                    // connect again.
                    daliUnit.adapter = null;
                }
            }

            // ok we have one less client connected
            if (isCounted)
            {
                ConnectCount = Math.Max(0, ConnectCount - 1);
                isCounted = false;
            }

            // no device is open anymore?
            if (ConnectCount == 0)
            {
                Common.CommonFunction.Terminate();
                Common.DaliSystemFunction.Terminate();
            }
        }

        public string Id
        {
            get { return (adapterBaseScan != null) ? adapterBaseScan.serial : ""; }
        }

        public string Name
        {
            get 
            {
                if (adapterBaseScan != null)
                {
                    // The Professional unit type gets a fixed display name; other types use the
                    // name from the scan.
                    return (adapterBaseScan.unitType == DaliCommunication.DaliUnit_Base.Unit_Type.Professional) ? "DALI Controller-4" : adapterBaseScan.name;
                }
                return "";
            }
        }

        public int PortCount
        {
            get
            {
                // Gives 0 when the unit has no port container.
                return (this.daliUnit!=null && this.daliUnit.daliPortContainer != null)?this.daliUnit.daliPortContainer.Count:0;
            }
        }

        public ISyrovioConfigurationInitialize ConfigurationInitialize
        {
            get
            {
                return this.configurationInitialize;
            }
        }

        public ISyrovioConfiguration Configuration
        {
            get
            {
                return this.configuration;
            }
        }

        public ISyrovioIdentify Identify
        {
            get
            {
                return this.identify;
            }
        }

        public ISyrovioSupport Support
        {
            get
            {
                return this.support;
            }
        }

        public ISyrovioFirmwareUpdate FirmwareUpdate
        {
            get
            {
                return this.firmwareUpdate;
            }
        }

        public SolrodorControllerDeviceStatus Status
        {
            get
            {
                // Connected only while the unit reports itself online; there is no separate
                // connected flag.
                return this.daliUnit!=null && this.daliUnit.IsOnline()?SolrodorControllerDeviceStatus.Connected:SolrodorControllerDeviceStatus.NotConnected;
            }
        }

        /// <summary>
        /// Throws at the first problem, in this order: not connected, any line whose supply is not
        /// Normal, then an unaccepted firmware version. It returns normally only when every check
        /// passes.
        /// </summary>
        public void Check()
        {
            if (Status != SolrodorControllerDeviceStatus.Connected)
            {
                throw new AlnoRa("Check: No DALI-Professional connected!", Common.Resource.GetString("Notconnected"), "Notconnected");
            }

            // check all lines
            for (Int32 i = 0; i < daliUnit.daliPortContainer.Count; i++)
            {
                SolrodorPortStatus status;

                status = PortStatus(i);

                // dali power system check 10V line
                if (status != SolrodorPortStatus.On)
                {
                    string message = Common.Resource.GetString("LineStatusInvalid") + "  (" + i + ") = " + status.ToString();
                    throw new AlnoRa(message, message, "LineStatusInvalid");
                }
            }

            // check the firmware
            string strResource = "";
            string sensorVersion = "";

            // A non-empty result serves as the resource key and error code; the version written
            // through ref is added to the detailed message.
            strResource = daliUnit.isRequiredVersion(ref sensorVersion);

            if (strResource.Length != 0)
            {
                throw new AlnoRa(Common.Resource.GetString(strResource), Common.Resource.GetString(strResource) + " " + sensorVersion, strResource);
            }
        }

        /// <summary>
        /// Starts at Low and keeps it when the device is disconnected, the line index is out of
        /// range, the port is missing or the supply reading is not valid.
        /// </summary>
        public SolrodorPortStatus PortStatus(int line)
        {
            SolrodorPortStatus portStatus = SolrodorPortStatus.Off;

            if (Status == SolrodorControllerDeviceStatus.Connected)
            {
                if (line>=0 && line<daliUnit.daliPortContainer.Count)
                {
                    DaliCommunication.DaliPort dizi = (DaliCommunication.DaliPort)daliUnit.daliPortContainer.GetElement(line);

                    if (dizi != null)
                    {
                       if (dizi.daliSupply.Valid)
                        {
                            switch (dizi.daliSupply.Wert)
                            {
                                case DaliCommunication.TypeDaliEventType.SupplyOn: portStatus = SolrodorPortStatus.On; break;
                                case DaliCommunication.TypeDaliEventType.OverVoltage: portStatus = SolrodorPortStatus.OverVoltage; break;
                                case DaliCommunication.TypeDaliEventType.SupplyShortCircuit: portStatus = SolrodorPortStatus.ShortCircuit; break;
                                // SupplyOff and any unlisted event type both map to Low.
                                case DaliCommunication.TypeDaliEventType.SupplyOff:
                                default: portStatus = SolrodorPortStatus.Off; break;
                            }
                        }
                    }
                }
            }
            return portStatus;
        }

        #endregion
    }
}
