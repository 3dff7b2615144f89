/*
 * Holds the state and lookup helpers shared by the function converters. A subclass sets
 * FunctionToConvert, fills ActuatorGroups and the sensor arrays from the function's stubs, then
 * builds ActionType objects and packs the non-null ones into one of the ActionTypes arrays. The
 * static lookups search an SolrodorConfig's scene and group lists by id, and the id helpers walk groups
 * or sensors to find the first DaliDevice and return its SolrodorId. The instance helpers read
 * FunctionToConvert, so it must be assigned before any of them is called. A lookup that finds
 * nothing returns null, zero or an empty string instead of throwing.
 */
using System.Linq;
using DaliControl.Core.Devices;
using DaliControl.Core.Groups;
using DaliControl.Core.VirtualDevices;
using XMLSolrodorConfig;
using XmlLib;
using XmlLibraryMappingFunctions;
using Log;
using DaliControl.Core.Functions;

namespace DaliControl.Core.SyrovioDownload
{
    public class ConvertFunctionBase
    {
        /// <summary>
        /// The function being converted. A subclass's Convert sets it first and every instance
        /// helper reads it, so each call to Convert replaces the one before.
        /// </summary>
        protected IFunction FunctionToConvert;

        /// <summary>
        /// Groups taken from the actuator stub. The ballast-id helpers search these groups for the
        /// device the long-press actions refer to.
        /// </summary>
        public IGroupCommon[] ActuatorGroups { get; protected set; }

        /// <summary>
        /// Sensor devices of each sensor stub. A value is null when its stub is missing or has no
        /// devices, and a converter then skips the matching action set.
        /// </summary>
        public IVirtualDevice[] VirtualDevicesStubOn { get; protected set; }
        public IVirtualDevice[] VirtualDevicesStubOff { get; protected set; }
        public IVirtualDevice[] VirtualDevicesStubOnOff { get; protected set; }
        public IVirtualDevice[] VirtualDevicesStubOnTimed { get; protected set; }
        public IVirtualDevice[] VirtualDevicesStubBright { get; protected set; }
        public IVirtualDevice[] VirtualDevicesStubMove { get; protected set; }
        public IVirtualDevice[] VirtualDevicesStub { get; protected set; }

        /// <summary>
        /// Results of conversion. Each array holds the short-press, long-press, double-press and
        /// movement actions built for one stub, in that order, with unused slots left out.
        /// </summary>
        public ActionType[] ActionTypes { get; protected set; }
        public ActionType[] ActionTypesOn { get; protected set; }
        public ActionType[] ActionTypesOff { get; protected set; }
        public ActionType[] ActionTypesOnOff { get; protected set; }
        public ActionType[] ActionTypesMove { get; protected set; }
        public ActionType[] ActionTypesOnTimed { get; protected set; }

