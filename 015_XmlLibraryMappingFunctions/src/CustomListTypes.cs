/*
 * Provides typed list wrappers over CustomListBase for five element kinds. Each wrapper owns one
 * element-info record that ties an element name to a concrete element type. The constructor passes
 * the parent and occurrence bounds to the base, then builds and registers that record. Afterwards
 * the factory methods ask the base for a new object by the record's element name and downcast it,
 * while First and the indexer downcast entries of the inherited _list. The record must be
 * registered before any factory call, so the constructor is the only place it is set. The five
 * classes differ only in element type and in the fixed bounds inside their records.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    // ***************** Type definition of List Type DynamicParameterItemTypeList *****************

    public class DynamicParameterItemTypeList : CustomListBase
    {
        /// <summary>
        /// Type definition of List Type [List of] DynamicParameterItemType
        /// </summary>
        /// <param name="sPrefix">Prefix of the list element name</param>
        /// <param name="sElementName">Name of the list element</param>
        /// <param name="sNamespaceURI">Namespace URI of the list element name</param>
        /// <param name="sDefaultValue">Default value of the list element</param>
        /// <param name="elementUsage">Specifies the usage of the list element</param>
        /// <param name="parent">Parent element of this list element</param>
        /// <param name="minOccurs">Number of minumal occurances of this element</param>
        /// <param name="maxOccurs">Number of maximum occurance</param>
        public DynamicParameterItemTypeList(string sPrefix, string sElementName, string sNamespaceURI, 
            string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, 
            int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
        {
            // The element type given here must match the casts in this class, because AddNewObject
            // and NewObject later receive this record's ElementName and their results are cast to
            // DynamicParameterItemType. The trailing 0 and 1 are fixed for this list. They do not
            // come from the constructor's minOccurs and maxOccurs, which go only to the base.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DynamicParameterItemType, sPrefix, sElementName, sNamespaceURI,
                    typeof(DynamicParameterItemType), sDefaultValue, elementUsage, 0, 1);
            // Registering in the constructor makes the element name known to the base before
            // either factory method can run.
            base.AddElementInfo(_listElementInfo);
        }
        /// <summary>
        /// First element of the list 
        /// </summary>
        public DynamicParameterItemType First
        {
            // Reads index 0 without checking the count, so the list must hold at least one
            // element. An entry of another type raises InvalidCastException at the cast.
            get { return (DynamicParameterItemType)(_list[0]); }
        }
        /// <summary>
        /// Returns the ith element of the list
        /// </summary>
        public DynamicParameterItemType this[int i]
        {
            // Index range checking is left entirely to _list, and the cast assumes every stored
            // entry is a DynamicParameterItemType.
            get { return (DynamicParameterItemType)(_list[i]); }
        }
        /// <summary>
        /// Add a new DynamicParameterItemType element at the end of the list. Returns the new element
        /// </summary>
        /// <returns>Reference on the new DynamicParameterItemType element</returns>
        public DynamicParameterItemType AddNewDynamicParameterItem()
        {
            // The base receives the element name, not the type. The cast relies on
            // DynamicParameterItemType being the type registered with that name in the
            // constructor.
            return (DynamicParameterItemType)base.AddNewObject(_listElementInfo.ElementName);
        }
        /// <summary>
        /// Creates a new DynamicParameterItemType element
        /// </summary>
        /// <returns>Reference on the new DynamicParameterItemType element</returns>
        public DynamicParameterItemType NewDynamicParameterItem()
        {
             // Looks up by the same element name as AddNewDynamicParameterItem, but through
             // NewObject. Whether the created object joins _list is decided by that base method.
             return (DynamicParameterItemType)base.NewObject(_listElementInfo.ElementName);
        }
        /// <summary>
        /// Readonly, so the record registered with the base cannot be replaced after construction.
        /// Both factory methods therefore always use the same element name.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;
    }

    // ***************** Type definition of List Type EnumValueDynamicTypeList *****************

    public class EnumValueDynamicTypeList : CustomListBase
    {
        /// <summary>
        /// Type definition of List Type [List of] EnumValueDynamicType
        /// </summary>
        /// <param name="sPrefix">Prefix of the list element name</param>
        /// <param name="sElementName">Name of the list element</param>
        /// <param name="sNamespaceURI">Namespace URI of the list element name</param>
        /// <param name="sDefaultValue">Default value of the list element</param>
        /// <param name="elementUsage">Specifies the usage of the list element</param>
        /// <param name="parent">Parent element of this list element</param>
        /// <param name="minOccurs">Number of minumal occurances of this element</param>
        /// <param name="maxOccurs">Number of maximum occurance</param>
        public EnumValueDynamicTypeList(string sPrefix, string sElementName, string sNamespaceURI, 
            string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, 
            int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
        {
            // sDefaultValue and elementUsage are stored in this record rather than on the list
            // itself. The fixed bounds 0 and 1 are the same as in the DynamicParameterItemType
            // list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.EnumValueDynamicType, sPrefix, sElementName, sNamespaceURI,
                    typeof(EnumValueDynamicType), sDefaultValue, elementUsage, 0, 1);
            // Must run before AddNewEnumValueDynamic or NewEnumValueDynamic, which pass this
            // record's name to the base.
            base.AddElementInfo(_listElementInfo);
        }
        /// <summary>
        /// First element of the list 
        /// </summary>
        public EnumValueDynamicType First
        {
            // Same precondition as every First here: the list must not be empty when this is read.
            get { return (EnumValueDynamicType)(_list[0]); }
        }
        /// <summary>
        /// Returns the ith element of the list
        /// </summary>
        public EnumValueDynamicType this[int i]
        {
            // Only _list checks index validity, and an entry of another type fails at the cast.
            get { return (EnumValueDynamicType)(_list[i]); }
        }
        /// <summary>
        /// Add a new EnumValueDynamicType element at the end of the list. Returns the new element
        /// </summary>
        /// <returns>Reference on the new EnumValueDynamicType element</returns>
        public EnumValueDynamicType AddNewEnumValueDynamic()
        {
            // Creates and appends through the base using the name registered in the constructor,
            // then downcasts to EnumValueDynamicType.
            return (EnumValueDynamicType)base.AddNewObject(_listElementInfo.ElementName);
        }
        /// <summary>
        /// Creates a new EnumValueDynamicType element
        /// </summary>
        /// <returns>Reference on the new EnumValueDynamicType element</returns>
        public EnumValueDynamicType NewEnumValueDynamic()
        {
             // NewObject receives the same element name as AddNewObject, so both return the type
             // registered in the constructor.
             return (EnumValueDynamicType)base.NewObject(_listElementInfo.ElementName);
        }
        private readonly CustomListElementInfos _listElementInfo;
    }

    // ***************** Type definition of List Type EnumValueTypeList *****************

    public class EnumValueTypeList : CustomListBase
    {
        /// <summary>
        /// Type definition of List Type [List of] EnumValueType
        /// </summary>
        /// <param name="sPrefix">Prefix of the list element name</param>
        /// <param name="sElementName">Name of the list element</param>
        /// <param name="sNamespaceURI">Namespace URI of the list element name</param>
        /// <param name="sDefaultValue">Default value of the list element</param>
        /// <param name="elementUsage">Specifies the usage of the list element</param>
        /// <param name="parent">Parent element of this list element</param>
        /// <param name="minOccurs">Number of minumal occurances of this element</param>
        /// <param name="maxOccurs">Number of maximum occurance</param>
        public EnumValueTypeList(string sPrefix, string sElementName, string sNamespaceURI, 
            string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, 
            int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
        {
            // Unlike the lists whose record bound is 1, this record uses int.MaxValue as its upper
            // bound for EnumValueType entries.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.EnumValueType, sPrefix, sElementName, sNamespaceURI,
                    typeof(EnumValueType), sDefaultValue, elementUsage, 0, int.MaxValue);
            base.AddElementInfo(_listElementInfo);
        }
        /// <summary>
        /// First element of the list 
        /// </summary>
        public EnumValueType First
        {
            // First is simply index 0, so callers should make sure the list holds an entry.
            get { return (EnumValueType)(_list[0]); }
        }
        /// <summary>
        /// Returns the ith element of the list
        /// </summary>
        public EnumValueType this[int i]
        {
            // The cast assumes the base stored only EnumValueType objects in _list.
            get { return (EnumValueType)(_list[i]); }
        }
        /// <summary>
        /// Add a new EnumValueType element at the end of the list. Returns the new element
        /// </summary>
        /// <returns>Reference on the new EnumValueType element</returns>
        public EnumValueType AddNewEnumValue()
        {
            // The record registered in the constructor is the only element description this list
            // adds to the base, so this name always resolves to EnumValueType.
            return (EnumValueType)base.AddNewObject(_listElementInfo.ElementName);
        }
        /// <summary>
        /// Creates a new EnumValueType element
        /// </summary>
        /// <returns>Reference on the new EnumValueType element</returns>
        public EnumValueType NewEnumValue()
        {
             // Uses the same element name as AddNewEnumValue, so both return the same type.
             return (EnumValueType)base.NewObject(_listElementInfo.ElementName);
        }
        private readonly CustomListElementInfos _listElementInfo;
    }

    // ***************** Type definition of List Type FunctionCheckTypeList *****************

    public class FunctionCheckTypeList : CustomListBase
    {
        /// <summary>
        /// Type definition of List Type [List of] FunctionCheckType
        /// </summary>
        /// <param name="sPrefix">Prefix of the list element name</param>
        /// <param name="sElementName">Name of the list element</param>
        /// <param name="sNamespaceURI">Namespace URI of the list element name</param>
        /// <param name="sDefaultValue">Default value of the list element</param>
        /// <param name="elementUsage">Specifies the usage of the list element</param>
        /// <param name="parent">Parent element of this list element</param>
        /// <param name="minOccurs">Number of minumal occurances of this element</param>
        /// <param name="maxOccurs">Number of maximum occurance</param>
        public FunctionCheckTypeList(string sPrefix, string sElementName, string sNamespaceURI, 
            string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, 
            int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
        {
            // This record's bounds are 1 and 1, the only list here whose fixed lower bound is 1
            // rather than 0.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionCheckType, sPrefix, sElementName, sNamespaceURI,
                    typeof(FunctionCheckType), sDefaultValue, elementUsage, 1, 1);
            base.AddElementInfo(_listElementInfo);
        }
        /// <summary>
        /// First element of the list 
        /// </summary>
        public FunctionCheckType First
        {
            // Requires a non-empty list, and the cast assumes a FunctionCheckType entry.
            get { return (FunctionCheckType)(_list[0]); }
        }
        /// <summary>
        /// Returns the ith element of the list
        /// </summary>
        public FunctionCheckType this[int i]
        {
            // Range checking is left to _list.
            get { return (FunctionCheckType)(_list[i]); }
        }
        /// <summary>
        /// Add a new FunctionCheckType element at the end of the list. Returns the new element
        /// </summary>
        /// <returns>Reference on the new FunctionCheckType element</returns>
        public FunctionCheckType AddNewFunctionCheck()
        {
            // The base creates the object from the registered element name, and this method
            // downcasts it to FunctionCheckType.
            return (FunctionCheckType)base.AddNewObject(_listElementInfo.ElementName);
        }
        /// <summary>
        /// Creates a new FunctionCheckType element
        /// </summary>
        /// <returns>Reference on the new FunctionCheckType element</returns>
        public FunctionCheckType NewFunctionCheck()
        {
             // Same name lookup as AddNewFunctionCheck, but through NewObject.
             return (FunctionCheckType)base.NewObject(_listElementInfo.ElementName);
        }
        private readonly CustomListElementInfos _listElementInfo;
    }

    // ***************** Type definition of List Type FunctionParameterTypeList *****************

    public class FunctionParameterTypeList : CustomListBase
    {
        /// <summary>
        /// Type definition of List Type [List of] FunctionParameterType
        /// </summary>
        /// <param name="sPrefix">Prefix of the list element name</param>
        /// <param name="sElementName">Name of the list element</param>
        /// <param name="sNamespaceURI">Namespace URI of the list element name</param>
        /// <param name="sDefaultValue">Default value of the list element</param>
        /// <param name="elementUsage">Specifies the usage of the list element</param>
        /// <param name="parent">Parent element of this list element</param>
        /// <param name="minOccurs">Number of minumal occurances of this element</param>
        /// <param name="maxOccurs">Number of maximum occurance</param>
        public FunctionParameterTypeList(string sPrefix, string sElementName, string sNamespaceURI, 
            string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, 
            int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
        {
            // Uses 0 and int.MaxValue like EnumValueTypeList, so this record does not cap the list
            // at one entry.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionParameterType, sPrefix, sElementName, sNamespaceURI,
                    typeof(FunctionParameterType), sDefaultValue, elementUsage, 0, int.MaxValue);
            base.AddElementInfo(_listElementInfo);
        }
        /// <summary>
        /// First element of the list 
        /// </summary>
        public FunctionParameterType First
        {
            // Index 0 without a count check, so callers should confirm the list is not empty.
            get { return (FunctionParameterType)(_list[0]); }
        }
        /// <summary>
        /// Returns the ith element of the list
        /// </summary>
        public FunctionParameterType this[int i]
        {
            // The cast assumes every entry in _list is a FunctionParameterType.
            get { return (FunctionParameterType)(_list[i]); }
        }
        /// <summary>
        /// Add a new FunctionParameterType element at the end of the list. Returns the new element
        /// </summary>
        /// <returns>Reference on the new FunctionParameterType element</returns>
        public FunctionParameterType AddNewFunctionParameter()
        {
            // The element name registered in the constructor selects the type, and the result is
            // downcast to FunctionParameterType.
            return (FunctionParameterType)base.AddNewObject(_listElementInfo.ElementName);
        }
        /// <summary>
        /// Creates a new FunctionParameterType element
        /// </summary>
        /// <returns>Reference on the new FunctionParameterType element</returns>
        public FunctionParameterType NewFunctionParameter()
        {
             // Shares the element name with AddNewFunctionParameter, so both create the same type.
             return (FunctionParameterType)base.NewObject(_listElementInfo.ElementName);
        }
        /// <summary>
        /// Set once in the constructor and read by both factory methods.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;
    }
}
