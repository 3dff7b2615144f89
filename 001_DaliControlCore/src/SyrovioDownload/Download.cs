/*
 * Builds an in-memory SolrodorConfig tree from the device and function repositories and writes it to
 * disk twice. StartDeviceExport runs first: it replaces the tree, creates ports, ballasts, coupler
 * devices and couplers, then saves the devices-only file. StartDownload then adds one scene
 * element per scene function, converts every function into function, group and action elements,
 * and saves the full file. All later lookups search the shared _solrodorConfig by the ids written
 * during device export, so that step must come first. Problems with individual functions do not
 * stop the run; they are logged and collected as name/error pairs in ErrorList.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using DaliControl.Core.Attributes;
using DaliControl.Core.Devices;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Repository;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;
using XMLSolrodorConfig;
using XmlLib;
using RenteLor;
using GroupType = XMLSolrodorConfig.GroupType;
using AttributeList = DaliControl.Core.Attributes.AttributeList;

namespace DaliControl.Core.SyrovioDownload
{
    /// <summary>
    /// Holds one export run. The generated tree, the error list and the output paths live in
    /// instance state, so one instance serves one project download. The error list is never
    /// cleared, so running again on the same instance adds to the earlier entries.
    /// </summary>
    public class Download
    {
        #region SolrodorConfig constant values

        /// <summary>
        /// Template ids that CheckAndAddFunction dispatches on. A C# switch on strings is an exact,
        /// case-sensitive comparison, so these values must equal FunctionTemplate.Id character for
        /// character or the function falls to the "invalid function type" branch. Only the Dimming
        /// and Scene ids have action handling in GetActionId and FillActionAttributes; the other
        /// templates are turned into elements by their ConvertFunctionFrom... classes.
        /// </summary>
        private const string FunctionTemplateDimmingId = "id-Solrodor-FunctionSyrovioDimReg";
        private const string FunctionTemplateSceneId = "id-Solrodor-FunctionSyrovioScene";
        private const string FunctionTemplateEasySwitchId = "id-Solrodor-FunctionSyrovioSwitch";
        private const string FunctionTemplateEasyDimmingId = "id-Solrodor-FunctionSyrovioDim";
        private const string FunctionTemplateEasyStairsLightId = "id-Solrodor-FunctionSyrovioStairsLight";
        private const string FunctionTemplateEasySceneId = "id-Solrodor-FunctionSyrovioSimpleScene";
        private const string FunctionTemplateEasySequenceId = "id-Solrodor-FunctionSyrovioSequence";
        private const string FunctionTemplateEasyRegulationId = "id-Solrodor-FunctionSyrovioRegualtion";
        private const string FunctionTemplateEasyRegulationHalfAutoId = "id-Solrodor-FunctionSyrovioRegualtionHalfAutomatic";
        private const string FunctionTemplateEasyRegulationFullAutoId = "id-Solrodor-FunctionSyrovioRegualtionFullAutomatic";

        /// <summary>
        /// Joins a function id to the id of its scene element, for example function "F1" gets scene
        /// "F1-scene". The same suffix is added when scene references are resolved, so creating and
        /// resolving must both use this constant.
        /// </summary>
        private const string SceneElementPostfix = "-scene";

        private const string LogSourceFile = "DaliControl.Core\\SyrovioDownload\\Download.cs";

        #endregion //SolrodorConfig constant values

        /// <summary>
        /// Error codes stored in ErrorList. They are stored as text through ToString in the second
        /// slot of each entry, so renaming a member changes what callers read.
        /// </summary>
        public enum FunctionError
        {
            NoActuator,
            NoSensor,
            AddingActuatorError,
            AddingSensorError,
            /// <summary>
            /// Added with an empty function name, because it concerns the whole run rather than one
            /// function.
            /// </summary>
            AbortDownloadNoDevicesError
        }

        /// <summary>
        /// Lets a listener show progress and cancel. Any return value other than DownloadCancel
        /// lets the run go on.
        /// </summary>
        public delegate ProgressInfoResult ProgressInfoDelegate(int currentStep, int maxSteps, string functionName);
        /// <summary>
        /// If several handlers are attached, a delegate invocation returns the last handler's
        /// result, so only that handler decides about cancelling.
        /// </summary>
        public event ProgressInfoDelegate ProgressInfo;

        /// <summary>
        /// Set to the function count at the start of StartDownload and passed to listeners as the
        /// upper bound for currentStep.
        /// </summary>
        private int _maxSteps;

        /// <summary>
        /// The shared tree every Add... and Get...FromSolrodorConfig method works on. StartDeviceExport
        /// replaces it with a new instance, which drops everything added before.
        /// </summary>
        private SolrodorConfig _solrodorConfig = new SolrodorConfig();

        /// <summary>
        /// Each entry holds the function (or element) name followed by a FunctionError name. The
        /// list is readonly but its contents grow across calls.
        /// </summary>
        private readonly List<string[]> _errorList = new List<string[]>();
        private readonly string _logFilePath = "";
        /// <summary>
        /// Both names stay empty when no log path is given, and the save steps check this to skip
        /// writing files.
        /// </summary>
        private readonly string _fullFileName = "";
        private readonly string _fullFileNameDevicesOnly = "";

        #region Public

        /// <summary>
        /// Derives both output paths from the log folder. With an empty folder no file is ever
        /// written and StartDownload only builds the tree in memory.
        /// </summary>
        public Download(string applicationLogfilePath, bool bUseDateTimeForTempFile)
        {
            _logFilePath = applicationLogfilePath;
            if (_logFilePath.Length > 0)
            {
                string temp = "";
                if (bUseDateTimeForTempFile)
                {
                    // The prefix from Info.DateTimePrefix keeps files from different runs apart;
                    // without it each run overwrites the same two files.
                    temp = Info.DateTimePrefix;
                }
                // Example: folder "C:\logs" with no prefix gives "C:\logs\_SolrodorConfig.xml" and
                // "C:\logs\_SolrodorConfigDevices.xml"; the leading underscore stays even when the
                // prefix is empty.
                _fullFileName = Path.Combine(_logFilePath, temp + "_SolrodorConfig.xml");
                _fullFileNameDevicesOnly = Path.Combine(_logFilePath, temp + "_SolrodorConfigDevices.xml");
            }
        }

        /// <summary>
        /// Returns the current tree object. A reference taken before StartDeviceExport keeps
        /// pointing to the old tree, since that method assigns a new instance.
        /// </summary>
        public SolrodorConfig SolrodorConfigGenerated
        {
            get { return _solrodorConfig; }
        }

        /// <summary>
        /// Exposes the live list, not a copy, so callers see entries added later and can change the
        /// list.
        /// </summary>
        public List<string[]> ErrorList
        {
            get { return _errorList; }
        }

        /// <summary>
        /// Gets the out file name.
        /// If created, you will get the file name the download 
        /// used for XML generation.
        /// </summary>
        public string OutFileName
        {
            get { return _fullFileName; }
        }

        /// <summary>
        /// Empty when the constructor got an empty log path.
        /// </summary>
        public string OutFileNameDevicesOnly
        {
            get { return _fullFileNameDevicesOnly; }
        }

        /// <summary>
        /// Read-only access to the template id constants, so other code can compare
        /// FunctionTemplate.Id against the same values this class dispatches on.
        /// </summary>
        public string GetFunctionTemplateDimmingId
        {
            get { return FunctionTemplateDimmingId; }
        }

        public string GetFunctionTemplateSceneId
        {
            get { return FunctionTemplateSceneId; }
        }

        public string GetFunctionTemplateEasySwitchId
        {
            get { return FunctionTemplateEasySwitchId; }
        }

        public string GetFunctionTemplateEasyDimmingId
        {
            get { return FunctionTemplateEasyDimmingId; }
        }

        public string GetFunctionTemplateEasyRegulationId
        {
            get { return FunctionTemplateEasyRegulationId; }
        }

        public string GetFunctionTemplateEasyRegulationHalfAutoId
        {
            get { return FunctionTemplateEasyRegulationHalfAutoId; }
        }

        public string GetFunctionTemplateEasyRegulationFullAutoId
        {
            get { return FunctionTemplateEasyRegulationFullAutoId; }
        }

        public string GetFunctionTemplateEasyStairsLightId
        {
            get { return FunctionTemplateEasyStairsLightId; }
        }

        public string GetFunctionTemplateEasySceneId
        {
            get { return FunctionTemplateEasySceneId; }
        }

        public string GetFunctionTemplateEasySequenceId
        {
            get { return FunctionTemplateEasySequenceId; }
        }

        /// <summary>
        /// Counts the ballasts and coupler devices on all ports of the first Devices entry.
        /// Couplers nested inside coupler devices are not counted. StartDownload uses this count to
        /// decide whether to export functions and whether to abort. The count relies on
        /// Devices.First, which StartDeviceExport creates through AddNewDevices.
        /// </summary>
        protected uint SolrodorConfigDeviceCount
        {
            get
            {
                long deviceCount = 0;
                for (byte i = 0; i < _solrodorConfig.Devices.First.Port.Count; i++)
                {
                    deviceCount += _solrodorConfig.Devices.First.Port[i].Ballast.Count;
                    deviceCount += _solrodorConfig.Devices.First.Port[i].CouplerDevice.Count;
                }
                // The sum is kept in a long while adding and then narrowed to uint for callers.
                return (uint)deviceCount;
            }
        }

        /// <summary>
        /// Lets the run continue when no handler is attached, so progress reporting is optional.
        /// </summary>
        private ProgressInfoResult OnProgressInfo(int currentStep, string functionName)
        {
            if (ProgressInfo != null)
            {
                return ProgressInfo(currentStep, _maxSteps, functionName);
            }
            return ProgressInfoResult.Continue;
        }

        #region StartDownload

        /// <summary>
        /// Runs the whole export in order: devices, scene elements, functions, full file, then the
        /// no-device check. It returns false when a listener cancels or when virtual devices exist
        /// but no physical device reached the tree. On cancel the full file is not written; on the
        /// no-device abort it is written first.
        /// </summary>
        public bool StartDownload()
        {
            Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 219, "Download", "StartDownload");
            // One progress step per function, matching the counter in CheckAndAddFunctions.
            _maxSteps = RepositoryService.GetFunctionRepository().Count;

            // device export
            StartDeviceExport();

            // scene element export
            if (SolrodorConfigDeviceCount > 0)
            {
                // Scene elements must exist before functions are converted, because the scene fill
                // methods and CreateFunctionFromEasyScene find them by function id plus "-scene".
                AddAllSceneElements();

                // check functions
                if (!CheckAndAddFunctions())
                {
                    // The tree keeps whatever the earlier functions added, but nothing is saved,
                    // so the full file from this run is not created.
                    return false;    // download canceled
                }

            }

            // save result file
            if (_fullFileName.Length > 0)
            {
                // Serialises the tree into a new XmlDocument and saves it under the full-file
                // path.
                Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 238, "Download", "Export SolrodorConfig.xml file to: " + _fullFileName);
                // Create the XmlDocument.
                XmlDocument doc = new XmlDocument();
                // The document is new and empty, so DocumentElement is null here and the tree
                // decides how to create the root itself.
                _solrodorConfig.Save(doc, doc.DocumentElement);
                doc.Save(_fullFileName);
                uint checksum = 0;
                // Checksum.CalculateChecksum runs on the saved file with
                // HashOptions.WriteChecksum. The trailing newline on the next line is appended
                // only after this call, so it is not part of what the call saw.
                Checksum.CalculateChecksum(_fullFileName, ref checksum, HashOptions.WriteChecksum);
                // add missing new line to avoid SOLRODOR SW error because of AP script bug
                File.WriteAllText(_fullFileName, File.ReadAllText(_fullFileName) + Environment.NewLine);
            }
            else
            {
                Log.Logger.SLogByLine(TraceLevel.Warning, LogSourceFile, 249, "Download", "Export SolrodorConfig.xml file not possible, no path given!");
            }


            // no device added?
            if (SolrodorConfigDeviceCount == 0 && RepositoryService.GetVirtualDeviceRepository().Count > 0)
            {
                // This check runs after the file has been saved. A project with no virtual devices
                // at all still returns true even if no device was exported.
                _errorList.Add(new[] { "", FunctionError.AbortDownloadNoDevicesError.ToString() });
                Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 259, "Download", "No devices to download - abort download!");
                return false; // abort download
            }

            // Reached both when functions were exported and when no devices and no virtual devices
            // exist.
            return true;
        }

        #endregion // StartDownload

        /// <summary>
        /// Rebuilds the tree from scratch with only devices and root attributes, then writes the
        /// devices-only file. Ports are added on demand, and each ballast, coupler device or
        /// coupler is looked up first so that a device already added is not added twice. An unknown
        /// device class throws ArgumentOutOfRangeException and stops the export.
        /// </summary>
        public void StartDeviceExport()
        {
            Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 272, "Download", "StartDeviceExport");
            // Replacing the tree here is what lets StartDownload start clean on every call.
            _solrodorConfig = new SolrodorConfig();
            _solrodorConfig.Attributes.noNamespaceSchemaLocation.StringValue = "SolrodorConfig01.xsd";
            _solrodorConfig.Attributes.xsi.StringValue = "http://www.w3.org/2001/XMLSchema-instance";
            _solrodorConfig.Attributes.Date.Value = DateTime.Now;
            // Creates the Devices entry that every later Devices.First access depends on.
            _solrodorConfig.AddNewDevices();
            IRepository<IDevice> repo = RepositoryService.GetDeviceRepository();
            foreach (IDevice device in repo)
            {
                // A direct cast throws for repository entries that are not DaliDevice, so the null
                // test below only sees null entries.
                DaliDevice daliDevice = (DaliDevice)device;
                if (daliDevice != null)
                {
                    Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 289, "Download", "Dali device found: {0} - virtual device: {1}",
                        daliDevice.Name, (daliDevice.VirtualDevice == null ? "none" : daliDevice.VirtualDevice.Name));
                    switch (device.DeviceClass)
                    {
                        case XmlLibraryMappingFunctions.DeviceClass.Ballast:
                        case XmlLibraryMappingFunctions.DeviceClass.LedIntern:
                        case XmlLibraryMappingFunctions.DeviceClass.Ballast7:
                            {
                                // Ballasts are found by SolrodorId across all ports. A new one is added
                                // to the port given by SolrodorPort after that port has been created.
                                BallastType ballast = GetBallastFromSolrodorConfig(daliDevice.SolrodorId);
                                if (ballast == null)
                                {
                                    AddPort(daliDevice.SolrodorPort);
                                    ballast = _solrodorConfig.Devices.First.Port[daliDevice.SolrodorPort].AddNewBallast();
                                    AddBallastAttributes(ballast, daliDevice);
                                }
                                break;
                            }

                        case XmlLibraryMappingFunctions.DeviceClass.Coupler:
                        case XmlLibraryMappingFunctions.DeviceClass.Coupler16Ch:
                            {
                                // Coupler devices are looked up by SolrodorId here, as in the sensor
                                // branch below; AddCouplerDeviceAttributes stores SolrodorId as the
                                // element id.
                                CouplerDeviceType couplerDevice = GetCouplerDeviceFromSolrodorConfig(daliDevice.SolrodorId);
                                if (couplerDevice == null)
                                {
                                    AddPort(daliDevice.SolrodorPort);
                                    couplerDevice = _solrodorConfig.Devices.First.Port[daliDevice.SolrodorPort].AddNewCouplerDevice();
                                    AddCouplerDeviceAttributes(couplerDevice, daliDevice);
                                }
                                break;
                            }
                        case XmlLibraryMappingFunctions.DeviceClass.Sensor:
                        case XmlLibraryMappingFunctions.DeviceClass.Push:
                        case XmlLibraryMappingFunctions.DeviceClass.Switch:
                            {
                                // Sensors, push buttons and switches sit under a coupler in the
                                // tree. Their coupler device is taken from the grandparent in the
                                // device hierarchy, created if missing, and the coupler element is
                                // hung under it.
                                AddPort(daliDevice.SolrodorPort);
                                // Assumes the device is two levels below its coupler device; with
                                // any other shape the cast or the Parent access fails.
                                DaliDevice couplerDaliDevice = (DaliDevice)daliDevice.Parent.Parent;
                                CouplerDeviceType couplerDevice = GetCouplerDeviceFromSolrodorConfig(couplerDaliDevice.SolrodorId);
                                if (couplerDevice == null)
                                {
                                    // The coupler device is placed on its own SolrodorPort, while
                                    // AddPort above only created ports up to the sensor's SolrodorPort.
                                    couplerDevice = _solrodorConfig.Devices.First.Port[couplerDaliDevice.SolrodorPort].AddNewCouplerDevice();
                                    AddCouplerDeviceAttributes(couplerDevice, couplerDaliDevice);
                                }
                                // Several sensors on one coupler share one CouplerType, because it
                                // is found by the sensor's SolrodorId before a new one is added.
                                CouplerType coupler = GetCouplerFromSolrodorConfig(daliDevice.SolrodorId);
                                if (coupler == null)
                                {
                                    coupler = couplerDevice.AddNewCoupler();
                                    AddCouplerAttributes(coupler, daliDevice);
                                }
                                break;
                            }
                        case XmlLibraryMappingFunctions.DeviceClass.DaliBusController:
                            {
                                // The button interface carries project-wide values, so its
                                // attributes go onto the root element instead of a port.
                                AddRootAttributes(daliDevice);
                                if (daliDevice.Stubs != null)
                                {
                                    // Creates one port per stub. Example: 4 stubs give AddPort(3),
                                    // so ports 0 to 3 exist; with no stubs AddPort(-1) adds
                                    // nothing.
                                    AddPort(daliDevice.Stubs.Count - 1);
                                }
                                break;
                            }
                        case XmlLibraryMappingFunctions.DeviceClass.DummySensor:
                        case XmlLibraryMappingFunctions.DeviceClass.DummyActor:
                            {
                                // Dummy devices only exist in the planning data and never appear
                                // in the tree.
                                Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 352, "Download", "Device class ignored for download: {0} - device name: {1}", device.DeviceClass, device.Name);
                                break;
                            }
                        default:
                            {
                                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 357, "Download", "Invalid device class found: {0} - device name: {1}", device.DeviceClass, device.Name);
                                // Any class not listed stops the export, so a new device class
                                // must get its own case here and in CheckAndAddDevice.
                                throw new ArgumentOutOfRangeException();
                            }
                    }
                }
                else
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 364, "Download", "Invalid device found: {0}", device.Name);
                    throw new ArgumentOutOfRangeException();
                }
            }
            // Uses the same save, checksum and newline sequence as StartDownload, but this file is
            // written before scenes and functions are added, so it holds only devices and root
            // attributes.
            if (_fullFileNameDevicesOnly.Length > 0)
            {
                Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 372, "Download", "Export SolrodorConfig.xml file to: " + _fullFileNameDevicesOnly);
                // Create the XmlDocument.
                XmlDocument doc = new XmlDocument();
                _solrodorConfig.Save(doc, doc.DocumentElement);
                doc.Save(_fullFileNameDevicesOnly);
                uint checksum = 0;
                Checksum.CalculateChecksum(_fullFileNameDevicesOnly, ref checksum, HashOptions.WriteChecksum);
                // add missing new line to avoid SOLRODOR SW error because of AP script bug
                File.WriteAllText(_fullFileNameDevicesOnly, File.ReadAllText(_fullFileNameDevicesOnly) + Environment.NewLine);
            }
            else
            {
                Log.Logger.SLogByLine(TraceLevel.Warning, LogSourceFile, 383, "Download", "Export SolrodorConfig.xml file not possible, no path given!");
            }
        }

        /// <summary>
        /// Marks every linked virtual device as downloaded and copies its parameter values onto the
        /// physical device. Devices without a virtual device are skipped.
        /// </summary>
        public void SetVirtualDevicesToDownloadedAndCopyParameter()
        {
            Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 391, "Download", "SetVirtualDevicesToDownloadedAndCopyParameter started");
            IRepository<IDevice> repo = RepositoryService.GetDeviceRepository();
            foreach (IDevice device in repo)
            {
                DaliDevice daliDevice = (DaliDevice)device;
                IVirtualDevice virtualDevice = device.VirtualDevice;
                if (virtualDevice != null && daliDevice != null)
                {
                    // The flag is set before copying, so it is set even if some attributes are not
                    // found on the device.
                    virtualDevice.GetDeviceState().Downloaded = true;
                    CopyParameterSet(device, virtualDevice);
                }
            }
        }

        #region DeleteLogFiles

        /// <summary>
        /// File.Exists returns false for an empty path, so with no log path configured nothing is
        /// deleted.
        /// </summary>
        public void DeleteLogFiles()
        {
            Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 412, "Download", "DeleteLogFiles started");
            if (File.Exists(OutFileName))
            {
                File.Delete(OutFileName);
            }
            if (File.Exists(OutFileNameDevicesOnly))
            {
                File.Delete(OutFileNameDevicesOnly);
            }
        }

        #endregion //DeleteLogFiles

        #endregion //Public

        #region Private

        #region SetAttributeValue

        /// <summary>
        /// Matches by ParameterTemplate.Id and sets only the first matching attribute. Returns
        /// false when the device has no attribute with that template id, so the caller can log it.
        /// </summary>
        static private bool SetAttributeValue(IAttributed device, IAttribute searchAttribute, object attributeValue)
        {
            IAttributeList list = device.GetAttributes();
            foreach (IAttribute item in list)
            {
                if (item.ParameterTemplate.Id == searchAttribute.ParameterTemplate.Id)
                {
                    device.SetAttributeValue(item, attributeValue);
                    return true;
                }
            }
            return false;
        }

        #endregion // SetAttributeValue

        /// <summary>
        /// Copies in the direction virtual device to physical device, one attribute at a time. A
        /// missing attribute only logs a warning, so the copy carries on with the remaining
        /// attributes.
        /// </summary>
        static private void CopyParameterSet(IAttributed device, IAttributed virtualDevice)
        {
            IAttributeList list = virtualDevice.GetAttributes();
            foreach (IAttribute attribute in list)
            {
                if (!SetAttributeValue(device, attribute, virtualDevice.GetAttributeValue(attribute)))
                {
                    Log.Logger.SLogByLine(TraceLevel.Warning, LogSourceFile, 447, "Download", "CopyParameterSet - Attribute not found: " + attribute.ParameterTemplate.Id);
                }
            }
        }

        /// <summary>
        /// Appends ports until index portIndex exists; ports that already exist are left alone.
        /// Example: with 1 port and portIndex 3, ports numbered 1, 2 and 3 are added.
        /// </summary>
        private void AddPort(int portIndex)
        {
            for (int index = _solrodorConfig.Devices.First.Port.Count; index < portIndex + 1; index++)
            {
                _solrodorConfig.Devices.First.AddNewPort();
                // The port number is set to the new port's position in the list, so PortNumber
                // always equals its index in Port.
                _solrodorConfig.Devices.First.Port[_solrodorConfig.Devices.First.Port.Count - 1].Attributes.PortNumber.Value = (_solrodorConfig.Devices.First.Port.Count - 1);
            }
        }

        #region Root attributes

        /// <summary>
        /// Copies the project-wide values from the button interface device onto the root element.
        /// SetValue throws if the root has no attribute of one of these names.
        /// </summary>
        private void AddRootAttributes(DaliDevice daliDevice)
        {
            SetValue(daliDevice, _solrodorConfig, _solrodorConfig.Attributes.CreatorName.Name);
            SetValue(daliDevice, _solrodorConfig, _solrodorConfig.Attributes.ProjectName.Name);
            SetValue(daliDevice, _solrodorConfig, _solrodorConfig.Attributes.BuildCT.Name);
            SetValue(daliDevice, _solrodorConfig, _solrodorConfig.Attributes.BuildDP.Name);
            SetValue(daliDevice, _solrodorConfig, _solrodorConfig.Attributes.FadeRate.Name);
            SetValue(daliDevice, _solrodorConfig, _solrodorConfig.Attributes.FadeInTime.Name);
            SetValue(daliDevice, _solrodorConfig, _solrodorConfig.Attributes.FadeOutTime.Name);
            SetValue(daliDevice, _solrodorConfig, _solrodorConfig.Attributes.FadeOutTimePir.Name);
            SetValue(daliDevice, _solrodorConfig, _solrodorConfig.Attributes.GTIN.Name);
        }

        #endregion // Root attributes

        #region CheckAndAddFunctions

        #region AddAllSceneElements

        /// <summary>
        /// Adds one empty scene element for each scene or easy-scene function, with id and name
        /// built from the function plus "-scene". The ballast levels are filled in later by
        /// CheckAndAddSceneFunction or CreateFunctionFromEasyScene.
        /// </summary>
        private void AddAllSceneElements()
        {
            Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 478, "Download", " CheckAndAddScenes called");
            IRepository<IFunction> repo = RepositoryService.GetFunctionRepository();
            if (repo == null || repo.Count == 0)
            {
                return;
            }
            foreach (IFunction function in repo)
            {
                switch (function.FunctionTemplate.Id)
                {
                    case FunctionTemplateSceneId:
                    case FunctionTemplateEasySceneId:
                        {
                            AddSceneElement(function.Id, function.Name);
                            break;
                        }
                }
            }
        }

        #endregion // AddAllSceneElements

        /// <summary>
        /// Converts the functions one by one and asks the listener before each one. Returns false
        /// on cancel, leaving the functions already converted in the tree.
        /// </summary>
        private bool CheckAndAddFunctions()
        {
            int currentStep = 0;
            IRepository<IFunction> repo = RepositoryService.GetFunctionRepository();
            Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 499, "Download", repo.Count + " function(s) to check");
            foreach (IFunction function in repo)
            {
                // The counter starts at 1 for the first function and reaches _maxSteps for the
                // last.
                currentStep++;
                if (OnProgressInfo(currentStep, function.Name) ==
                    ProgressInfoResult.Cancel)
                {
                    Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 506, "Download", "download canceled");
                    return false;
                }
                Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 511, "Download", "Function found: " + function.Name + " - " + function.Id);
                // Errors inside a function are collected in ErrorList and never end the loop.
                CheckAndAddFunction(function);
            }
            return true;
        }

        /// <summary>
        /// Sends each function to the converter for its template. Unknown templates are logged and
        /// skipped without an ErrorList entry.
        /// </summary>
        private void CheckAndAddFunction(IFunction function)
        {
            switch (function.FunctionTemplate.Id)
            {
                case FunctionTemplateDimmingId:
                    {
                        CheckAndAddStandardFunction(function);
                        break;
                    }
                // A full scene function gets both a normal function element with actions and the
                // ballast levels of its own scene element.
                case FunctionTemplateSceneId:
                    {
                        CheckAndAddStandardFunction(function);
                        CheckAndAddSceneFunction(function);
                        break;
                    }
                case FunctionTemplateEasySceneId:
                    {
                        CreateFunctionFromEasyScene(function);
                        break;
                    }
                case FunctionTemplateEasySwitchId:
                    {
                        CreateFunctionFromSwitching(function);
                        break;
                    }
                case FunctionTemplateEasyDimmingId:
                    {
                        CreateFunctionFromEasyDimming(function);
                        break;
                    }
                case FunctionTemplateEasyRegulationId:
                case FunctionTemplateEasyRegulationHalfAutoId:
                case FunctionTemplateEasyRegulationFullAutoId:
                    {
                        CreateFunctionFromRegulation(function);
                        break;
                    }
                case FunctionTemplateEasyStairsLightId:
                    {
                        CreateFunctionFromStairLight(function);
                        break;
                    }
                case FunctionTemplateEasySequenceId:
                    {
                        CreateFunctionFromSequence(function);
                        break;
                    }
                // Unlike an unknown device class, an unknown function template does not stop the
                // export.
                default:
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 558, "Download", "Invalid function type found and ignored! Template id = " + function.FunctionTemplate.Id);
                        break;
                    }
            }
        }

        /// <summary>
        /// Turns the counters and flags gathered for one function into log lines and ErrorList
        /// entries. One function can produce up to four entries: actuator errors, no actuator,
        /// sensor errors and no sensor.
        /// </summary>
        private void AddFunctionErrors(string functionName, uint nActuatorsInError, uint nSensorsInError, bool bActuatorAdded, bool bSensorAdded)
        {
            if (nActuatorsInError > 0)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 569, "Download", functionName + " - " + nActuatorsInError + " actuators could not be added (not linked to a device or invalid device type)!");
                _errorList.Add(new[] { functionName, FunctionError.AddingActuatorError.ToString() });
            }
            if (!bActuatorAdded)
            {
                _errorList.Add(new[] { functionName, FunctionError.NoActuator.ToString() });
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 578, "Download", functionName + " has no actuators connected!");
            }
            if (nSensorsInError > 0)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 584, "Download", functionName + " - " + nSensorsInError + " sensors could not be added (not linked to a device or invalid device type)!");
                _errorList.Add(new[] { functionName, FunctionError.AddingSensorError.ToString() });
            }
            if (!bSensorAdded)
            {
                _errorList.Add(new[] { functionName, FunctionError.NoSensor.ToString() });
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 593, "Download", functionName + " has no sensors connected!");
            }
        }

        /// <summary>
        /// Creates a scene element with no ballasts yet; the ballast levels are added later when
        /// the owning function is converted.
        /// </summary>
        private void AddSceneElement(string functionId, string functionName)
        {
            SceneType scene = _solrodorConfig.AddNewScene();
            scene.Attributes.Id.Value = functionId + SceneElementPostfix;
            scene.Attributes.Name.Value = functionName + SceneElementPostfix;
        }

        #region CreateFunctionFrom...

        /// <summary>
        /// Converts an easy scene function. It fills the function's scene element with one ballast
        /// per linked actuator, each with its stored level, and then builds the function element
        /// through CheckStub. With no actuators, a missing scene element or an unlinked actuator,
        /// it stops early and adds no function element.
        /// </summary>
        private void CreateFunctionFromEasyScene(IFunction function)
        {
            ConvertFunctionFromEasyScene convertFunction = new ConvertFunctionFromEasyScene();
            convertFunction.Convert(function);
            // GetAllGroupActuatorCount totals the actuators of all groups; zero counts as "no
            // actuator".
            if (convertFunction.ActuatorGroups == null ||
                ConvertFunctionBase.GetAllGroupActuatorCount(convertFunction.ActuatorGroups) == 0)
            {
                _errorList.Add(new[] { function.Name, FunctionError.NoActuator.ToString() });
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 617, "Download", "CreateFunctionFromEasyScene: Function ignored: " + function.Name + "!!!");
                return;
            }

            // add scene elements
            SceneType sceneElement = GetSceneElementFromSolrodorConfig(function.Id + SceneElementPostfix);
            // The element should exist because AddAllSceneElements created it for this template;
            // if the ids differ, the function is skipped with a log line only.
            if (sceneElement == null)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 626, "Download", "CreateFunctionFromEasyScene: Scene Element not found - Function ignored: " + function.Name + "!!!");
                return;
            }

            for (int i = 0; i < convertFunction.ActuatorGroups.Length; i++)
            {
                IGroupCommon group = convertFunction.ActuatorGroups[i];
                if (group.GroupType == Groups.GroupType.Group)
                {
                    foreach (IVirtualDevice virtualDevice in group.Children)
                    {
                        // A null device gives null through the cast, which is handled below.
                        DaliDevice deviceActuator = (DaliDevice)virtualDevice.Device;
                        if (deviceActuator == null)
                        {
                            _errorList.Add(new[] { function.Name + "-scene -> " + virtualDevice.Name, FunctionError.AddingActuatorError.ToString() });
                            Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 643, "Download", virtualDevice.Name + " is connected to an invalid device!");
                            // Returning here skips the remaining actuators and the CheckStub call,
                            // so this function gets no function element at all.
                            return;
                        }

                        Ballast1Type ballast = sceneElement.AddNewBallast();
                        ballast.Attributes.IdRef.Value = deviceActuator.SolrodorId;
                        // A ballast without a stored level keeps level "0".
                        ballast.Attributes.Level.StringValue = "0";
                        IAttributeList functionAttributes = function.GetAttributes();
                        // ReSharper disable once PossibleInvalidCastException
                        IAttributeList attributeListBallast = GetMultipleAttributeFromListByParameterTypeId(
                            functionAttributes, "id-Solrodor-SzeneDynamicBallastLevel");
                        // Levels are stored as dynamic attributes, one per ballast. The one whose
                        // ballast id equals this virtual device id sets the level; if several
                        // match, the last one wins.
                        foreach (IAttribute attribute in attributeListBallast)
                        {
                            if (attribute.ParameterTemplate is DynamicParameterItems.SolrodorSceneParameterItem.DynamicSceneFunctionBallastTemplateParameter)
                            {
                                DynamicParameterItems.SolrodorSceneParameterItem.DynamicSceneFunctionBallastTemplateParameter dyn =
                                    (attribute.ParameterTemplate as DynamicParameterItems.SolrodorSceneParameterItem.DynamicSceneFunctionBallastTemplateParameter);
                                if (dyn.Ballast.Id == virtualDevice.Id)
                                {
                                    ballast.Attributes.Level.StringValue = function.GetAttributeValue(attribute).ToString();
                                }
                            }
                        }
                    }
                }
            }

            bool bSensorAdded = false;
            uint nActuatorsInError = 0;
            uint nSensorsInError = 0;

            // Easy scenes have one stub, so the function element uses the function id and name
            // without a suffix.
            bool bActuatorAdded = CheckStub(function.Id, function.Name, convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStub,
                convertFunction.ActionTypes, false, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);
            AddFunctionErrors(function.Name, nActuatorsInError, nSensorsInError, bActuatorAdded, bSensorAdded);

        }

        /// <summary>
        /// Converts an easy dimming function into up to three function elements that share the
        /// actuator groups, one each for the on, off and on-off sensor stubs.
        /// </summary>
        private void CreateFunctionFromEasyDimming(IFunction function)
        {
            ConvertFunctionFromEasyDimming convertFunction = new ConvertFunctionFromEasyDimming();
            convertFunction.Convert(function);
            if (convertFunction.ActuatorGroups == null ||
                ConvertFunctionBase.GetAllGroupActuatorCount(convertFunction.ActuatorGroups) == 0)
            {
                _errorList.Add(new[] { function.Name, FunctionError.NoActuator.ToString() });
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 692, "Download", "CreateFunctionFromEasyScene: Function ignored: " + function.Name + "!!!");
                return;
            }

            bool bSensorAdded = false;
            uint nActuatorsInError = 0;
            uint nSensorsInError = 0;

            // Example: function id "F1" gives the elements "F1_ON", "F1_OFF" and "F1_ON-OFF". Each
            // is created only when its sensor stub list is not empty.
            bool bActuatorAdded = CheckStub(function.Id + "_ON", function.Name + "_ON",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOn,
                convertFunction.ActionTypesOn, false, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);
            // The counters and bSensorAdded go in by ref, so they add up over all three stubs;
            // bSensorAdded is true if any stub linked a sensor.
            bActuatorAdded = CheckStub(function.Id + "_OFF", function.Name + "_OFF",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOff,
                convertFunction.ActionTypesOff, bActuatorAdded, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);
            bActuatorAdded = CheckStub(function.Id + "_ON-OFF", function.Name + "_ON-OFF",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOnOff,
                convertFunction.ActionTypesOnOff, bActuatorAdded, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);

            AddFunctionErrors(function.Name, nActuatorsInError, nSensorsInError, bActuatorAdded, bSensorAdded);
        }

        /// <summary>
        /// Same three-stub layout as easy dimming, using the switch converter's on, off and on-off
        /// stubs.
        /// </summary>
        private void CreateFunctionFromSwitching(IFunction function)
        {
            ConvertFunctionFromSwitch convertFunction = new ConvertFunctionFromSwitch();
            convertFunction.Convert(function);
            if (convertFunction.ActuatorGroups == null ||
                ConvertFunctionBase.GetAllGroupActuatorCount(convertFunction.ActuatorGroups) == 0)
            {
                _errorList.Add(new[] { function.Name, FunctionError.NoActuator.ToString() });
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 726, "Download", "CreateFunctionFromSwitching: Function ignored: " + function.Name + "!!!");
                return;
            }

            bool bSensorAdded = false;
            uint nActuatorsInError = 0;
            uint nSensorsInError = 0;

            bool bActuatorAdded = CheckStub(function.Id + "_ON", function.Name + "_ON",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOn,
                convertFunction.ActionTypesOn, false, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);
            bActuatorAdded = CheckStub(function.Id + "_OFF", function.Name + "_OFF",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOff,
                convertFunction.ActionTypesOff, bActuatorAdded, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);
            bActuatorAdded = CheckStub(function.Id + "_ON-OFF", function.Name + "_ON-OFF",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOnOff,
                convertFunction.ActionTypesOnOff, bActuatorAdded, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);

            AddFunctionErrors(function.Name, nActuatorsInError, nSensorsInError, bActuatorAdded, bSensorAdded);
        }

        /// <summary>
        /// Sequences have a single stub, so the element keeps the plain function id. The converter
        /// receives the live tree.
        /// </summary>
        private void CreateFunctionFromSequence(IFunction function)
        {
            ConvertFunctionFromSequence convertFunction = new ConvertFunctionFromSequence();
            convertFunction.Convert(function, _solrodorConfig);
            if (convertFunction.ActuatorGroups == null ||
                ConvertFunctionBase.GetAllGroupActuatorCount(convertFunction.ActuatorGroups) == 0)
            {
                _errorList.Add(new[] { function.Name, FunctionError.NoActuator.ToString() });
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 760, "Download", "CreateFunctionFromEasyDimming: Function ignored: " + function.Name + "!!!");
                return;
            }

            bool bSensorAdded = false;
            uint nActuatorsInError = 0;
            uint nSensorsInError = 0;

            bool bActuatorAdded = CheckStub(function.Id, function.Name, convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStub,
                convertFunction.ActionTypes, false, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);

            AddFunctionErrors(function.Name, nActuatorsInError, nSensorsInError, bActuatorAdded, bSensorAdded);
        }

        /// <summary>
        /// Picks the converter for the plain, half-automatic or fully automatic regulation
        /// template. The PIR-driven converter gets true for the fully automatic template. It then
        /// emits up to four function elements with the suffixes _ON, _OFF, _ON-OFF and _MOVE.
        /// </summary>
        private void CreateFunctionFromRegulation(IFunction function)
        {
            ConvertFunctionBase convertFunction = null;

            switch (function.FunctionTemplate.Id)
            {
                case FunctionTemplateEasyRegulationId:
                    {
                        ConvertFunctionFromRegulation fromRegulation = new ConvertFunctionFromRegulation();
                        fromRegulation.Convert(function);
                        convertFunction = fromRegulation;
                        break;
                    }
                case FunctionTemplateEasyRegulationHalfAutoId:
                    {
                        ConvertFunctionFromRegulationPirSensorDriven fromRegulation = new ConvertFunctionFromRegulationPirSensorDriven();
                        fromRegulation.Convert(function, false);
                        convertFunction = fromRegulation;
                        break;
                    }
                case FunctionTemplateEasyRegulationFullAutoId:
                    {
                        ConvertFunctionFromRegulationPirSensorDriven fromRegulation = new ConvertFunctionFromRegulationPirSensorDriven();
                        fromRegulation.Convert(function, true);
                        convertFunction = fromRegulation;
                        break;
                    }
            }
            // convertFunction stays null only for a template id that none of the three cases
            // matches; that is handled like a function without actuators.
            if (convertFunction == null || convertFunction.ActuatorGroups == null ||
                ConvertFunctionBase.GetAllGroupActuatorCount(convertFunction.ActuatorGroups) == 0)
            {
                _errorList.Add(new[] { function.Name, FunctionError.NoActuator.ToString() });
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 805, "Download", "CreateFunctionFromRegulation: Function ignored: " + function.Name + "!!!");
                return;
            }

            bool bSensorAdded = false;
            uint nActuatorsInError = 0;
            uint nSensorsInError = 0;

            bool bActuatorAdded = CheckStub(function.Id + "_ON", function.Name + "_ON",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOn,
                convertFunction.ActionTypesOn, false, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);
            bActuatorAdded = CheckStub(function.Id + "_OFF", function.Name + "_OFF",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOff,
                convertFunction.ActionTypesOff, bActuatorAdded, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);
            bActuatorAdded = CheckStub(function.Id + "_ON-OFF", function.Name + "_ON-OFF",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOnOff,
                convertFunction.ActionTypesOnOff, bActuatorAdded, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);
            // The move stub is extra here compared with switching and dimming; its element gets
            // the "_MOVE" suffix.
            bActuatorAdded = CheckStub(function.Id + "_MOVE", function.Name + "_MOVE",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubMove,
                convertFunction.ActionTypesMove, bActuatorAdded, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);

            AddFunctionErrors(function.Name, nActuatorsInError, nSensorsInError, bActuatorAdded, bSensorAdded);
        }

        /// <summary>
        /// Builds one function element for one stub. Every actuator group goes through
        /// CheckAndAddGroup, the stub's sensors are linked as couplers, and the converter's action
        /// elements are attached. Returns the actuator flag; the error counters and the sensor flag
        /// go back through ref.
        /// </summary>
        private bool CheckStub(string functionId, string functionName, IGroupCommon[] actuatorGroups,
            IVirtualDevice[] virtualDevices, ActionType[] actionTypes,
            bool bActuatorAdded, ref uint nActuatorsInError, ref uint nSensorsInError, ref bool bSensorAdded)
        {
            FunctionType functionType = null;

            // A function element is created only when there are both actuator groups and sensors.
            // Without sensors the groups are still added to the tree but not linked to any
            // function.
            if (actuatorGroups != null && actuatorGroups.Length > 0 && virtualDevices != null && virtualDevices.Length > 0)
            {
                functionType = _solrodorConfig.AddNewFunction();
                functionType.Attributes.Id.Value = functionId;
                functionType.Attributes.Name.Value = functionName;
            }

            // actuator groups
            if (actuatorGroups != null)
            {
                // CheckAndAddGroup only ever sets the flag, so after this loop it is true if the
                // passed-in value was true or any actuator group processed added actuators.
                for (int i = 0; i < actuatorGroups.Length; i++)
                {
                    IGroupCommon actuatorGroup = actuatorGroups[i];
                    if (actuatorGroup.GroupType == Groups.GroupType.Group)
                    {
                        uint nActuatorError = 0;
                        CheckAndAddGroup(functionType, actuatorGroup, ref bActuatorAdded, ref nActuatorError);
                        // Each group call starts its own count at zero, and the counts are added
                        // into the caller's running total here.
                        nActuatorsInError += nActuatorError;
                    }
                }
            }

            // sensors
            if (functionType != null)
            {
                // Sensors that are not linked, not DALI, dummies or missing from the tree count as
                // errors. One linked sensor is enough to set bSensorAdded.
                for (int i = 0; i < virtualDevices.Length; i++)
                {
                    IVirtualDevice sensor = virtualDevices[i];
                    if (!CheckAndAddDevice(sensor, functionType, null))
                    {
                        nSensorsInError++;
                    }
                    else
                    {
                        bSensorAdded = true;
                    }
                }

                // The action elements come ready-made from the converter and are attached in their
                // given order.
                if (actionTypes != null)
                {
                    for (int i = 0; i < actionTypes.Length; i++)
                    {
                        functionType.Action.Add(actionTypes[i]);
                    }
                }
            }

            // When actuatorGroups is null or has no actuator groups, the passed-in flag comes back
            // unchanged.
            return bActuatorAdded;
        }

        /// <summary>
        /// Builds a timed-on element from the converter's timed stub, with suffix "_ON", and an
        /// on-off element, with suffix "_ON-OFF".
        /// </summary>
        private void CreateFunctionFromStairLight(IFunction function)
        {
            ConvertFunctionFromStairLight convertFunction = new ConvertFunctionFromStairLight();
            convertFunction.Convert(function);
            if (convertFunction.ActuatorGroups == null ||
                ConvertFunctionBase.GetAllGroupActuatorCount(convertFunction.ActuatorGroups) == 0)
            {
                _errorList.Add(new[] { function.Name, FunctionError.NoActuator.ToString() });
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 900, "Download", "CreateFunctionFromEasyDimming: Function ignored: " + function.Name + "!!!");
                return;
            }

            bool bSensorAdded = false;
            uint nActuatorsInError = 0;
            uint nSensorsInError = 0;

            bool bActuatorAdded = CheckStub(function.Id + "_ON", function.Name + "_ON",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOnTimed,
                convertFunction.ActionTypesOnTimed, false, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);
            bActuatorAdded = CheckStub(function.Id + "_ON-OFF", function.Name + "_ON-OFF",
                convertFunction.ActuatorGroups, convertFunction.VirtualDevicesStubOnOff,
                convertFunction.ActionTypesOnOff, bActuatorAdded, ref nActuatorsInError, ref nSensorsInError, ref bSensorAdded);

            AddFunctionErrors(function.Name, nActuatorsInError, nSensorsInError, bActuatorAdded, bSensorAdded);
        }

        #endregion // CreateFunctionFrom...

        /// <summary>
        /// Fills the scene element of a full scene function with one ballast per actuator in every
        /// actuator group of every stub, each with its stored level or "0". The first unlinked
        /// actuator ends the method and leaves the rest out.
        /// </summary>
        private void CheckAndAddSceneFunction(IFunction function)
        {
            SceneType sceneElement = GetSceneElementFromSolrodorConfig(function.Id + SceneElementPostfix);
            if (sceneElement == null)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 926, "Download", " CheckAndAddSceneFunction: SceneElement not found!");
                return;
            }

            // An actuator in several groups or stubs gets one ballast entry per occurrence,
            // because nothing here checks for duplicates.
            foreach (var stub in function.Stubs)
            {
                foreach (IGroupCommon group in stub.Groups)
                {
                    if (group.GroupType == Groups.GroupType.Group)
                    {
                        foreach (IVirtualDevice virtualDevice in group.Children)
                        {
                            DaliDevice deviceActuator = (DaliDevice)virtualDevice.Device;
                            if (deviceActuator == null)
                            {
                                _errorList.Add(new[] { function.Name + "-scene -> " + virtualDevice.Name, FunctionError.AddingActuatorError.ToString() });
                                Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 946, "Download", virtualDevice.Name + " is connected to an invalid device!");
                                return;
                            }

                            // The ballast refers to the device through its SolrodorId, the same id
                            // StartDeviceExport gave the ballast element.
                            Ballast1Type ballast = sceneElement.AddNewBallast();
                            ballast.Attributes.IdRef.Value = deviceActuator.SolrodorId;
                            ballast.Attributes.Level.StringValue = "0";
                            IAttributeList functionAttributes = function.GetAttributes();
                            // ReSharper disable once PossibleInvalidCastException
                            IAttributeList attributeListBallast = GetMultipleAttributeFromListByParameterTypeId(
                                functionAttributes, "id-Solrodor-SzeneDynamicBallastLevel");
                            foreach (IAttribute attribute in attributeListBallast)
                            {
                                if (attribute.ParameterTemplate is DynamicParameterItems.SolrodorSceneParameterItem.DynamicSceneFunctionBallastTemplateParameter)
                                {
                                    DynamicParameterItems.SolrodorSceneParameterItem.DynamicSceneFunctionBallastTemplateParameter dyn =
                                        (attribute.ParameterTemplate as DynamicParameterItems.SolrodorSceneParameterItem.DynamicSceneFunctionBallastTemplateParameter);
                                    // ReSharper disable once PossibleInvalidCastException
                                    if (dyn.Ballast.Id == virtualDevice.Id)
                                    {
                                        ballast.Attributes.Level.StringValue = function.GetAttributeValue(attribute).ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts a dimming or full scene function straight from its stubs. It builds a detached
        /// function element, links actuator groups and sensor couplers, and adds it to the tree
        /// only when a group, an actuator and a sensor were all linked. The actions are attached
        /// only in that case.
        /// </summary>
        private void CheckAndAddStandardFunction(IFunction function)
        {
            // Created detached, so an incomplete function leaves no function element behind,
            // though its groups may already sit in the tree's group list.
            FunctionType functionType = new FunctionType();
            functionType.Attributes.Id.Value = function.Id;
            functionType.Attributes.Name.Value = function.Name;

            bool bSensorAdded = false;
            bool bActuatorAdded = false;
            bool bGroupAdded = false;
            uint nActuatorsInError = 0;
            uint nSensorsInError = 0;


            foreach (IFunctionStub stub in function.Stubs)
            {
                Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 990, "Download", function.Name + " found stub id: " + stub.Id);
                foreach (IGroupCommon group in stub.Groups)
                {
                    if (group.GroupType == Groups.GroupType.Group)
                    {
                        uint nActuatorError = 0;
                        // The flag is only ever set by each call, so one group that added
                        // actuators is enough.
                        CheckAndAddGroup(functionType, group, ref bActuatorAdded, ref nActuatorError);
                        nActuatorsInError += nActuatorError;
                        bGroupAdded = true;
                    }
                }
                // Sensors are added as coupler references on the detached element; the element
                // still reaches the tree only if the check below passes.
                foreach (IVirtualDevice sensor in stub.VirtualDevices)
                {
                    if (!CheckAndAddDevice(sensor, functionType, null))
                    {
                        nSensorsInError++;
                    }
                    else
                    {
                        bSensorAdded = true;
                    }
                }
            }

            if (!bGroupAdded)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1021, "Download", function.Name + " has no groups connected!");
            }
            if (!bActuatorAdded)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1026, "Download", function.Name + " has no actuators connected!");
            }
            if (!bSensorAdded)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1031, "Download", function.Name + " has no sensors connected!");
            }

            AddFunctionErrors(function.Name, nActuatorsInError, nSensorsInError, bActuatorAdded, bSensorAdded);

            // Even when this fails, the log lines above and the ErrorList entries from
            // AddFunctionErrors have already been written.
            if (bGroupAdded && bActuatorAdded && bSensorAdded)//check the function has group actuator sensor
            {
                _solrodorConfig.Function.Add(functionType);
                IAttributeList attributes = function.GetAttributes();
                // Short press and movement allow numbered actions up to 65500; long and double
                // press use one fixed id, so one item is enough.
                CheckAndAddActions(function, functionType, attributes, XmlAttribType2Enum.TypeEnumeration.ShortPressAction, 65500);
                CheckAndAddActions(function, functionType, attributes, XmlAttribType2Enum.TypeEnumeration.LongPressAction, 1);
                CheckAndAddActions(function, functionType, attributes, XmlAttribType2Enum.TypeEnumeration.DoublePressAction, 1);
                CheckAndAddActions(function, functionType, attributes, XmlAttribType2Enum.TypeEnumeration.MovementAction, 65500);
            }
        }

        /// <summary>
        /// Collects the numbered attributes of one press type into a single action element. For
        /// each number from 1 it builds the expected parameter type id and looks for an attribute
        /// with it. It stops at the first number that has no attribute, so the numbers must have no
        /// gaps. Example: attributes for short press 1 and 2 but not 3 give two items, and the loop
        /// ends at 3.
        /// </summary>
        private void CheckAndAddActions(IFunction function, FunctionType functionType,
            IAttributeList functionAttributes, XmlAttribType2Enum.TypeEnumeration enumeration, UInt16 nMaxActionCount)
        {
            ActionType actionType = null;
            // nAction is a ushort and the largest limit passed is 65500, below its maximum of
            // 65535, so the counter never wraps around.
            for (ushort nAction = 1; nAction <= nMaxActionCount; nAction++)
            {
                string actionId = GetActionId(nAction, function, enumeration);
                bool bAttributeFoundById = false;//attribute id exists or not
                for (int i = 0; i < functionAttributes.Count; i++)
                {
                    IAttribute attribute = functionAttributes.ElementAt(i);
                    if (attribute.ParameterTemplate.ParameterType.Id == actionId)
                    {
                        // The action element is created on the first match only, so a press type
                        // with no attributes adds no empty action. Its id combines the function id
                        // with the template id of that first attribute.
                        if (actionType == null)
                        {
                            actionType = functionType.AddNewAction();
                            actionType.Attributes.Id.Value = function.Id + attribute.ParameterTemplate.Id;
                            actionType.Attributes.Type.Value = enumeration.ToString();
                        }
                        FillActionAttributes(function, actionType, nAction, functionAttributes, attribute, enumeration);
                        bAttributeFoundById = true;
                        break;
                    }
                }
                // Returning here also ends the search once a single-id press type (long or double)
                // has been handled, because its id does not change with nAction.
                if (!bAttributeFoundById)//if attribute id isn't exist, then return
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Adds one action item for the found attribute and fills it with the dimming or scene fill
        /// method for the press type. Other templates add nothing.
        /// </summary>
        private void FillActionAttributes(IFunction function, ActionType actionType, UInt16 nAction,
            IAttributeList functionAttributes, IAttribute foundAttribute, XmlAttribType2Enum.TypeEnumeration enumeration)
        {
            #region dimming action
            if (function.FunctionTemplate.Id == FunctionTemplateDimmingId)
            {
                switch (enumeration)
                {
                    case XmlAttribType2Enum.TypeEnumeration.ShortPressAction:
                        {
                            FillDimActionShortPress(function, actionType.AddNewActionItem(), nAction, functionAttributes, foundAttribute);
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.LongPressAction:
                        {
                            FillDimActionLongPress(function, actionType.AddNewActionItem(), functionAttributes, foundAttribute);
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.DoublePressAction:
                        {
                            FillDimActionDoublePress(function, actionType.AddNewActionItem(), functionAttributes, foundAttribute);
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.MovementAction:
                        {
                            FillDimActionMovement(function, actionType.AddNewActionItem(), nAction, functionAttributes, foundAttribute);
                            break;
                        }
                }
            }
            #endregion //dimming action
            #region scene action
            else if (function.FunctionTemplate.Id == FunctionTemplateSceneId)
            {
                switch (enumeration)
                {
                    case XmlAttribType2Enum.TypeEnumeration.ShortPressAction:
                        {
                            // For short, double and movement presses the scene fill methods return
                            // a flag that picks the branch below.
                            ActionItemType subActionType = actionType.AddNewActionItem();
                            if (!FillSceneActionShortPress(function, subActionType, nAction, functionAttributes, foundAttribute))
                            {
                                // Builds a new item in the local variable with the old item's id
                                // and the NoAction type name.
                                string oldSubActionID = subActionType.Attributes.Id.StringValue;
                                subActionType = new ActionItemType();
                                subActionType.Attributes.Id.Value = oldSubActionID;
                                subActionType.Attributes.Type.Value = XmlAttribActionEnum.ActionEnumeration.NoAction.ToString();
                            }
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.LongPressAction:
                        {
                            FillSceneActionLongPress(function, actionType.AddNewActionItem(),
                                functionAttributes, foundAttribute);
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.DoublePressAction:
                        {
                            ActionItemType subActionType = actionType.AddNewActionItem();
                            if (!FillSceneActionDoublePress(function, subActionType, functionAttributes, foundAttribute))
                            {
                                string oldSubActionID = subActionType.Attributes.Id.StringValue;
                                subActionType = new ActionItemType();
                                subActionType.Attributes.Id.Value = oldSubActionID;
                                subActionType.Attributes.Type.Value = XmlAttribActionEnum.ActionEnumeration.NoAction.ToString();
                            }
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.MovementAction:
                        {
                            ActionItemType subActionType = actionType.AddNewActionItem();
                            if (!FillSceneActionMovement(function, subActionType, nAction, functionAttributes, foundAttribute))
                            {
                                string oldSubActionID = subActionType.Attributes.Id.StringValue;
                                subActionType = new ActionItemType();
                                subActionType.Attributes.Id.Value = oldSubActionID;
                                subActionType.Attributes.Type.Value = XmlAttribActionEnum.ActionEnumeration.NoAction.ToString();
                            }
                            break;
                        }
                }
            }  // else if (function.FunctionTemplate.Id == FunctionTemplateSceneId)

            #endregion //scene action
        }

        /// <summary>
        /// Builds the parameter type id that CheckAndAddActions looks for. Short press and movement
        /// ids get the action number appended, for example "id-Solrodor-DimmingShortPressAction" plus 2
        /// gives "id-Solrodor-DimmingShortPressAction2"; long and double press ids have no number.
        /// </summary>
        private static string GetActionId(UInt16 nAction, IFunction function, XmlAttribType2Enum.TypeEnumeration enumeration)
        {
            string actionId = "";
            if (function.FunctionTemplate.Id == FunctionTemplateDimmingId)
            {
                switch (enumeration)
                {
                    case XmlAttribType2Enum.TypeEnumeration.ShortPressAction:
                        {
                            actionId = "id-Solrodor-DimmingShortPressAction" + nAction;
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.LongPressAction:
                        {
                            actionId = "id-Solrodor-DimmingLongPressAction";
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.DoublePressAction:
                        {
                            actionId = "id-Solrodor-DimmingDoublePressAction";
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.MovementAction:
                        {
                            actionId = "id-Solrodor-DimmingMovementAction" + nAction;
                            break;
                        }
                    // Only the four press types are expected; any other enumeration value stops
                    // the export with an exception.
                    default:
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1194, "Download", enumeration + " is an unknown function action type!");
                            throw new ArgumentOutOfRangeException(enumeration + " is an unknown function action type");
                        }
                }
            }
            else if (function.FunctionTemplate.Id == FunctionTemplateSceneId)
            {
                switch (enumeration)
                {
                    case XmlAttribType2Enum.TypeEnumeration.ShortPressAction:
                        {
                            actionId = "id-Solrodor-SceneShortPressAction" + nAction;
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.LongPressAction:
                        {
                            actionId = "id-Solrodor-SceneLongPressAction";
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.DoublePressAction:
                        {
                            actionId = "id-Solrodor-SceneDoublePressAction";
                            break;
                        }
                    case XmlAttribType2Enum.TypeEnumeration.MovementAction:
                        {
                            actionId = "id-Solrodor-SceneMovementAction" + nAction;
                            break;
                        }
                    default:
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1220, "Download", enumeration + " is an unknown function action type!");
                            throw new ArgumentOutOfRangeException(enumeration + " is an unknown function action type");
                        }
                }
            }

            // For templates other than dimming and scene, the id is left as initialised.
            return actionId;
        }

        /// <summary>
        /// Reads an enumeration attribute whose value is a virtual device id and returns the
        /// physical device linked to that virtual device. Returns null when the attribute is
        /// missing, holds "DefaultEnumerant" or "0", or no device is linked to that id.
        /// </summary>
        private static DaliDevice GetDeviceFromEnumeration(IAttributeList list, string enumerationId, IAttributed attributedElement)
        {
            IAttribute ballast = GetSingleAttributeFromListByParameterTypeId(list, enumerationId);
            if (ballast != null)
            {
                string sensorId = attributedElement.GetAttributeValue(ballast).ToString();
                // "DefaultEnumerant" and "0" are the values that mean no device was picked.
                if ((sensorId != "DefaultEnumerant") && (sensorId != "0"))
                {
                    // Searches the whole device repository for every lookup and returns the first
                    // device whose linked virtual device has the given id.
                    IRepository<IDevice> repo = RepositoryService.GetDeviceRepository();
                    foreach (IDevice device in repo)
                    {
                        DaliDevice daliDevice = (DaliDevice)device;
                        IVirtualDevice virtualDevice = device.VirtualDevice;
                        if (daliDevice != null && virtualDevice != null)
                        {
                            if (virtualDevice.Id == sensorId)
                            {
                                return daliDevice;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first attribute whose parameter type id matches, or null.
        /// </summary>
        private static IAttribute GetSingleAttributeFromListByParameterTypeId(IAttributeList list, string parameterTypeId)
        {
            for (int i = 0; i < list.Count; i++)
            {
                IAttribute attribute = list.ElementAt(i);
                if (attribute.ParameterTemplate.ParameterType.Id == parameterTypeId)
                {
                    return attribute;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns all matching attributes in a new list, which is empty rather than null when
        /// nothing matches.
        /// </summary>
        private static IAttributeList GetMultipleAttributeFromListByParameterTypeId(IAttributeList list, string parameterTypeId)
        {
            AttributeList target = new AttributeList(new IAttribute[0]);
            for (int i = 0; i < list.Count; i++)
            {
                IAttribute attribute = list.ElementAt(i);
                if (attribute.ParameterTemplate.ParameterType.Id == parameterTypeId)
                {
                    target.Add(attribute);
                }
            }
            return target;
        }

        /// <summary>
        /// Fills one numbered short-press item of a scene function: the action from the value code,
        /// the scene it refers to and the wait time. Returns the result of comparing
        /// GetSceneFromRefId against null for the chosen scene id, except for code "0", which
        /// returns true at once with only id and action set.
        /// </summary>
        private bool FillSceneActionShortPress(IFunction function, ActionItemType subActionType, UInt16 nAction, IAttributeList functionAttributes, IAttribute foundAttribute)
        {
            string functionActionValue = function.GetAttributeValue(foundAttribute).ToString();
            // Example: function "F1", template id "T" and action 2 give "F1_T-sub-2". Only this
            // method puts "_" after the function id; the other fill methods join the parts
            // directly.
            subActionType.Attributes.Id.Value = function.Id + "_" + foundAttribute.ParameterTemplate.Id + "-sub-" + nAction;
            switch (functionActionValue)
            {
                // The codes follow the order of the stored choice: 0 none, 1 toggle, 2 timed on
                // T1, 3 timed on T2.
                case "0"://no action
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;
                        return true;
                    }
                case "1"://switch on/off
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnOffToggle;
                        break;
                    }
                case "2"://timed on
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT1;
                        break;
                    }
                case "3":
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT2;
                        break;
                    }
                // An unknown code is logged and the item goes on without an action value.
                default:
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1313, "Download", functionActionValue + " is an unknown action value!");
                        break;
                    }
            }

            subActionType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPress.ToString();//set as short-press for scene function

            // A scene picked for this action number wins. If none is picked, or the value is
            // "DefaultEnumerant", the function's own scene "F1-scene" is used.
            IAttribute sceneAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes, "id-Solrodor-SceneShortPressScene" + nAction);
            if (sceneAttribute != null && function.GetAttributeValue(sceneAttribute).ToString() != "DefaultEnumerant")
            {
                subActionType.Attributes.Scene.StringValue = function.GetAttributeValue(sceneAttribute) + SceneElementPostfix;
            }
            else
            {
                subActionType.Attributes.Scene.StringValue = function.Id + SceneElementPostfix;
            }

            IAttribute waitTimeAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes, "id-Solrodor-SceneShortPressWaitTime" + nAction);
            if (waitTimeAttribute != null)
            {
                // Appends "000" as text, so a stored "5" becomes "5000".
                subActionType.Attributes.WaitTime.StringValue = function.GetAttributeValue(waitTimeAttribute) + "000";
            }
            // GetSceneFromRefId looks in the live tree, where AddAllSceneElements has already put
            // every scene element.
            return ConvertFunctionBase.GetSceneFromRefId(_solrodorConfig, subActionType.Attributes.Scene.StringValue) == null;
        }

        /// <summary>
        /// Fills the single long-press item of a scene function. Codes 1 to 4 map to timed down,
        /// timed up, stop and call scene; the reference ballast comes from an enumeration
        /// attribute, and only call scene gets a scene reference. Code "0" returns with only id and
        /// action set.
        /// </summary>
        private static void FillSceneActionLongPress(IFunction function, ActionItemType subActionType, IAttributeList functionAttributes, IAttribute foundAttribute)
        {
            string functionActionValue = function.GetAttributeValue(foundAttribute).ToString();
            // Long, double and movement ids join function id and template id without a separator,
            // for example "F1" and "T" give "F1T-sub-1".
            subActionType.Attributes.Id.Value = function.Id + foundAttribute.ParameterTemplate.Id + "-sub-1";
            switch (functionActionValue)
            {
                case "0"://no action
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;
                        return;
                    }
                case "1"://timed down
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.DownTimed;
                        break;
                    }
                case "2"://timed up
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.UpTimed;
                        break;
                    }
                case "3"://call stop
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Stop;
                        break;
                    }
                case "4"://call scene
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.CallSzene;
                        break;
                    }
                default:
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1366, "Download", functionActionValue + " is an unknown action value!");
                        break;
                    }
            }

            // The ballast is resolved through its linked virtual device; without a pick no
            // ReferenceBallast is written.
            DaliDevice ballast = GetDeviceFromEnumeration(functionAttributes, "id-Solrodor-SzeneLongPressBallastEnumeration", function);
            if (ballast != null)
            {
                subActionType.Attributes.ReferenceBallast.StringValue = ballast.SolrodorId;
            }

            // Tests the action set above, so an unknown code, which leaves the action unset,
            // writes no scene reference.
            if (subActionType.Attributes.Action.Value == XmlAttribActionEnum.ActionEnumeration.CallSzene)
            {
                subActionType.Attributes.Scene.StringValue = function.Id + SceneElementPostfix;
            }
        }

        /// <summary>
        /// Fills the double-press item of a scene function. Unlike short press, code "0" does not
        /// return early: the method goes on, skips the scene reference for NoAction, and returns
        /// the result of the scene lookup on the item's Scene value.
        /// </summary>
        private bool FillSceneActionDoublePress(IFunction function, ActionItemType subActionType, IAttributeList functionAttributes, IAttribute foundAttribute)
        {
            string functionActionValue = function.GetAttributeValue(foundAttribute).ToString();
            subActionType.Attributes.Id.Value = function.Id + foundAttribute.ParameterTemplate.Id + "-sub-1";
            switch (functionActionValue)
            {
                case "0"://no action
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;
                        // Breaking here instead of returning means the scene lookup at the end
                        // still runs, with no scene set on the item.
                        break;
                    }
                case "1"://switch on/off
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnOffToggle;
                        break;
                    }
                case "2"://timed on
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT1;
                        break;
                    }
                case "3"://call scene
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.CallSzene;
                        break;
                    }
                default:
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1408, "Download", functionActionValue + " is an unknown action value!");
                        break;
                    }
            }

            if (subActionType.Attributes.Action.Value != XmlAttribActionEnum.ActionEnumeration.NoAction)
            {
                // The picked scene comes from one unnumbered enumeration attribute and falls back
                // to the function's own scene.
                IAttribute sceneAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes, "id-Solrodor-SzeneDoublePressSceneEnumeration");
                if (sceneAttribute != null && function.GetAttributeValue(sceneAttribute).ToString() != "DefaultEnumerant")
                {
                    subActionType.Attributes.Scene.StringValue = function.GetAttributeValue(sceneAttribute) + SceneElementPostfix;
                }
                else
                {
                    subActionType.Attributes.Scene.StringValue = function.Id + SceneElementPostfix;
                }
            }
            return ConvertFunctionBase.GetSceneFromRefId(_solrodorConfig, subActionType.Attributes.Scene.StringValue) == null;
        }

        /// <summary>
        /// Same steps as scene short press for the numbered movement attributes: code "0" returns
        /// true with only id and action set, the item is typed as short press, and the scene and
        /// wait time come from the movement attributes.
        /// </summary>
        private bool FillSceneActionMovement(IFunction function, ActionItemType subActionType, UInt16 nAction, IAttributeList functionAttributes, IAttribute foundAttribute)
        {
            string functionActionValue = function.GetAttributeValue(foundAttribute).ToString();
            subActionType.Attributes.Id.Value = function.Id + foundAttribute.ParameterTemplate.Id + "-sub-" + nAction;
            switch (functionActionValue)
            {
                case "0"://no action
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;
                        return true;
                    }
                case "1"://switch on/off
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnOffToggle;
                        break;
                    }
                case "2"://timed on
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT1;
                        break;
                    }
                case "3":
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT2;
                        break;
                    }
                default:
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1452, "Download", functionActionValue + " is an unknown action value!");
                        break;
                    }
            }

            subActionType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPress.ToString();//set as short-press for scene function
            IAttribute sceneAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes, "id-Solrodor-SceneMovementScene" + nAction);
            if (sceneAttribute != null && function.GetAttributeValue(sceneAttribute).ToString() != "DefaultEnumerant")
            {
                subActionType.Attributes.Scene.StringValue = function.GetAttributeValue(sceneAttribute) + SceneElementPostfix;
            }
            else
            {
                subActionType.Attributes.Scene.StringValue = function.Id + SceneElementPostfix;
            }

            IAttribute waitTimeAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes, "id-Solrodor-SceneMovementWaitTime" + nAction);
            if (waitTimeAttribute != null)
            {
                subActionType.Attributes.WaitTime.StringValue = function.GetAttributeValue(waitTimeAttribute) + "000";
            }
            return ConvertFunctionBase.GetSceneFromRefId(_solrodorConfig, subActionType.Attributes.Scene.StringValue) == null;
        }

        /// <summary>
        /// Fills one numbered short-press item of a dimming function. The action comes from the
        /// code, the item type from a separate type attribute (0 relative, 1 min/max, 2 absolute),
        /// and then the light level, reference ballast, sensor and wait time. Each of these is
        /// written only if its attribute exists. Code "0" returns early, so no-action items carry
        /// only id and action.
        /// </summary>
        private static void FillDimActionShortPress(IFunction function, ActionItemType subActionType, UInt16 nAction, IAttributeList functionAttributes, IAttribute foundAttribute)
        {
            string functionActionValue = function.GetAttributeValue(foundAttribute).ToString();
            subActionType.Attributes.Id.Value = function.Id + foundAttribute.ParameterTemplate.Id + "-sub-" + nAction;
            switch (functionActionValue)
            {
                case "0"://no action
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;
                        return;
                    }
                case "1"://switch on/off
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnOffToggle;
                        break;
                    }
                case "2"://timed on
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT1;
                        break;
                    }
                case "3":
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT2;
                        break;
                    }
                default:
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1502, "Download", functionActionValue + " is an unknown action value!");
                        break;
                    }
            }

            // The type attribute is numbered like the action, so short press 2 reads
            // "id-Solrodor-DimmingShortPressType2".
            IAttribute typeAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes,
                "id-Solrodor-DimmingShortPressType" + nAction);
            if (typeAttribute != null)
            {
                switch (function.GetAttributeValue(typeAttribute).ToString())
                {
                    case "0":
                        {
                            subActionType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPressRelative.ToString();
                            break;
                        }
                    case "1":
                        {
                            subActionType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPressMinMax.ToString();
                            break;
                        }
                    case "2":
                        {
                            subActionType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPressAbsolute.ToString();
                            break;
                        }
                    default:
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1525, "Download", functionActionValue + " is an unknown action type value!");
                            break;
                        }
                }
            }

            IAttribute levelAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes,
                "id-Solrodor-DimmingShortPressLevel" + nAction);
            if (levelAttribute != null)
            {
                subActionType.Attributes.LightLevel.StringValue = function.GetAttributeValue(levelAttribute).ToString();
            }

            // Ballast and sensor are picked as virtual devices in the project and written as the
            // SolrodorId of the linked physical device.
            DaliDevice ballast = GetDeviceFromEnumeration(functionAttributes, "id-Solrodor-DimmingShortPressBallastEnumeration" + nAction,
                function);
            if (ballast != null)
            {
                subActionType.Attributes.ReferenceBallast.StringValue = ballast.SolrodorId;
            }


            // The sensor is written into the item's Sensor attribute, separate from the function's
            // coupler list.
            DaliDevice sensor = GetDeviceFromEnumeration(functionAttributes, "id-Solrodor-DimmingShortPressSensorEnumeration" + nAction,
                function);
            if (sensor != null)
            {
                subActionType.Attributes.Sensor.StringValue = sensor.SolrodorId;
            }

            IAttribute waitTimeAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes,
                "id-Solrodor-DimmingShortPressWaitTime" + nAction);
            if (waitTimeAttribute != null)
            {
                subActionType.Attributes.WaitTime.StringValue = function.GetAttributeValue(waitTimeAttribute) + "000";
            }
        }

        /// <summary>
        /// Fills the single long-press item of a dimming function. Codes 1 to 3 map to timed down,
        /// timed up and stop, with no call scene option, and only a reference ballast is added.
        /// Code "0" returns early.
        /// </summary>
        private static void FillDimActionLongPress(IFunction function, ActionItemType subActionType, IAttributeList functionAttributes, IAttribute foundAttribute)
        {
            string functionActionValue = function.GetAttributeValue(foundAttribute).ToString();
            subActionType.Attributes.Id.Value = function.Id + foundAttribute.ParameterTemplate.Id + "-sub-1";
            switch (functionActionValue)
            {
                case "0"://no action
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;
                        return;
                    }
                case "1"://timed down
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.DownTimed;
                        break;
                    }
                case "2"://timed up
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.UpTimed;
                        break;
                    }
                case "3"://call stop
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Stop;
                        break;
                    }
                default:
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1582, "Download", functionActionValue + " is an unknown action value!");
                        break;
                    }
            }

            DaliDevice ballast = GetDeviceFromEnumeration(functionAttributes, "id-Solrodor-DimmingLongPressBallastEnumeration", function);
            if (ballast != null)
            {
                subActionType.Attributes.ReferenceBallast.StringValue = ballast.SolrodorId;
            }
        }

        /// <summary>
        /// Fills the single double-press item of a dimming function with action, type, level,
        /// reference ballast and sensor from unnumbered attributes. There is no wait time here.
        /// Code "0" returns early.
        /// </summary>
        private static void FillDimActionDoublePress(IFunction function, ActionItemType subActionType, IAttributeList functionAttributes, IAttribute foundAttribute)
        {
            string functionActionValue = function.GetAttributeValue(foundAttribute).ToString();
            subActionType.Attributes.Id.Value = function.Id + foundAttribute.ParameterTemplate.Id + "-sub-1";
            switch (functionActionValue)
            {
                case "0"://no action
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;
                        return;
                    }
                case "1"://switch on/off
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnOffToggle;
                        break;
                    }
                case "2"://timed on
                    {
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT1;
                        break;
                    }
                case "3":
                    {
                        // For double press, code 3 means SetZero, while on short press and
                        // movement the same code means timed on T2.
                        subActionType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.SetZero;
                        break;
                    }
                default:
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1619, "Download", functionActionValue + " is an unknown action value!");
                        break;
                    }
            }

            IAttribute typeAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes,
                "id-Solrodor-DimmingDoublePressType");
            if (typeAttribute != null)
            {
                switch (function.GetAttributeValue(typeAttribute).ToString())
                {
                    case "0":
                        {
                            subActionType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPressRelative.ToString();
                            break;
                        }
                    case "1":
                        {
                            subActionType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPressMinMax.ToString();
                            break;
                        }
                    case "2":
                        {
                            subActionType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPressAbsolute.ToString();
                            break;
                        }
                    default:
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1642, "Download", functionActionValue + " is an unknown action type value!");
                            break;
                        }
                }
            }

            IAttribute levelAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes,
                "id-Solrodor-DimmingDoublePressLevel");
            if (levelAttribute != null)
            {
                subActionType.Attributes.LightLevel.StringValue = function.GetAttributeValue(levelAttribute).ToString();
            }

            DaliDevice ballast = GetDeviceFromEnumeration(functionAttributes,
                "id-Solrodor-DimmingDoublePressBallastEnumeration", function);
            if (ballast != null)
            {
                subActionType.Attributes.ReferenceBallast.StringValue = ballast.SolrodorId;
            }


            DaliDevice sensor = GetDeviceFromEnumeration(functionAttributes,
                "id-Solrodor-DimmingDoublePressSensorEnumeration", function);
            if (sensor != null)
            {
                subActionType.Attributes.Sensor.StringValue = sensor.SolrodorId;
            }
        }

        /// <summary>
        /// Fills one numbered movement item of a dimming function. The steps are the same as
        /// dimming short press, but the attribute ids use "Movement" in place of "ShortPress".
        /// </summary>
        private static void FillDimActionMovement(IFunction function, ActionItemType actionItemType, UInt16 nAction, IAttributeList functionAttributes, IAttribute foundAttribute)
        {
            string functionActionValue = function.GetAttributeValue(foundAttribute).ToString();
            actionItemType.Attributes.Id.Value = function.Id + foundAttribute.ParameterTemplate.Id + "-sub-" + nAction;
            switch (functionActionValue)
            {
                case "0"://no action
                    {
                        actionItemType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;
                        return;
                    }
                case "1"://switch on/off
                    {
                        actionItemType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnOffToggle;
                        break;
                    }
                case "2"://timed on
                    {
                        actionItemType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT1;
                        break;
                    }
                case "3":
                    {
                        actionItemType.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.OnTimedT2;
                        break;
                    }
                default:
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1691, "Download", functionActionValue + " is an unknown action value!");
                        break;
                    }
            }

            IAttribute typeAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes,
                "id-Solrodor-DimmingMovementType" + nAction);
            if (typeAttribute != null)
            {
                switch (function.GetAttributeValue(typeAttribute).ToString())
                {
                    case "0":
                        {
                            actionItemType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPressRelative.ToString();
                            break;
                        }
                    case "1":
                        {
                            actionItemType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPressMinMax.ToString();
                            break;
                        }
                    case "2":
                        {
                            actionItemType.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.ShortPressAbsolute.ToString();
                            break;
                        }
                    default:
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1714, "Download", functionActionValue + " is an unknown action type value!");
                            break;
                        }
                }
            }

            IAttribute levelAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes,
                "id-Solrodor-DimmingMovementLevel" + nAction);
            if (levelAttribute != null)
            {
                actionItemType.Attributes.LightLevel.StringValue = function.GetAttributeValue(levelAttribute).ToString();
            }

            DaliDevice ballast = GetDeviceFromEnumeration(functionAttributes,
                "id-Solrodor-DimmingMovementBallastEnumeration" + nAction, function);
            if (ballast != null)
            {
                actionItemType.Attributes.ReferenceBallast.StringValue = ballast.SolrodorId;
            }


            DaliDevice sensor = GetDeviceFromEnumeration(functionAttributes,
               "id-Solrodor-DimmingMovementSensorEnumeration" + nAction, function);

            if (sensor != null)
            {
                actionItemType.Attributes.Sensor.StringValue = sensor.SolrodorId;
            }

            IAttribute waitTimeAttribute = GetSingleAttributeFromListByParameterTypeId(functionAttributes,
                "id-Solrodor-DimmingMovementWaitTime" + nAction);
            if (waitTimeAttribute != null)
            {
                actionItemType.Attributes.WaitTime.StringValue = function.GetAttributeValue(waitTimeAttribute) + "000";
            }
        }

        /// <summary>
        /// Adds a group once for the whole tree and links it to the function element. A group id
        /// already in the tree is reused without looking at its devices again; it counts as added
        /// when it holds at least one device. A new group goes into the tree only when at least one
        /// of its devices was added. The function link is added whenever the flag is true and a
        /// function element is present.
        /// </summary>
        private void CheckAndAddGroup(FunctionType functionType, IGroupCommon group, ref bool bActuatorAdded,
            ref uint actuatorError)
        {
            // The error count is reset on every call, while the actuator flag is only set, so
            // the caller keeps the result of earlier groups.
            actuatorError = 0;
            bool bGroupActuatorAdded = false;
            GroupType groupType = GetGroupFromSolrodorConfig(group.Id);
            if (groupType != null)
            {
                Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 1763, "Download", "Group already added: " + group.Id);
                // A reused group adds no new actuator errors, so errors are reported only by the
                // first function that used the group.
                bGroupActuatorAdded = groupType.Device.Count > 0;
            }
            else
            {
                groupType = new GroupType();
                groupType.Attributes.Id.Value = group.Id;
                // Example: function "Hall" and group "Lamps" give the name "Hall-Lamps"; without a
                // function element the name is just "Lamps". A group shared by several functions
                // keeps the name it got the first time.
                groupType.Attributes.Name.Value = (functionType == null ? "" : functionType.Attributes.Name.Value + "-") + group.Name;
                Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 1772, "Download", "Group added: " + groupType.Attributes.Id.Value);
                foreach (IVirtualDevice virtualDevice in group.Children)
                {
                    if (!CheckAndAddDevice(virtualDevice, null, groupType))
                    {
                        actuatorError++;
                    }
                    else
                    {
                        bGroupActuatorAdded = true;
                    }
                }
                // A group whose devices all failed stays out of the tree, and its id is checked
                // again by the next function that uses it.
                if (bGroupActuatorAdded)
                {
                    _solrodorConfig.Group.Add(groupType);
                }
            }
            // With a null function element the group is stored but not referenced.
            if (bGroupActuatorAdded && functionType != null)
            {
                functionType.AddNewGroup().Attributes.IdRef.Value = groupType.Attributes.Id.Value;
            }
            if (bGroupActuatorAdded)
            {
                bActuatorAdded = true;
            }
        }

        /// <summary>
        /// Checks one virtual device and links it either into a group (groupType set, for
        /// actuators) or into a function element (functionType set, for sensors). Returns true only
        /// when the device class suits the container that was given, or for a coupler device that
        /// is already in the tree. Every other case returns false.
        /// </summary>
        private bool CheckAndAddDevice(IVirtualDevice virtualDevice, FunctionType functionType,
            GroupType groupType)
        {
            if (virtualDevice.Device == null)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1811, "Download", virtualDevice.Name + " is NOT connected to an device!");
                return false;
            }
            // Only DALI devices can be linked; virtual devices of any other bus type are errors.
            if (virtualDevice.VirtualDeviceTemplate.BusDeviceType != XmlLibraryMappingFunctions.BusDeviceType.DaliDevice)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1818, "Download", virtualDevice.Name + " is connected to an invalid device!");
                return false;
            }

            DaliDevice daliDevice = (DaliDevice)virtualDevice.Device;
            if (daliDevice == null)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1826, "Download", virtualDevice.Name + " is connected to an invalid device!");
                return false;
            }

            switch (virtualDevice.VirtualDeviceTemplate.DeviceClass)
            {
                case XmlLibraryMappingFunctions.DeviceClass.Ballast:
                case XmlLibraryMappingFunctions.DeviceClass.LedIntern:
                case XmlLibraryMappingFunctions.DeviceClass.Ballast7:
                    {
                        BallastType ballast = GetBallastFromSolrodorConfig(daliDevice.SolrodorId);
                        if (ballast == null)
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1840, "Download", "Ballast not found in SolrodorConfig: " + daliDevice.Id);
                            return false;
                        }

                        Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 1845, "Download", "Ballast used: " + ballast.Attributes.Id.Value);
                        // A ballast appears at most once per group, even if the group lists it
                        // twice.
                        if (groupType != null && !FindGroupDeviceIdRefInSolrodorConfig(groupType, ballast.Attributes.Id.Value))
                        {
                            groupType.AddNewDevice().Attributes.IdRef.Value = ballast.Attributes.Id.Value;
                        }
                        // A ballast passed with a function element and no group is not linked and
                        // returns false through the end of the method.
                        if (groupType != null)
                        {
                            return true;
                        }
                        break;
                    }
                case XmlLibraryMappingFunctions.DeviceClass.Coupler:
                case XmlLibraryMappingFunctions.DeviceClass.Coupler16Ch:
                    {
                        // A whole coupler device is only checked for presence; it adds nothing to
                        // either container.
                        if (GetCouplerDeviceFromSolrodorConfig(daliDevice.SolrodorId) == null)
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1860, "Download", "Coupler device not found in SolrodorConfig: " + daliDevice.Id);
                            return false;
                        }
                        Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 1864, "Download", "Coupler used: {0}", daliDevice.Id);
                        return true;
                    }
                case XmlLibraryMappingFunctions.DeviceClass.Sensor:
                case XmlLibraryMappingFunctions.DeviceClass.Push:
                case XmlLibraryMappingFunctions.DeviceClass.Switch:
                    {
                        // As in device export, the coupler device is taken from the grandparent of
                        // the virtual device.
                        DaliDevice couplerDaliDevice = (DaliDevice)virtualDevice.Parent.Parent.Device;
                        CouplerDeviceType couplerDevice = GetCouplerDeviceFromSolrodorConfig(couplerDaliDevice.SolrodorId);
                        if (couplerDevice == null)
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1877, "Download", "Coupler device not found in SolrodorConfig: " + ((DaliDevice)virtualDevice.Parent.Parent.Device).Id);
                            return false;
                        }

                        CouplerType coupler = GetCouplerFromSolrodorConfig(daliDevice.SolrodorId);
                        if (coupler == null)
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 1886, "Download", "Coupler sub device not found in SolrodorConfig: " + daliDevice.Id);
                            return false;
                        }

                        Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 1891, "Download", "Coupler sub device used: {0}", coupler.Attributes.Id.Value);
                        // A coupler appears at most once per function element, so the same sensor
                        // listed in several stubs is linked only once.
                        if (functionType != null && !FindFunctionCouplerIdRefInSolrodorConfig(functionType, coupler.Attributes.Id.Value))
                        {
                            functionType.AddNewCoupler().Attributes.IdRef.Value = coupler.Attributes.Id.Value;
                        }
                        if (functionType != null)
                        {
                            return true;
                        }
                        break;
                    }
                // Dummies never reach the tree, so they always count as errors.
                case XmlLibraryMappingFunctions.DeviceClass.DummySensor:
                case XmlLibraryMappingFunctions.DeviceClass.DummyActor:
                    {
                        return false;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException();
                    }
            }
            // Reached by a ballast without a group or a sensor without a function element.
            return false;
        }

        #endregion // CheckAndAddFunctions

        #region GetFromSolrodorConfig

        /// <summary>
        /// Scans every ballast on every port of the first Devices entry and returns the first with
        /// the given id, or null when the tree has no devices yet.
        /// </summary>
        private BallastType GetBallastFromSolrodorConfig(string id)
        {
            if (_solrodorConfig.Devices != null && _solrodorConfig.Devices.First != null
                && _solrodorConfig.Devices.First.Port != null)
            {
                for (int i = 0; i < _solrodorConfig.Devices.First.Port.Count; i++)
                {
                    if (_solrodorConfig.Devices.First.Port[i].Ballast != null)
                    {
                        for (int j = 0; j < _solrodorConfig.Devices.First.Port[i].Ballast.Count; j++)
                        {
                            BallastType ballast = _solrodorConfig.Devices.First.Port[i].Ballast[j];
                            if (ballast.Attributes.Id.Value == id)
                            {
                                return ballast;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first scene element with the given id, for example "F1-scene", or null.
        /// </summary>
        private SceneType GetSceneElementFromSolrodorConfig(string id)
        {
            if (_solrodorConfig.Scene != null)
            {
                for (int i = 0; i < _solrodorConfig.Scene.Count; i++)
                {
                    if (_solrodorConfig.Scene[i].Attributes.Id.Value == id)
                    {
                        return _solrodorConfig.Scene[i];
                    }
                }
            }
            return null;
        }



        /// <summary>
        /// Scans the coupler devices on every port; this scan expects each port's CouplerDevice
        /// list to be non-null.
        /// </summary>
        private CouplerDeviceType GetCouplerDeviceFromSolrodorConfig(string id)
        {
            if (_solrodorConfig.Devices != null && _solrodorConfig.Devices.First != null
                && _solrodorConfig.Devices.First.Port != null)
            {
                for (int i = 0; i < _solrodorConfig.Devices.First.Port.Count; i++)
                {
                    for (int j = 0; j < _solrodorConfig.Devices.First.Port[i].CouplerDevice.Count; j++)
                    {
                        CouplerDeviceType coupler = _solrodorConfig.Devices.First.Port[i].CouplerDevice[j];
                        if (coupler.Attributes.Id.Value == id)
                        {
                            return coupler;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches couplers nested in every coupler device on every port, so coupler ids are
        /// looked up across the whole tree.
        /// </summary>
        private CouplerType GetCouplerFromSolrodorConfig(string id)
        {
            if (_solrodorConfig.Devices != null && _solrodorConfig.Devices.First != null
                && _solrodorConfig.Devices.First.Port != null)
            {
                for (int i = 0; i < _solrodorConfig.Devices.First.Port.Count; i++)
                {
                    for (int j = 0; j < _solrodorConfig.Devices.First.Port[i].CouplerDevice.Count; j++)
                    {
                        CouplerDeviceType coupler = _solrodorConfig.Devices.First.Port[i].CouplerDevice[j];
                        for (int k = 0; k < coupler.Coupler.Count; k++)
                        {
                            CouplerType couplerSub = coupler.Coupler[k];
                            if (couplerSub.Attributes.Id.Value == id)
                            {
                                return couplerSub;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the group element with the given id, which CheckAndAddGroup uses to share groups
        /// between functions.
        /// </summary>
        private GroupType GetGroupFromSolrodorConfig(string id)
        {
            if (_solrodorConfig.Group != null)
            {
                for (int i = 0; i < _solrodorConfig.Group.Count; i++)
                {
                    if (_solrodorConfig.Group[i].Attributes.Id.Value == id)
                    {
                        return _solrodorConfig.Group[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Tells whether the group already refers to the given device id.
        /// </summary>
        private static bool FindGroupDeviceIdRefInSolrodorConfig(GroupType groupType, string refId)
        {
            if (groupType.Device != null)
            {
                for (int i = 0; i < groupType.Device.Count; i++)
                {
                    if (groupType.Device[i].Attributes.IdRef.Value == refId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Tells whether the function element already refers to the given coupler id.
        /// </summary>
        private static bool FindFunctionCouplerIdRefInSolrodorConfig(FunctionType functionType, string refId)
        {
            if (functionType.Coupler != null)
            {
                for (int i = 0; i < functionType.Coupler.Count; i++)
                {
                    if (functionType.Coupler[i].Attributes.IdRef.Value == refId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion // GetFromSolrodorConfig

        #region SetValue

        /// <summary>
        /// Sets one named XML attribute of an element from the device data. A non-empty value on
        /// the linked virtual device wins; otherwise the physical device value is used. For an
        /// Integer attribute that value is written even when it is empty, for others only when it
        /// is not. A name the element does not have throws and stops the export.
        /// </summary>
        private static void SetValue(DaliDevice daliDevice, ElementBase xmlElement, string name)
        {
            foreach (XmlAttribBase attribute in xmlElement.GenericAttributes.ListOfAttributes)
            {
                if (attribute.Name == name)
                {
                    // Virtual device values come first, so settings edited in the project replace
                    // what was read from the device.
                    string str = GetVirtualDeviceAttribute(daliDevice, name);
                    if (str.Length > 0)
                    {
                        attribute.StringValue = str;
                        Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 2079, "Download", "SetValue - VirtualDevice Attribute found {0} = {1}", name, attribute.StringValue);
                        return;
                    }
                    // The second GetSolrodorConfigValue call reads the same value again, and each call
                    // that finds nothing logs "attribute not found".
                    if (attribute.XmlType == XmlType.xtInteger || GetSolrodorConfigValue(daliDevice, name).Length > 0)
                    {
                        attribute.StringValue = GetSolrodorConfigValue(daliDevice, name);
                        Log.Logger.SLogByLine(TraceLevel.Info, LogSourceFile, 2086, "Download", "SetValue - Device Attribute found {0} = {1}", name, attribute.StringValue);
                        return;
                    }
                    Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 2090, "DownloadDialog", "Attribute with invalid value found {0}", name);
                    return;
                }
            }
            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 2096, "DownloadDialog", "Attribute not found {0}", name);
            // A plain Exception is thrown here, so callers cannot tell it apart from other
            // failures by type.
            throw new Exception("Attribute not found " + name);
        }

        /// <summary>
        /// Like SetValue but reads only from the given attributed object, matched by SolrodorConfigName.
        /// A non-Integer attribute keeps its value when nothing is found. It throws when the
        /// element has no attribute of that name.
        /// </summary>
        static private void SetXmlValueFromAttribute(IAttributed virtualDevice, ElementBase xmlElement, string name)
        {
            foreach (XmlAttribBase attribute in xmlElement.GenericAttributes.ListOfAttributes)
            {
                if (attribute.Name == name)
                {
                    if (attribute.XmlType == XmlType.xtInteger ||
                        GetSolrodorConfigFromAttribute(virtualDevice, name).Length > 0)
                    {
                        attribute.StringValue = GetSolrodorConfigFromAttribute(virtualDevice, name);
                    }
                    return;
                }
            }
            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 2114, "DownloadDialog", "Attribute not found {0}", name);
            throw new Exception("Attribute not found " + name);
        }

        #endregion //SetValue

        #region AddBallastAttributes

        /// <summary>
        /// Adds the child element that matches the device class and then fills the ballast's own
        /// attributes. Ballast7 also gets its thresholds and status values. Only Ballast, LedIntern
        /// and Ballast7 reach this method from StartDeviceExport; any other class throws.
        /// </summary>
        private static void AddBallastAttributes(BallastType ballastType, DaliDevice daliDevice)
        {
            switch (daliDevice.DeviceClass)
            {
                case XmlLibraryMappingFunctions.DeviceClass.Ballast:
                    {
                        ballastType.AddNewDeviceType0();
                        break;
                    }
                case XmlLibraryMappingFunctions.DeviceClass.LedIntern:
                    {
                        ballastType.AddNewDeviceTypeGeneric();
                        break;
                    }
                case XmlLibraryMappingFunctions.DeviceClass.Ballast7:
                    {
                        DeviceType7Type deviceType7 = ballastType.AddNewDeviceType7();
                        SetValue(daliDevice, deviceType7, deviceType7.Attributes.UpSwitchOnThreshold.Name);
                        SetValue(daliDevice, deviceType7, deviceType7.Attributes.UpSwitchOffThreshold.Name);
                        SetValue(daliDevice, deviceType7, deviceType7.Attributes.DownSwitchOnThreshold.Name);
                        SetValue(daliDevice, deviceType7, deviceType7.Attributes.DownSwitchOffThreshold.Name);
                        SetValue(daliDevice, deviceType7, deviceType7.Attributes.ErrorHoldOffTime.Name);
                        SetValue(daliDevice, deviceType7, deviceType7.Attributes.Features.Name);
                        SetValue(daliDevice, deviceType7, deviceType7.Attributes.GearType.Name);
                        SetValue(daliDevice, deviceType7, deviceType7.Attributes.SwitchStatus.Name);
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException();
                    }
            }
            // The ballast id is the device's SolrodorId, the same key that GetBallastFromSolrodorConfig and
            // the group references use.
            ballastType.Attributes.Id.StringValue = daliDevice.SolrodorId;
            ballastType.Attributes.Address.StringValue = daliDevice.SolrodorAddress.ToString();
            // A disabled device is still exported, marked as not enabled.
            ballastType.Attributes.Enabled.Value = !daliDevice.Disabled;
            SetValue(daliDevice, ballastType, ballastType.Attributes.Name.Name);
            SetValue(daliDevice, ballastType, ballastType.Attributes.DaliVersion.Name);
            SetValue(daliDevice, ballastType, ballastType.Attributes.VersionMajor.Name);
            SetValue(daliDevice, ballastType, ballastType.Attributes.VersionMinor.Name);
            SetValue(daliDevice, ballastType, ballastType.Attributes.RandomAddress.Name);
            SetValue(daliDevice, ballastType, ballastType.Attributes.Current.Name);
            SetValue(daliDevice, ballastType, ballastType.Attributes.SerialNumber.Name);
            SetValue(daliDevice, ballastType, ballastType.Attributes.GTIN.Name);
            SetValue(daliDevice, ballastType, ballastType.Attributes.Found.Name);

            SetValue(daliDevice, ballastType, ballastType.Attributes.RelaisNumber.Name);


            SetValue(daliDevice, ballastType, ballastType.Attributes.LevelPhysMin.Name);
            // When a virtual device is linked, the level limits come only from its attributes, so
            // values set in the project replace the device's stored levels. LevelPhysMin above
            // always comes from the device.
            if (daliDevice.VirtualDevice != null)
            {
                SetXmlValueFromAttribute(daliDevice.VirtualDevice, ballastType, ballastType.Attributes.LevelMin.Name);
                SetXmlValueFromAttribute(daliDevice.VirtualDevice, ballastType, ballastType.Attributes.LevelMax.Name);
                SetXmlValueFromAttribute(daliDevice.VirtualDevice, ballastType, ballastType.Attributes.SystemFailureLevel.Name);
                SetXmlValueFromAttribute(daliDevice.VirtualDevice, ballastType, ballastType.Attributes.LevelPowerOn.Name);
            }
            else
            {
                SetValue(daliDevice, ballastType, ballastType.Attributes.LevelMin.Name);
                SetValue(daliDevice, ballastType, ballastType.Attributes.LevelMax.Name);
                SetValue(daliDevice, ballastType, ballastType.Attributes.SystemFailureLevel.Name);
                SetValue(daliDevice, ballastType, ballastType.Attributes.LevelPowerOn.Name);
            }
        }

        #endregion // AddBallastAttributes

        #region AddCouplerDeviceAttributes

        /// <summary>
        /// A coupler device gets only id, enabled flag, name, serial number and GTIN; its couplers
        /// are added separately.
        /// </summary>
        private static void AddCouplerDeviceAttributes(CouplerDeviceType couplerDeviceType, DaliDevice daliDevice)
        {
            couplerDeviceType.Attributes.Id.StringValue = daliDevice.SolrodorId;
            couplerDeviceType.Attributes.Enabled.Value = !daliDevice.Disabled;
            SetValue(daliDevice, couplerDeviceType, couplerDeviceType.Attributes.Name.Name);
            SetValue(daliDevice, couplerDeviceType, couplerDeviceType.Attributes.SerialNumber.Name);
            SetValue(daliDevice, couplerDeviceType, couplerDeviceType.Attributes.GTIN.Name);
        }

        #endregion // AddCouplerDeviceAttributes

        #region AddCouplerAttributes

        /// <summary>
        /// Fills one coupler with its address, channel and device index and the other values read
        /// from the device. Each SetValue call throws if the element lacks the named attribute.
        /// </summary>
        private static void AddCouplerAttributes(CouplerType couplerType, DaliDevice daliDevice)
        {
            couplerType.Attributes.Id.StringValue = daliDevice.SolrodorId;
            couplerType.Attributes.Address.StringValue = daliDevice.SolrodorAddress.ToString();
            couplerType.Attributes.Enabled.Value = !daliDevice.Disabled;
            SetValue(daliDevice, couplerType, couplerType.Attributes.Name.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.ChannelIndex.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.RandomAddress.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.DeviceIndex.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.DaliVersion.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.VersionMajor.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.VersionMinor.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.Current.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.Type.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.LockTime.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.Resolution.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.ConfigurationId.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.Found.Name);
            SetValue(daliDevice, couplerType, couplerType.Attributes.FeatureId.Name);
        }

        #endregion // AddCouplerAttributes

        #region GetValuesFrom

        /// <summary>
        /// Returns the first virtual device attribute whose SolrodorConfig name, parameter type name or
        /// template name equals the key, as text. Returns an empty string when no virtual device is
        /// linked or nothing matches.
        /// </summary>
        private static string GetVirtualDeviceAttribute(IDevice daliDevice, string keyName)
        {
            IVirtualDevice virtualDevice = daliDevice.VirtualDevice;
            if (virtualDevice != null)
            {
                AttributeList attributeList = virtualDevice.GetAttributes();
                foreach (IAttribute attribute in attributeList)
                {
                    // Three names are tried for each attribute, so a key matches however the
                    // parameter was named.
                    if (keyName == attribute.ParameterTemplate.ParameterType.SolrodorConfigName ||
                        (keyName == attribute.ParameterTemplate.ParameterType.Name) ||
                        (keyName == attribute.ParameterTemplate.Name))
                    {
                        return virtualDevice.GetAttributeValue(attribute).ToString() ?? "";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Reads a device value for an SolrodorConfig key, first from the device's SolrodorConfigValues
        /// dictionary and then from its attributes by SolrodorConfigName. Returns an empty string and
        /// logs an error when neither has the key.
        /// </summary>
        private static string GetSolrodorConfigValue(DaliDevice daliDevice, string SolrodorConfigValueKey)
        {
            string result;
            // The dictionary wins over attributes, so a value found there is used even if an
            // attribute carries another value for the same key.
            if (daliDevice.SolrodorConfigValues.TryGetValue(SolrodorConfigValueKey, out result))
            {
                return result;
            }

            AttributeList attributeList = daliDevice.GetAttributes();
            foreach (IAttribute attribute in attributeList)
            {
                string solrodorName = attribute.ParameterTemplate.ParameterType.SolrodorConfigName;
                if (SolrodorConfigValueKey == solrodorName)
                {
                    // ReSharper disable once RedundantNameQualifier
                    return daliDevice.GetAttributeValue(attribute).ToString() ?? "";
                }
            }
            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 2257, "Download", "SYROVIO Attribute not found: " + SolrodorConfigValueKey);
            return "";
        }

        /// <summary>
        /// Same attribute lookup as GetSolrodorConfigValue without the dictionary step, for any
        /// attributed object; logs and returns an empty string when no attribute matches.
        /// </summary>
        private static string GetSolrodorConfigFromAttribute(IAttributed virtualDevice, string solrodorConfigValueKey)
        {
            AttributeList attributeList = virtualDevice.GetAttributes();
            foreach (IAttribute attribute in attributeList)
            {
                string solrodorName = attribute.ParameterTemplate.ParameterType.SolrodorConfigName;
                if (solrodorConfigValueKey == solrodorName)
                {
                    // ReSharper disable once RedundantNameQualifier
                    return virtualDevice.GetAttributeValue(attribute).ToString() ?? "";
                }
            }
            Log.Logger.SLogByLine(TraceLevel.Error, LogSourceFile, 2275, "Download", "SYROVIO Attribute not found: " + solrodorConfigValueKey);
            return "";
        }

        #endregion // GetValuesFrom
        #endregion // Private
    }
}