        /// <summary>
        /// Searches the config's scene list in order for the entry whose Id attribute equals refId.
        /// Returns the first match, or null when nothing matches or the config has no scene list.
        /// </summary>
        public static SceneType GetSceneFromRefId(SolrodorConfig solrodorConfig, string refId)
        {
            if (solrodorConfig.Scene != null)
            {
                for (int ix = 0; ix < solrodorConfig.Scene.Count; ix++)
                {
                    if (solrodorConfig.Scene[ix].Attributes.Id.Value == refId)
                    {
                        return solrodorConfig.Scene[ix];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the device count of the first group whose Id equals refId. Returns 0 when
        /// nothing matches or there is no group list, so a result of 0 can't tell a missing group
        /// from an empty one.
        /// </summary>
        public static int GetGroupActuatorCountFromRefId(SolrodorConfig solrodorConfig, string refId)
        {
            if (solrodorConfig.Group != null)
            {
                for (int ix = 0; ix < solrodorConfig.Group.Count; ix++)
                {
                    if (solrodorConfig.Group[ix].Attributes.Id.Value == refId)
                    {
                        return solrodorConfig.Group[ix].Device.Count;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Adds up the child counts of all groups; for example, groups with 3 and 2 children give
        /// 5. groups must not be null, because Length is read without a check.
        /// </summary>
        public static int GetAllGroupActuatorCount(IGroupCommon[] groups)
        {
            int ret = 0;
            for (int ix = 0; ix < groups.Length; ix++)
            {
                ret += groups[ix].Children.Count;
            }
            return ret;
        }

        /// <summary>
        /// Copies into a new array the groups of the first stub whose template id matches and that
        /// has at least one group. A matching stub with no groups is passed over and the search
        /// goes on. If no stub qualifies, an error is logged and null is returned, and the
        /// converters then drop the function.
        /// </summary>
        protected IGroupCommon[] GetActuatorGroupsFromFunctionStub(string stubId)
        {
            foreach (IFunctionStub functionStub in FunctionToConvert.Stubs)
            {
                if (functionStub.StubTemplate.Id == stubId && functionStub.Groups.Count > 0)
                {
                    IGroupCommon[] groups = new IGroupCommon[functionStub.Groups.Count];
                    for (int ix = 0; ix < functionStub.Groups.Count; ix++)
                    {
                        groups[ix] = functionStub.Groups[ix];
                    }
                    return groups;
                }
            }
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "GetActuatorGroupsFromFunctionStub: Unknown StubId or no actuators found in function: " + FunctionToConvert.Name + "!!!");
            return null;
        }

        /// <summary>
        /// Same search as for actuator groups, but over a stub's virtual devices. Returns null and
        /// logs an error when no stub with that id has any devices, and the dimming converter uses
        /// that null to skip the matching action set.
        /// </summary>
        protected IVirtualDevice[] GetSensorDevicesFromFunctionStub(string stubId)
        {
            foreach (IFunctionStub functionStub in FunctionToConvert.Stubs)
            {
                if (functionStub.StubTemplate.Id == stubId && functionStub.VirtualDevices.Count > 0)
                {
                    IVirtualDevice[] sensors = new IVirtualDevice[functionStub.VirtualDevices.Count];
                    for (int ix = 0; ix < functionStub.VirtualDevices.Count; ix++)
                    {
                        sensors[ix] = functionStub.VirtualDevices[ix];
                    }
                    return sensors;
                }
            }
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "GetSensorDevicesFromFunctionStub: Unknown StubId or no sensors found: " + stubId + "!!!");
            return null;
        }

        /// <summary>
        /// Returns, as a string, the value of the first function attribute whose parameter type id
        /// matches. Null entries in the list are skipped, and null is returned when nothing
        /// matches.
        /// </summary>
        protected string GetSingleAttributeValueFromListByParameterTypeId(string parameterTypeId)
        {
            Attributes.AttributeList attributes = FunctionToConvert.GetAttributes();

            for (int ix = 0; ix < attributes.Count; ix ++)
            {
                Attributes.IAttribute att = attributes.ElementAt(ix);
                if (att != null && att.ParameterTemplate.ParameterType.Id == parameterTypeId)
                {
                    return FunctionToConvert.GetAttributeValue(att).ToString();
                }
            }

            return null;
        }

        /// <summary>
        /// Packs the given actions into an array sized to fit, skipping nulls and keeping the order
        /// short, long, double, movement. A first pass counts the non-null actions so the array has
        /// no null holes. For example, short and movement set with the other two null gives the
        /// two-element array [short, movement].
        /// </summary>
        protected ActionType[] AddActionTypesIfUsed(ActionType atShortPress, ActionType atLongPress, ActionType atDoublePress, ActionType atMovement)
        {
            int count = 0;
            if (atShortPress != null) count++;
            if (atLongPress != null) count++;
            if (atDoublePress != null) count++;
            if (atMovement != null) count++;

            ActionType[] ret = new ActionType[count];

            count = 0;
            if (atShortPress != null)
            {
                ret[count++] = atShortPress;
            }
            if (atLongPress != null)
            {
                ret[count++] = atLongPress;
            }
            if (atDoublePress != null)
            {
                ret[count++] = atDoublePress;
            }
            if (atMovement != null)
            {
                // Movement is the last slot, so the index is not advanced.
                ret[count] = atMovement;
            }

            return ret;
        }

        /// <summary>
        /// Walks the groups in order and returns the SolrodorId of the first child that has a device
        /// attached, skipping children without one. The device is cast straight to DaliDevice, so
        /// it is expected to be one. An empty string means the list is null or no device was found.
        /// </summary>
        protected static string GetSyrovioIdFromFirstBallast(IGroupCommon[] groupList)
        {
            if (groupList == null)
            {
                return "";
            }

            for (int ix = 0; ix < groupList.Length; ix++)
            {
                if (groupList[ix].Children.Count > 0)
                {
                    for (int ix2 = 0; ix2 < groupList[ix].Children.Count; ix2++)
                    {
                        if (groupList[ix].Children[ix2].Device != null)
                        {
                            return ((DaliDevice)groupList[ix].Children[ix2].Device).SolrodorId;
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Works like the first-ballast lookup but also needs the child's Id to equal deviceRefId.
        /// If that id appears in several groups, the first match found wins.
        /// </summary>
        protected static string GetSyrovioIdFromBallastWithRefId(string deviceRefId, IGroupCommon[] groupList)
        {
            if (groupList == null)
            {
                return "";
            }

            for (int ix = 0; ix < groupList.Length; ix++)
            {
                if (groupList[ix].Children.Count > 0)
                {
                    for (int ix2 = 0; ix2 < groupList[ix].Children.Count; ix2++)
                    {
                        if (groupList[ix].Children[ix2].Device != null &&
                            groupList[ix].Children[ix2].Id == deviceRefId)
                        {
                            return ((DaliDevice)groupList[ix].Children[ix2].Device).SolrodorId;
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the first virtual device whose template class is PIR, or null if there is none.
        /// The converters add a movement action only when this result is non-null.
        /// </summary>
        protected static IVirtualDevice GetFirstPirSensor(IVirtualDevice[] virtualDevices)
        {
            for (int ix = 0; ix < virtualDevices.Length; ix++)
            {
                if (virtualDevices[ix].VirtualDeviceTemplate.DeviceClass == DeviceClass.PIR)
                {
                    return virtualDevices[ix];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the SolrodorId of the first sensor that has a device attached, skipping null entries
        /// and sensors without a device. An empty string means the array is null or no such sensor
        /// exists.
        /// </summary>
        protected string GetSyrovioIdFromFirstSensor(IVirtualDevice[] virtualDevices)
        {
            if (virtualDevices != null)
            {
                foreach (var virtualDevice in virtualDevices)
                {
                    if (virtualDevice != null && virtualDevice.Device != null)
                    {
                        DaliDevice device = (DaliDevice)virtualDevice.Device;
                        if (device != null)
                        {
                            return device.SolrodorId;
                        }
                    }
                }
            }
            return "";
        }
    }
}
