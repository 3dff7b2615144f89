/*
 * Typed list of ParameterItem child elements. The constructor registers one element description
 * that maps the given element name to ParameterItem1Type with no upper bound. The base list
 * creates objects by that name, and the accessors and factory methods cast its results to
 * ParameterItem1Type.
 */
namespace XmlLibraryMappingFunctions
{
    using System;
    using XmlLib;

    #region Class ParameterItem1TypeList

    /// <summary>
    /// Definition Class for ParameterItem1TypeList.
    /// </summary> 
    public class ParameterItem1TypeList : CustomListBase
    {
        #region Member variables

        /// <summary>
        /// Element description registered with the base list. Its ElementName is the key for both
        /// factory methods.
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
        public ParameterItem1TypeList(string sPrefix, string sElementName, string sNamespaceURI,
            string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The bounds 0 and int.MaxValue are fixed here. The caller's minOccurs and maxOccurs
            // reach only the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterItem1Type, sPrefix, sElementName, sNamespaceURI,
                typeof(ParameterItem1Type), sDefaultValue, elementUsage, 0, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Gets First List Element. If the list is empty returns null.
        /// </summary> 
        /// <value>First element of this list.</value>
        public ParameterItem1Type First
        {
            // Reads the base list's first slot directly and casts it.
            get { return ((ParameterItem1Type)_list[0]); }
        }

        /// <summary>
        ///  Gets ith List Element. If the list is empty returns null.
        /// </summary> 
        /// <value>ith element of this list.</value>
        public ParameterItem1Type this[int i]
        {
            // Direct cast of the base list entry at position i.
            get { return ((ParameterItem1Type)_list[i]); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new element ParameterItem at the end of this list.
        /// </summary>
        /// <returns>New element of type ParameterItem1Type.</returns>
        public ParameterItem1Type AddNewParameterItem()
        {
            // Creates and appends an object under the registered name. The cast matches the
            // typeof(ParameterItem1Type) registration.
            return (ParameterItem1Type)AddNewObject(_listElementInfo.ElementName);
        }

        /// <summary>
        /// Creates a new element ParameterItem (not belonging to this list).
        /// </summary>
        /// <returns>New element of type ParameterItem1Type.</returns>
        public ParameterItem1Type NewParameterItem()
        {
            // Same registered name as AddNewParameterItem, but goes through NewObject.
            return (ParameterItem1Type)NewObject(_listElementInfo.ElementName);
        }
        #endregion
    }
    #endregion

}
