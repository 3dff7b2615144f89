/*
 * Container exposing every virtual device group as one read-only array.
 */
namespace XmlLibraryMappingFunctions
{
    public interface IVirtualDeviceGroups
    {
        IVirtualDeviceGroup[] VirtualDeviceGroups { get; }
    }
}
