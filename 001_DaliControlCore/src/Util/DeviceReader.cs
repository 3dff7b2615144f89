/*
 * Loads a hardware driver assembly by reflection and turns it into one shared connection to
 * controller devices. GetBindableTypes collects every parameterless public constructor, public
 * static property and public static parameterless method that yields an
 * ISyrovioConnectedControllerDevices, and sorts ISyrovioEntryPoint.Instance first. ConnectDLL
 * tries these bindings in that order until one returns a non-null entry point. The reader that
 * wins becomes the static Instance, which stays null until a ConnectDLL call succeeds.
 * GetPrimaryDevice opens the first listed controller on its first call, and SetPrimaryDevice later
 * replaces it, closing the old device and passing the new one to IdentificationService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Identify; // IdentificationService - SetControllerDevice
using RenteLor;
using Log;
using System.Diagnostics;

namespace DaliControl.Core.Util
{
    /// <summary>
    /// Owns the driver entry point and the opened controller, and Dispose releases both; its
    /// constructor is private and is called only from ConnectDLL.
    /// </summary>
    public class DeviceReader: IDisposable
    {
        /// <summary>
        /// Collects information when trying to bind the methods that are the entry point of the hardware dll
        /// </summary>
        public class DeviceBindingInformation
        {
            internal DeviceBindingInformation(Type Class, MemberInfo Member, string Filename)
            {
                _Class = Class;
                _Member = Member;
                _AssemblyFileName = Filename;
            }

            public readonly Type _Class;
            public readonly MemberInfo _Member;
            public readonly String _AssemblyFileName;

            public bool IsPrimaryBinding
            {
                get {
                    // Interfaces are matched by short name, not by namespace-qualified type.
                    // GetBindableTypes sorts bindings with this flag first, so the driver's
                    // Instance member is tried before any other candidate.
                    return (_Class.GetInterface(typeof(ISyrovioEntryPoint).Name) != null && _Member.Name == "Instance");
                }
            }

            /// <summary>
            /// The name of teh method / property
            /// </summary>
            public string DisplayName
            {
                get {
                    return string.Format("{0}", _Member.Name);
                }
            }

            public string MemberDescription
            {
                get {
                    return _Class.FullName;
                }
            }

            /// <summary>
            /// Runs the driver code behind the member: a static method call, a static property
            /// read, or a new object from the parameterless constructor. The result is cast with
            /// as, so a null result or an object of another type yields null, and so does any other
            /// member kind. Exceptions from the driver are not caught here or in ConnectDLL.
            /// </summary>
            public ISyrovioConnectedControllerDevices GetEntryPoint()
            {
                ISyrovioConnectedControllerDevices entryPoint = null;
                switch (_Member.MemberType) {
                    case MemberTypes.Method:
                        entryPoint = _Class.InvokeMember(_Member.Name, BindingFlags.InvokeMethod, null, null, null) as ISyrovioConnectedControllerDevices;
                        break;
                    case MemberTypes.Property:
                        entryPoint = _Class.GetProperty(_Member.Name).GetValue(null, null) as ISyrovioConnectedControllerDevices;
                        break;
                    case MemberTypes.Constructor:
                        entryPoint = _Class.GetConstructor(Type.EmptyTypes).Invoke(null) as ISyrovioConnectedControllerDevices;
                        break;
                }
                return entryPoint;
            }
        }

        /// <summary>
        /// Contains the eentry point of the Hardware Dll
        /// </summary>
        private ISyrovioConnectedControllerDevices _EntryPoint = null;

        /// <summary>
        /// Contains the binding information
        /// </summary>
        private readonly DeviceBindingInformation _binding;

        /// <summary>
        /// The currently selected controller device.
        /// Can be replaced by SetPrimaryDevice();
        /// </summary>
        private ISyrovioControllerDevice _primaryDevice = null;

        public DeviceBindingInformation Binding { get { return _binding; } }
        private static DeviceReader _instance = null;
        public static DeviceReader Instance { get { return _instance; } }
        /// <summary>
        /// Lets GetPrimaryDevice auto-select a controller at most once per reader. It is cleared
        /// before the first attempt, whether or not that attempt finds a device.
        /// </summary>
        private bool _defaultFirstController = true;


        /// <summary>
        /// Creating a reader runs the driver entry code immediately. The log directory is handed to
        /// the driver only here, so changing Info.EnableHardwareDllLogging later has no effect
        /// until the next ConnectDLL. A null entry point returns early, and ConnectDLL then
        /// discards this reader.
        /// </summary>
        private DeviceReader(DeviceBindingInformation binding)
        {
            _binding = binding;
            _EntryPoint = binding.GetEntryPoint();
            _defaultFirstController = true;
            if (_EntryPoint == null)
                return;
            if (Info.EnableHardwareDllLogging)
                _EntryPoint.LogFileDirectory = Info.LogFileDir;
            else
                _EntryPoint.LogFileDirectory = null;
        }

        /// <summary>
        /// Returns false when the file does not load as an assembly or when no candidate yields an
        /// entry point. Only the first candidate that succeeds is kept, and the candidates after it
        /// are never invoked.
        /// </summary>
        public static bool ConnectDLL(string _Filename)
        {
            List<DeviceBindingInformation> possibleBind = GetBindableTypes(_Filename);

            foreach (DeviceBindingInformation binding in possibleBind) {
                // check whenever we have an entry point
                if (ConnectDLL(binding))
                    return true;
            }

            return false;
        }

        public static bool ConnectDLL(DeviceReader.DeviceBindingInformation binding)
        {
            // keep old value abe to restore
            DeviceReader prevDeviceReader = _instance;

            // The new reader is installed before it is checked and is rolled back if its entry
            // point is null, so a failed attempt leaves the previous connection working. The
            // previous entry point is disposed only after the new one is known to exist.
            _instance = new DeviceReader(binding);

            if (_instance._EntryPoint == null)
            {
                // restore
                _instance = prevDeviceReader;
                return false;
            }

            // release previous if existing
            if (prevDeviceReader != null)
                prevDeviceReader.Dispose();

            return true;
        }

        /// <summary>
        /// Returns the device currently connected, and selects a device, if its the first time the function is called and no device is assigned
        /// Usually the command manager takes care, that no device is connected when little else happens
        /// </summary>
        /// <returns></returns>
        public ISyrovioControllerDevice GetPrimaryDevice()
        {
            // Auto-selection runs only when nothing is selected, a driver is bound and selection
            // has not been tried before. If the first device list is empty or opening fails, later
            // calls keep returning null until SetPrimaryDevice is called explicitly.
            if (_primaryDevice == null && _EntryPoint != null && _defaultFirstController)
            {
                // select device for the first time
                _defaultFirstController = false;

                ISyrovioControllerDevice[] devices = GetDevices();
                if (devices != null && devices.Length > 0)
                    SetPrimaryDevice(devices[0]);
            }

            return _primaryDevice;
        }

        /// <summary>
        /// Closes the current device first, so after a failure no device is selected. Passing null
        /// only deselects and returns true. A device that fails to open is disposed, the error is
        /// shown as a help message and logged, and false is returned.
        /// </summary>
        public bool SetPrimaryDevice(ISyrovioControllerDevice device)
        {
            bool success = true;
            try
            {
                // remove old
                if (_primaryDevice != null)
                {
                    _primaryDevice.Dispose();
                    _primaryDevice = null;
                }

                if (device != null)
                {
                    device.Open();
                    _primaryDevice = device;
                    Log.Logger.SLogByLine(TraceLevel.Info, @"DaliControl.Core\Util\DeviceReader.cs", 114, this.GetType().AssemblyQualifiedName, "selected controller is " + _primaryDevice.Name + " " + _primaryDevice.Id);

                    // The identification service learns of the device only after Open has
                    // succeeded.
                    IdentificationService.SetControllerDevice(_primaryDevice);
                }
            }
            catch (AlnoRa exception)
            {
                if (device != null)
                    device.Dispose();
                _primaryDevice = null;
                success = false;
                // AlnoRa carry their own user text and help id. Any other exception
                // falls through to the generic handler below, which uses a fixed help id.
                CommandManager.Instance.Environment.HelpMessage(exception.UserMessage, helpID: exception.HelpId);
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\DeviceReader.cs", 129, "DeviceReader", exception, exception.Message);
            }
            catch (Exception ex)
            {
                if (device != null)
                    device.Dispose();
                _primaryDevice = null;
                success = false;
                CommandManager.Instance.Environment.HelpMessage(ex.Message, helpID: @"DeviceOpenFailedHelpID");
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\DeviceReader.cs", 140, "DeviceReader", ex, ex.Message);
            }
            return success;
        }

        /// <summary>
        /// Returns a list of all controllers connected to the dll (that manages these connections)
        /// </summary>
        /// <returns></returns>
        public ISyrovioControllerDevice[] GetDevices()
        {
            // Never returns null. Driver errors are shown to the user and logged, and both a
            // failure and a null list from the driver become an empty array, which
            // GetPrimaryDevice treats as no controller connected.
            ISyrovioControllerDevice[] devices = null;
            try
            {
                if (_EntryPoint != null)
                    _EntryPoint.GetConnectedControllerDevices(out devices);
            }
            catch (AlnoRa exception)
            {
                CommandManager.Instance.Environment.HelpMessage(exception.UserMessage, helpID: exception.HelpId);
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\DeviceReader.cs", 160, "", exception, exception.Message);
            }
            catch (Exception ex)
            {
                CommandManager.Instance.Environment.HelpMessage(ex.Message, helpID: @"GetConnectedControlerFailedHelpID");
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\DeviceReader.cs", 166, "DeviceReader", ex, ex.Message);
            }

            // I don't expect an empty field.
            if (devices == null)
                return new ISyrovioControllerDevice[0];
            return devices;
        }

        public ISyrovioConfiguration GetPrimaryDevice_ISyrovioConfiguration()
        {
            // Goes through GetPrimaryDevice, so the first call on a fresh reader may open a
            // controller as a side effect. Null means no device is selected; the firmware accessor
            // below follows the same rule.
            ISyrovioControllerDevice controllerDevice = GetPrimaryDevice();
            if (controllerDevice == null)
            {
                return null;
            }
            return controllerDevice.Configuration;
        }



        public ISyrovioFirmwareUpdate GetPrimaryDevice_ISyrovioFirmwareUpdate()
        {
            ISyrovioControllerDevice controllerDevice = this.GetPrimaryDevice();
            if (controllerDevice == null)
            {
                return null;
            }
            return controllerDevice.FirmwareUpdate;
        }


        /// <summary>
        /// Reflects binding information on the file specified by _filename, and returns and looks for a method
        /// that that it can bind the entry point to. ("class,"method")
        /// </summary>
        /// <param name="_Filename"></param>
        /// <returns></returns>
        public static List<DeviceBindingInformation> GetBindableTypes(string _Filename)
        {
            // Never throws. Assembly.LoadFile needs a fully qualified path, and any load failure
            // is logged and gives an empty list.
            List<DeviceBindingInformation> bindingInformation = new List<DeviceBindingInformation>();
            // binding information
            Assembly assembly;

            try
            {
                Log.Logger.SLogByLine(TraceLevel.Info, @"DaliControl.Core\Util\DeviceReader.cs", 193, typeof(DeviceReader).AssemblyQualifiedName, string.Format("load assembly {0}", _Filename));

                // load the assembly
                assembly = Assembly.LoadFile(_Filename);
                Log.Logger.SLogByLine(TraceLevel.Info, @"DaliControl.Core\Util\DeviceReader.cs", 197, typeof(DeviceReader).AssemblyQualifiedName, string.Format("assembly loaded {0}", _Filename));
            }
            catch (Exception ex)
            {
                // something, but no possible binding where found
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\DeviceReader.cs", 203, typeof(DeviceReader).AssemblyQualifiedName, ex, string.Format("error while loading assembly {0}", ex.Message));

                // we do not have a valid assembly file here
                return bindingInformation;
            }

            // If GetTypes or any reflection call in the loop throws, the catch below ends the
            // method with the bindings gathered so far, unsorted.
            try
            {
                // collect all suitable entry points
                foreach (Type type in assembly.GetTypes())
                {
                    // is ISyrovioConnectedControllerDevices
                    if (type.GetInterface(typeof(ISyrovioConnectedControllerDevices).Name) != null)
                    {
                        // A class implementing the interface becomes a constructor binding only if
                        // it has a public parameterless constructor.
                        if (type.GetConstructor(System.Type.EmptyTypes) != null)
                        {
                            // class with default constructor
                            bindingInformation.Add(new DeviceBindingInformation(type, type.GetConstructor(System.Type.EmptyTypes), _Filename));
                        }
                    }

                    // static properties and parameterless static methods returning ISyrovioConnectedControllerDevices
                    foreach (MemberInfo memberInfo in GetBindablePropertys(type).Concat(GetBindableMethods(type))) {
                        // Static members are collected from every type in the assembly, whether or
                        // not that type implements the interface itself.
                        bindingInformation.Add(new DeviceBindingInformation(type, memberInfo, _Filename));
                    }

                }
                // sort: ISyrovioEntryPoint.Instance first
                return bindingInformation.OrderByDescending(m => m.IsPrimaryBinding).ToList();
            }
            catch (Exception ex)
            {
                // something, but no possible binding where found
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\DeviceReader.cs", 230, typeof(DeviceReader).AssemblyQualifiedName, ex, string.Format("error while loading assembly {0}", ex.Message));
            }
            // current assembly is not a possible binding target
            return bindingInformation;
        }

        private static IEnumerable<MemberInfo> GetBindablePropertys(Type epType)
        {
            // GetInterface looks at the interfaces the declared property type implements or
            // inherits. A property declared as exactly ISyrovioConnectedControllerDevices has no
            // such interface, so it is not picked up, while a concrete class or a derived
            // interface is.
            return epType.GetProperties(BindingFlags.Static | BindingFlags.Public).Where(m => m.PropertyType.GetInterface(typeof(ISyrovioConnectedControllerDevices).Name) != null).Cast<MemberInfo>();
        }

        private static IEnumerable<MemberInfo> GetBindableMethods(Type epType)
        {
            // Special-name methods such as property getters are skipped, so a static property is
            // not bound a second time through its get_ method. Only parameterless methods qualify,
            // because GetEntryPoint invokes them without arguments.
            return epType.GetMethods(BindingFlags.Static | BindingFlags.Public).Where(m => (!m.IsSpecialName) && (m.ReturnType.GetInterface(typeof(ISyrovioConnectedControllerDevices).Name) != null) && (m.GetParameters().Count() == 0)).Cast<MemberInfo>();
        }


        #region IDisposable Members

        /// <summary>
        /// Releases the controller before the entry point that produced it, and nulls both so a
        /// repeated call does nothing. The static Instance is not cleared.
        /// </summary>
        public void Dispose()
        {
            // release device
            if (_primaryDevice != null)
            {
                _primaryDevice.Dispose();
                _primaryDevice = null;
            }

            if (_EntryPoint != null)
            {
                _EntryPoint.Dispose();
                _EntryPoint = null;
            }
        }

        #endregion
    }
}
