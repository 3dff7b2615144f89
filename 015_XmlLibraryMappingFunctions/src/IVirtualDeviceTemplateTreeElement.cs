/*
 * The view of a virtual device template as a node of the device tree, like
 * IVirtualDeviceGroupTreeElement for a group.
 */
namespace XmlLibraryMappingFunctions
{
    public interface IVirtualDeviceTemplateTreeElement
    {
        string Name { get; }

        string SymbolId { get; }

        string SortText { get; }
    }
}
