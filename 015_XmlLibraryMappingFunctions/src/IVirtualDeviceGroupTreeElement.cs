/*
 * Read-only tree entry with a name, a symbol path and sort text; IVirtualDeviceGroup declares the
 * same three members without inheriting this interface.
 */
namespace XmlLibraryMappingFunctions
{
    public interface IVirtualDeviceGroupTreeElement
    {
        string Name { get; }

        /// <summary>
        /// Liefert den Pfad für das Symbol des Gerätes innerhalb der Busdiagnose
        /// </summary>
        string SymbolId { get; }

        /// <summary>
        /// Enthält die Geräteklassen, nach denen die Tree-View sortiert ist bzw. für deren entsprechende Einträge gefiltert werden soll.
        /// </summary>
        string SortText { get; }
    }
}
