/*
 * Typed list of ParameterGroup child elements. The constructor registers one element description
 * that maps the given element name to ParameterGroupType with no upper bound. The base list
 * creates objects by that name, and the accessors and factory methods cast its results back to
 * ParameterGroupType.
 */
namespace XmlLibraryMappingFunctions
{
    using System;
    using XmlLib;

    #region Class ParameterGroupTypeList

    /// <summary>
    /// Definition Class for ParameterGroupTypeList.
    /// </summary> 
    public class ParameterGroupTypeList : CustomListBase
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
        public ParameterGroupTypeList(string sPrefix, string sElementName, string sNamespaceURI,
            string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // Uses the bounds 0 and int.MaxValue for the element. The caller's minOccurs and
            // maxOccurs are passed only to the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterGroupType, sPrefix, sElementName, sNamespaceURI,
                typeof(ParameterGroupType), sDefaultValue, elementUsage, 0, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Gets First List Element. If the list is empty returns null.
        /// </summary> 
        /// <value>First element of this list.</value>
        public ParameterGroupType First
        {
            // Reads the base list's first slot directly and casts it.
            get { return ((ParameterGroupType)_list[0]); }
        }

        /// <summary>
        ///  Gets ith List Element. If the list is empty returns null.
        /// </summary> 
        /// <value>ith element of this list.</value>
        public ParameterGroupType this[int i]
        {
            // Direct cast of the base list entry at position i.
            get { return ((ParameterGroupType)_list[i]); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new element ParameterGroup at the end of this list.
        /// </summary>
        /// <returns>New element of type ParameterGroupType.</returns>
        public ParameterGroupType AddNewParameterGroup()
        {
            // Creates and appends an object under the registered name. The cast matches the
            // typeof(ParameterGroupType) registration.
            return (ParameterGroupType)AddNewObject(_listElementInfo.ElementName);
        }

        /// <summary>
        /// Creates a new element ParameterGroup (not belonging to this list).
        /// </summary>
        /// <returns>New element of type ParameterGroupType.</returns>
        public ParameterGroupType NewParameterGroup()
        {
            // Same registered name as AddNewParameterGroup, but goes through NewObject.
            return (ParameterGroupType)NewObject(_listElementInfo.ElementName);
        }
        #endregion
    }
    #endregion

}
