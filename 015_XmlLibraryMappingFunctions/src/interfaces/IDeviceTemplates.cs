/*
 * Assembly-internal container exposing all device templates as one array.
 */
namespace XmlLibraryMappingFunctions.interfaces
{
    internal interface IDeviceTemplates
    {
        IDeviceTemplate[] DeviceTemplates { get; }
    }
}
