/*
 * Read-only parameter item for an editor. It binds a required template parameter to an editor
 * kind, a reference frame and a read/write direction, each given as a free string. Key/value
 * properties tune the editor further. Callers must compare these strings themselves, since no enum
 * constrains them.
 */
namespace XmlLibraryMappingFunctions.interfaces
{
    using XmlLib;

    public interface IParameterItem : IIdRo
    {
        /// <summary>
        /// Diese Function muss referenziert sein!
        /// Liefert die FunctionParameter-Id, welche in den KG-Funktionsparametern vorhanden ist.
        /// </summary>
        ITemplateParameter FunctionParameter { get; }

        /// <summary>
        /// ComboBox-Webbrowser usw.
        /// </summary>
        string Editor { get; }

        /// <summary>
        /// None, VirtualDevice, DaliLine
        /// </summary>
        string RelativeTo { get; }
        
        /// <summary>
        /// Read Write
        /// </summary>
        string Direction { get; }
        /// <summary>
        /// Liefert die zusätzlichen Properties für Parameter Editoren, welche eine Flexibilität für den darzustellenden Editor liefern
        /// </summary>
        IParameterItemProperty[] Property { get; }

    }
}
