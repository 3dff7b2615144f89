/*
 * Holds the ParameterDefines child elements of a parent as a typed list. The constructor registers
 * one element description that ties the given element name and namespace to ParameterDefinesType.
 * The base list then creates objects by that name, and the accessors and factory methods cast what
 * the base returns back to ParameterDefinesType.
 */
namespace XmlLibraryMappingFunctions
{
    using System;
    using XmlLib;

    #region Class ParameterDefinesTypeList

    /// <summary>
    /// Definition Class for ParameterDefinesTypeList.
    /// </summary> 
    public class ParameterDefinesTypeList : CustomListBase
    {
        #region Member variables

        /// <summary>
        /// Element description registered with the base list. Its ElementName is the key that both
        /// factory methods pass when creating objects.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sPrefix">Namespace Prefix.</param>
        /// <param name="sElementName">Name of the corresponding XML list element.</param>
        /// <param name="sNamespaceURI">Namespace to use.</param>
        /// <param name="sDefaultValue">Default Value.</param>
        /// <param name="elementUsage">Type of element usage: optional, recomended, required.</param>
        /// <param name="parent">Parent Element.</param>
        /// <param name="minOccurs">Minimum occurences.</param> 
        /// <param name="maxOccurs">Maximum occurences.</param>
        public ParameterDefinesTypeList(string sPrefix, string sElementName, string sNamespaceURI,
            string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The minOccurs and maxOccurs arguments go to the base list. This description always
            // uses 0 and int.MaxValue, whatever the caller passed.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterDefinesType, sPrefix, sElementName, sNamespaceURI,
                typeof(ParameterDefinesType), sDefaultValue, elementUsage, 0, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Gets First List Element. If the list is empty returns null.
        /// </summary> 
        /// <value>First element of this list.</value>
        public ParameterDefinesType First
        {
            // Reads the base list's first slot directly and casts it to ParameterDefinesType.
            get { return ((ParameterDefinesType)_list[0]); }
        }

        /// <summary>
        ///  Gets ith List Element. If the list is empty returns null.
        /// </summary> 
        /// <value>ith element of this list.</value>
        public ParameterDefinesType this[int i]
        {
            // Direct cast of the base list entry at position i.
            get { return ((ParameterDefinesType)_list[i]); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new element ParameterDefines at the end of this list.
        /// </summary>
        /// <returns>New element of type ParameterDefinesType.</returns>
        public ParameterDefinesType AddNewParameterDefines()
        {
            // Asks the base to create and append an object under the registered name. The cast
            // matches because that name was registered together with typeof(ParameterDefinesType).
            return (ParameterDefinesType)AddNewObject(_listElementInfo.ElementName);
        }

        /// <summary>
        /// Creates a new element ParameterDefines (not belonging to this list).
        /// </summary>
        /// <returns>New element of type ParameterDefinesType.</returns>
        public ParameterDefinesType NewParameterDefines()
        {
            // Uses the same registered name as AddNewParameterDefines, so both methods produce the
            // same element type, but this one goes through NewObject.
            return (ParameterDefinesType)NewObject(_listElementInfo.ElementName);
        }
        #endregion
    }
    #endregion

}
