/*
 * Read-only virtual device group: a name, a symbol, a sort key, a device limit and a visibility
 * flag.
 */
namespace XmlLibraryMappingFunctions
{
    using XmlLib;

    public interface IVirtualDeviceGroup : IIdRo, IToolTipInfo
    {
        string Name { get; }

        string SymbolId { get; }

        string SortText { get; }

        int MaxDevices { get; }

        bool Visible { get; }
    }
}
