/*
 * Container exposing every virtual device template as one read-only array.
 */
namespace XmlLibraryMappingFunctions
{
    public interface IVirtualDeviceTemplates
    {
        IVirtualDeviceTemplate[] DeviceTemplates { get; }
    }
}
