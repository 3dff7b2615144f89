/*
 * Typed list of ParameterGroupCondition child elements. The constructor registers one element
 * description that maps the given element name to ParameterGroupConditionType and allows at most
 * one occurrence. The base list creates objects by that name, and the accessors and factory
 * methods cast its results to ParameterGroupConditionType. ParameterGroupType reads the first
 * entry as its condition.
 */
namespace XmlLibraryMappingFunctions
{
    using System;
    using XmlLib;

    #region Class ParameterGroupConditionTypeList

    /// <summary>
    /// Definition Class for ParameterGroupConditionTypeList.
    /// </summary> 
    public class ParameterGroupConditionTypeList : CustomListBase
    {
        #region Member variables

        /// <summary>
        /// Element description registered with the base list. Its ElementName is the key used by
        /// both factory methods.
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
        public ParameterGroupConditionTypeList(string sPrefix, string sElementName, string sNamespaceURI,
            string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The occurrence bounds 0 and 1 are fixed here. The caller's minOccurs and maxOccurs
            // go only to the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterGroupConditionType, sPrefix, sElementName, sNamespaceURI,
                typeof(ParameterGroupConditionType), sDefaultValue, elementUsage, 0, 1);
            AddElementInfo(_listElementInfo);
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Gets First List Element. If the list is empty returns null.
        /// </summary> 
        /// <value>First element of this list.</value>
        public ParameterGroupConditionType First
        {
            // ParameterGroupType.Condition reads this only after checking that Count is not zero.
            get { return ((ParameterGroupConditionType)_list[0]); }
        }

        /// <summary>
        ///  Gets ith List Element. If the list is empty returns null.
        /// </summary> 
        /// <value>ith element of this list.</value>
        public ParameterGroupConditionType this[int i]
        {
            // Direct cast of the base list entry at position i.
            get { return ((ParameterGroupConditionType)_list[i]); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new element ParameterGroupCondition at the end of this list.
        /// </summary>
        /// <returns>New element of type ParameterGroupConditionType.</returns>
        public ParameterGroupConditionType AddNewParameterGroupCondition()
        {
            // The name lookup uses the registration from the constructor, which names
            // typeof(ParameterGroupConditionType), so the cast matches.
            return (ParameterGroupConditionType)AddNewObject(_listElementInfo.ElementName);
        }

        /// <summary>
        /// Creates a new element ParameterGroupCondition (not belonging to this list).
        /// </summary>
        /// <returns>New element of type ParameterGroupConditionType.</returns>
        public ParameterGroupConditionType NewParameterGroupCondition()
        {
            // Shares the registered name with AddNewParameterGroupCondition and differs only in
            // calling NewObject.
            return (ParameterGroupConditionType)NewObject(_listElementInfo.ElementName);
        }
        #endregion
    }
    #endregion

}
