/*
 * Wraps the XML elements for parameter tab pages, their display conditions, parameters and
 * parameter type definitions in typed classes built on the XmlLib element and list base classes.
 * Each element comes as a trio of classes. A list class registers one element info (name, type,
 * occurrence bounds) with its base and casts whatever the base creates. An attribute list builds
 * the typed attribute objects in a fixed order. An element class's constructors wire together its
 * attribute list, its optional value and its child lists. A parent element creates children
 * through its AddNew methods. Read-only interface views such as IParameterTabPage and
 * IClassReference expose attribute values as plain strings, and a tab page condition defines
 * ordering and equality over its assembly path, class name and parameter.
 */
namespace XmlLibraryMappingFunctions
{
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Xml;
    using System.Collections.Generic;
    using System.ComponentModel;
    using XmlLib;
    using XmlLibraryMappingFunctions.interfaces;
    
    
    /// <summary>
    /// List of ParameterTabPageCondition children. It registers a single element info, so every
    /// object the base creates under that name is a ParameterTabPageConditionType.
    /// </summary>
    public class ParameterTabPageConditionTypeList : CustomListBase
    {
        
        /// <summary>
        /// Kept so that the AddNew and New methods pass the same element name the list was
        /// registered with.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;
        
        public ParameterTabPageConditionTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs)
        {
            // The element info's own occurrence bounds are fixed at 0..1, whatever minOccurs and
            // maxOccurs the caller gives; those two values go only to the base list. Prefix, name,
            // namespace, default and usage pass through unchanged.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterTabPageConditionType, sPrefix, sElementName, sNamespaceURI, typeof(ParameterTabPageConditionType), sDefaultValue, elementUsage, 0, 1);
            // The base list needs this registration before AddNewObject or NewObject can be called
            // with this element name.
            this.AddElementInfo(_listElementInfo);
        }
        
        /// <summary>
        /// Reads position 0 with no Count check, so callers that may face an empty list test Count
        /// first, as ParameterTabPageType.Condition does.
        /// </summary>
        public ParameterTabPageConditionType First
        {
            get
            {
                return ((ParameterTabPageConditionType)(_list[0]));
            }
        }
        
        /// <summary>
        /// Typed access by position; i must lie within 0..Count-1 of the underlying list.
        /// </summary>
        public ParameterTabPageConditionType this[int i]
        {
            get
            {
                return ((ParameterTabPageConditionType)(_list[i]));
            }
        }
        
        /// <summary>
        /// Creates a child through the base list under the registered element name and returns it
        /// typed. The cast throws InvalidCastException if the base produced any other type.
        /// </summary>
        public ParameterTabPageConditionType AddNewParameterTabPageCondition()
        {
            return ((ParameterTabPageConditionType)(base.AddNewObject(_listElementInfo.ElementName)));
        }
        
        /// <summary>
        /// Same cast as AddNewParameterTabPageCondition, but it goes through the base NewObject
        /// instead of AddNewObject. What each of the two does with the list is decided by the base
        /// class.
        /// </summary>
        public ParameterTabPageConditionType NewParameterTabPageCondition()
        {
            return ((ParameterTabPageConditionType)(base.NewObject(_listElementInfo.ElementName)));
        }
    }
    
    /// <summary>
    /// Attribute set of a ParameterTabPageCondition element: ClassName and AssemblyPath are
    /// required, Parameter is optional.
    /// </summary>
    public class ParameterTabPageConditionTypeAttributeList : AttributeList
    {
        
        private XmlAttribString _attrClassName;
        
        private XmlAttribString _attrAssemblyPath;
        
        private XmlAttribString _attrParameter;
        
        /// <summary>
        /// Each attribute object is bound to the owning element passed as parent, not to this list,
        /// and each starts with an empty value.
        /// </summary>
        public ParameterTabPageConditionTypeAttributeList(ElementBase parent) : 
                base(parent)
        {
            _attrClassName = new XmlAttribString(parent, "ClassName", "", XmlElementUsage.xuRequired, "");
            _attrAssemblyPath = new XmlAttribString(parent, "AssemblyPath", "", XmlElementUsage.xuRequired, "");
            // Only Parameter carries the schema type xs:string; the two required attributes are
            // created with an empty type name.
            _attrParameter = new XmlAttribString(parent, "Parameter", "", XmlElementUsage.xuOptional, "xs:string");
            // ListOfAttributes holds the same objects as the fields, in the order ClassName,
            // AssemblyPath, Parameter. The property setters below replace only the field, so an
            // attribute assigned through them afterwards is not in this list.
            this.ListOfAttributes = new List<XmlAttribBase>(3);
            this.ListOfAttributes.Add(_attrClassName);
            this.ListOfAttributes.Add(_attrAssemblyPath);
            this.ListOfAttributes.Add(_attrParameter);
        }
        
        /// <summary>
        ///A string corresponding to the .NET class name of the parameter tab page "ParameterTabPageCondition".
        ///Only mandatory if tag is not "", see parent elements 
        ///Format: "namespace.class" 
        ///Should correspond to the class name used in the interface definition class 
        ///in the assembly "XmlLibraryMappingFunctions.exe" -&gt; ParameterTabPageCondition.
        ///Provides mapping from XML to a class object.
        ///</summary>
        public XmlAttribString ClassName
        {
            get
            {
                return _attrClassName;
            }
            set
            {
                _attrClassName = value;
            }
        }
        
        /// <summary>
        ///The path to the .NET assembly containing the new parameter tab page type.
        ///This assembly has to implement the interface ClassLibrarian.Interface.IParameterTabPageCondition.
        ///This path should be configurable by an additional configuration file to support 
        ///test assemblies as well.
        ///Only mandatory if tag is not "", see parent elements 
        ///</summary>
        public XmlAttribString AssemblyPath
        {
            get
            {
                return _attrAssemblyPath;
            }
            set
            {
                _attrAssemblyPath = value;
            }
        }
        
        /// <summary>
        ///Enables to define optional further configuration, e.g. database configuration for a database class.
        ///</summary>
        public XmlAttribString Parameter
        {
            get
            {
                return _attrParameter;
            }
            set
            {
                _attrParameter = value;
            }
        }
    }
    
    /// <summary>
    ///Description see parent element "ParameterTabPage"
    ///Class to interface the .NET assembly, the method type and the parameter for 
    /// Enabling and disabling existing or pushing new parameter groups and items to the parameter view.
    ///</summary>
    public class ParameterTabPageConditionType : CustomElementBase, IClassReference, IComparable
    {
        
        /// <summary>
        /// Parameterless constructor for a ParameterTabPageCondition element with empty prefix and
        /// namespace. It builds the attribute list but assigns no _value here.
        /// </summary>
        public ParameterTabPageConditionType() : 
                base("", "ParameterTabPageCondition", "", ClassNameEnumeration.ParameterTabPageConditionType)
        {
            _attributeList = new ParameterTabPageConditionTypeAttributeList(this);
        }
        
        /// <summary>
        /// Constructor used with list element info. Besides the attribute list, it creates the text
        /// value from the info's default and usage, with the schema type ClassReference_t.
        /// </summary>
        public ParameterTabPageConditionType(ListElementInfos elementInfos) : 
                base(elementInfos, ClassNameEnumeration.ParameterTabPageConditionType)
        {
            _attributeList = new ParameterTabPageConditionTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");
        }

        public XmlAttribString Value
        {
            get
            {
                return ((XmlAttribString)(_value));
            }
        }
        
        public ParameterTabPageConditionTypeAttributeList Attributes
        {
            get
            {
                return ((ParameterTabPageConditionTypeAttributeList)(_attributeList));
            }
            set
            {
                _attributeList = value;
            }
        }
        
        #region IClassReference
        /// <summary>
        /// Explicit interface member, so this string is reachable only through an IClassReference
        /// reference. On the class itself, use Attributes.ClassName.
        /// </summary>
        string IClassReference.ClassName
        {
            get
            {
                return this.Attributes.ClassName.Value;
            }
        }

        /// <summary>
        /// AssemblyPath and Parameter implement IClassReference implicitly and return the raw
        /// attribute strings.
        /// </summary>
        public string AssemblyPath
        {
            get
            {
                return this.Attributes.AssemblyPath.Value;
            }
        }

        public string Parameter
        {
            get
            {
                return this.Attributes.Parameter.Value;
            }
        }
        #endregion
        
        #region IComparable
        /// <summary>
        /// Orders by AssemblyPath, then ClassName, then Parameter, each compared with
        /// string.CompareTo, which uses the current culture. Any argument that is not an
        /// IClassReference, null included, gives -1. Example: ("a.dll","X","") against
        /// ("a.dll","Y","") ties on the path, then returns the negative result of
        /// "X".CompareTo("Y").
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = -1;
            // The argument may be any IClassReference, not only this class, so an object of
            // another implementing type with the same three strings compares as 0.
            if (obj is IClassReference)
            {
                IClassReference classReference = obj as IClassReference;
                // Each later key is consulted only when every earlier key has tied at 0.
                result = this.Attributes.AssemblyPath.Value.CompareTo(classReference.AssemblyPath);
                if (result == 0)
                {
                    result = this.Attributes.ClassName.Value.CompareTo(classReference.ClassName);
                    if (result == 0)
                    {
                        result = this.Attributes.Parameter.Value.CompareTo(classReference.Parameter);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Equality means CompareTo returning 0. It therefore follows the same three keys and is
        /// false for any object that is not an IClassReference.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Combines the hash codes of the same three strings with XOR, which does not depend on
        /// their order. For example, swapping the ClassName and AssemblyPath values yields the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Attributes.ClassName.Value.GetHashCode() ^ this.Attributes.AssemblyPath.Value.GetHashCode() ^ this.Attributes.Parameter.Value.GetHashCode();
        }
        #endregion
        
    }
    
    
    /// <summary>
    /// List of ParameterTabPage elements. Its element info allows 0 to int.MaxValue occurrences, so
    /// a parent can hold any number of tab pages.
    /// </summary>
    public class ParameterTabPageTypeList : CustomListBase
    {
        
        private readonly CustomListElementInfos _listElementInfo;
        
        public ParameterTabPageTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs)
        {
            // Occurrence bounds in the info are fixed at 0..int.MaxValue; the caller's minOccurs
            // and maxOccurs go to the base list only.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterTabPageType, sPrefix, sElementName, sNamespaceURI, typeof(ParameterTabPageType), sDefaultValue, elementUsage, 0, int.MaxValue);
            this.AddElementInfo(_listElementInfo);
        }
        
        public ParameterTabPageType First
        {
            get
            {
                return ((ParameterTabPageType)(_list[0]));
            }
        }
        
        public ParameterTabPageType this[int i]
        {
            get
            {
                return ((ParameterTabPageType)(_list[i]));
            }
        }
        
        /// <summary>
        /// Adds a child through the base list under the registered element name and casts it to
        /// ParameterTabPageType.
        /// </summary>
        public ParameterTabPageType AddNewParameterTabPage()
        {
            return ((ParameterTabPageType)(base.AddNewObject(_listElementInfo.ElementName)));
        }
        
        /// <summary>
        /// Typed wrapper over the base NewObject for the same element name.
        /// </summary>
        public ParameterTabPageType NewParameterTabPage()
        {
            return ((ParameterTabPageType)(base.NewObject(_listElementInfo.ElementName)));
        }
    }
    
    /// <summary>
    /// Attributes of a tab page: an Id typed xs:ID and a Name typed LanguageDependentString_t, both
    /// required.
    /// </summary>
    public class ParameterTabPageTypeAttributeList : AttributeList
    {
        
        private XmlAttribId _attrId;
        
        private XmlAttribString _attrName;

        public ParameterTabPageTypeAttributeList(ElementBase parent) : 
                base(parent)
        {
            // Id uses XmlAttribId rather than XmlAttribString, the attribute class used here for
            // every xs:ID value.
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
            // The list order, Id then Name, mirrors the fields. Replacing a field through its
            // setter leaves this list holding the earlier object.
            this.ListOfAttributes = new List<XmlAttribBase>(2);
            this.ListOfAttributes.Add(_attrId);
            this.ListOfAttributes.Add(_attrName);
        }
        
        /// <summary>
        ///Unique id within this xml document; referenced by ParameterTabPage element.
        ///</summary>
        public XmlAttribId Id
        {
            get
            {
                return _attrId;
            }
            set
            {
                _attrId = value;
            }
        }
        
        /// <summary>
        ///Name of the parameter grouping tab which can be displayed in the parameter view.
        ///Multi language enabled. Should contain a language key, e.g. Param.Tab1. This language
        ///key is then mapped to the current set language at run time. If set to "" string, a 
        ///default parameter tab name is created, e.g. "param tab #1".
        ///</summary>
        public XmlAttribString Name
        {
            get
            {
                return _attrName;
            }
            set
            {
                _attrName = value;
            }
        }
    }
    
    /// <summary>
    ///Element defining one parameter view tab page.
    ///The HMI framework shall offer that feature.
    ///</summary>
    public class ParameterTabPageType : CustomElementBase, IParameterTabPage, IIdRo
    {
        
        /// <summary>
        /// Child lists of a tab page. They are protected, so derived element classes can reach them
        /// directly.
        /// </summary>
        protected ParameterGroupTypeList _listParameterGroupType;
        
        protected ParameterItem1TypeList _listParameterItem1Type;
        
        protected ParameterTabPageConditionTypeList _listParameterTabPageConditionType;

        /// <summary>
        /// Interface array cached on the first read of ParameterItems.
        /// </summary>
        private XmlLibraryMappingFunctions.interfaces.IParameterItem[] _listIParameterItem;

        /// <summary>
        /// Interface array cached on the first read of ParameterGroups.
        /// </summary>
        private IParameterGroup[] _listIParameterGroup;

        /// <summary>
        /// Parameterless constructor using the fixed element name ParameterTabPage. Unlike the
        /// list-info constructor, it does not create _value.
        /// </summary>
        public ParameterTabPageType() : 
                base("", "ParameterTabPage", "", ClassNameEnumeration.ParameterTabPageType)
        {
            _attributeList = new ParameterTabPageTypeAttributeList(this);
            // All three child lists get OPTIONAL usage, and 1 and 1 are passed to their base
            // lists. The condition list's own element info still limits it to 0..1 children.
            _listParameterGroupType = new ParameterGroupTypeList("", "ParameterGroup", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listParameterItem1Type = new ParameterItem1TypeList("", "ParameterItem", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listParameterTabPageConditionType = new ParameterTabPageConditionTypeList("", "ParameterTabPageCondition", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            // Both constructors add the same three lists in the same order (groups, items,
            // condition), so an element built either way carries identical child lists.
            this._alElementList = new List<ListBase>(3);
            _alElementList.Add(_listParameterGroupType);
            _alElementList.Add(_listParameterItem1Type);
            _alElementList.Add(_listParameterTabPageConditionType);
        }
        
        /// <summary>
        /// Constructor used when the element is created from list element info. It adds a text
        /// value typed ParameterTabPage_t from the info's default and usage, then wires the same
        /// children as the parameterless constructor.
        /// </summary>
        public ParameterTabPageType(ListElementInfos elementInfos) : 
                base(elementInfos, ClassNameEnumeration.ParameterTabPageType)
        {
            _attributeList = new ParameterTabPageTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ParameterTabPage_t");
            _listParameterGroupType = new ParameterGroupTypeList("", "ParameterGroup", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listParameterItem1Type = new ParameterItem1TypeList("", "ParameterItem", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listParameterTabPageConditionType = new ParameterTabPageConditionTypeList("", "ParameterTabPageCondition", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _alElementList = new List<ListBase>(3);
            _alElementList.Add(_listParameterGroupType);
            _alElementList.Add(_listParameterItem1Type);
            _alElementList.Add(_listParameterTabPageConditionType);
        }

        /// <summary>
        /// Delegates to the child list, which creates the new group and returns it typed.
        /// </summary>
        public ParameterGroupType AddNewParameterGroup()
        {   
            return _listParameterGroupType.AddNewParameterGroup();
        }

        public ParameterItem1Type AddNewParameterItem()
        {   
            return _listParameterItem1Type.AddNewParameterItem();
        }

        /// <summary>
        /// By the list's 0..1 element info a tab page holds at most one condition, and Condition
        /// reads only the first.
        /// </summary>
        public ParameterTabPageConditionType AddNewParameterTabPageCondition()
        {   
            return _listParameterTabPageConditionType.AddNewParameterTabPageCondition();
        }

        public ParameterGroupTypeList ParameterGroup
        {
            get
            {
                return _listParameterGroupType;
            }
        }
        
        public ParameterItem1TypeList ParameterItem
        {
            get
            {
                return _listParameterItem1Type;
            }
        }
        
        public ParameterTabPageConditionTypeList ParameterTabPageCondition
        {
            get
            {
                return _listParameterTabPageConditionType;
            }
        }
        
        public XmlAttribString Value
        {
            get
            {
                return ((XmlAttribString)(_value));
            }
        }
        
        public ParameterTabPageTypeAttributeList Attributes
        {
            get
            {
                return ((ParameterTabPageTypeAttributeList)(_attributeList));
            }
            set
            {
                _attributeList = value;
            }
        }

        #region IParameterTabPage
        /// <summary>
        /// Interface view that returns the attribute string directly.
        /// </summary>
        public string Id
        {
            get
            {
                return this.Attributes.Id.Value;
            }
        }

        /// <summary>
        ///Name of the parameter grouping tab which can be displayed in the parameter view.
        ///Multi language enabled. Should contain a language key, e.g. Param.Tab1. This language
        ///key is then mapped to the current set language at run time. If set to "" string, a 
        ///default parameter tab name is created, e.g. "param tab #1".
        ///</summary>
        public string Name
        {
            get
            {
                return this.Attributes.Name.Value;
            }
        }

        /// <summary>
        /// Built once. On the first read, the array is sized to the current item count and filled
        /// from the typed list; every later read returns that same array. Items added through
        /// AddNewParameterItem after the first read therefore do not appear in it.
        /// </summary>
        public XmlLibraryMappingFunctions.interfaces.IParameterItem[] ParameterItems
        {
            get
            {
                if (_listIParameterItem != null)
                {
                    return _listIParameterItem;
                }
                // Example: with three ParameterItem children, the array gets length 3 and holds
                // the elements at positions 0..2 as IParameterItem.
                _listIParameterItem = new XmlLibraryMappingFunctions.interfaces.IParameterItem[_listParameterItem1Type.Count];
                for (int i = 0; i < _listParameterItem1Type.Count; i++)
                {
                    _listIParameterItem[i] = _listParameterItem1Type[i];
                }
                return _listIParameterItem;
            }
        }

        /// <summary>
        /// Same caching as ParameterItems: the group array reflects only the ParameterGroup
        /// children present at the first read.
        /// </summary>
        public IParameterGroup[] ParameterGroups
        {
            get
            {
                if (_listIParameterGroup != null)
                {
                    return _listIParameterGroup;
                }
                _listIParameterGroup = new IParameterGroup[_listParameterGroupType.Count];
                for (int i = 0; i < _listParameterGroupType.Count; i++)
                {
                    _listIParameterGroup[i] = _listParameterGroupType[i];
                }
                return _listIParameterGroup;
            }
        }
        
        /// <summary>
        /// Returns null when there is no ParameterTabPageCondition child. Otherwise it returns the
        /// first one through its IClassReference view, which is the only one the 0..1 bound allows.
        /// </summary>
        public IClassReference Condition
        {
            get
            {
                if (this.ParameterTabPageCondition.Count == 0)
                {
                    return null;
                }
                else
                {
                    return this.ParameterTabPageCondition.First;
                }
            }
        }
        #endregion
    }
    
    /// <summary>
    /// List of Parameter elements, unbounded above (0..int.MaxValue) in its element info.
    /// </summary>
    public class ParameterTypeList : CustomListBase
    {
        
        private readonly CustomListElementInfos _listElementInfo;
        
        public ParameterTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs)
        {
            // The caller's minOccurs and maxOccurs go to the base list only; the info bounds are
            // fixed.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterType, sPrefix, sElementName, sNamespaceURI, typeof(ParameterType), sDefaultValue, elementUsage, 0, int.MaxValue);
            this.AddElementInfo(_listElementInfo);
        }
        
        public ParameterType First
        {
            get
            {
                return ((ParameterType)(_list[0]));
            }
        }
        
        public ParameterType this[int i]
        {
            get
            {
                return ((ParameterType)(_list[i]));
            }
        }
        
        /// <summary>
        /// Creates a Parameter child through the base list and returns it typed.
        /// </summary>
        public ParameterType AddNewParameter()
        {
            return ((ParameterType)(base.AddNewObject(_listElementInfo.ElementName)));
        }
        
        /// <summary>
        /// Typed wrapper over NewObject for the Parameter element name.
        /// </summary>
        public ParameterType NewParameter()
        {
            return ((ParameterType)(base.NewObject(_listElementInfo.ElementName)));
        }
    }
    
    /// <summary>
    /// Attributes of a Parameter element: a required Id (xs:ID) and Name, and an optional
    /// Description.
    /// </summary>
    public class ParameterTypeAttributeList : AttributeList
    {
        
        private XmlAttribId _attrId;
        
        private XmlAttribString _attrName;
        
        private XmlAttribString _attrDescription;
        
        public ParameterTypeAttributeList(ElementBase parent) : 
                base(parent)
        {
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
            _attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
            // The list order is Id, Name, Description. The property setters replace the fields
            // only, not the entries in this list.
            this.ListOfAttributes = new List<XmlAttribBase>(3);
            this.ListOfAttributes.Add(_attrId);
            this.ListOfAttributes.Add(_attrName);
            this.ListOfAttributes.Add(_attrDescription);
        }
        
        /// <summary>
        ///Unique reference id of the group parameter type.
        ///</summary>
        public XmlAttribId Id
        {
            get
            {
                return _attrId;
            }
            set
            {
                _attrId = value;
            }
        }
        
        /// <summary>
        ///Name of the parameter group which can be provided as a parameter entity 
        ///Used inside a HMI sequence.
        ///</summary>
        public XmlAttribString Name
        {
            get
            {
                return _attrName;
            }
            set
            {
                _attrName = value;
            }
        }

        /// <summary>
        ///Additional description.
        ///</summary>
        public XmlAttribString Description
        {
            get
            {
                return _attrDescription;
            }
            set
            {
                _attrDescription = value;
            }
        }
    }
    
    /// <summary>
    ///Handling of the HMI APP will consider the following rules:
    /// 
    /// If a Branch, Case or Jump element refers to a parameter object by its Id (if related to own APP instance, referring to e.g.): 
    ///Parameter.0x402/1.Value
    ///where 
    ///
    /// - Parameter is a key word
    /// - 0x402/1 is the Id for the parameter group described below. If this Id refers to a Parameter, it will be treated as a parameter assignement
    /// - Value is a key word and the Id will considered as potential reference for a ParameterGroup
    ///
    /// If a Branch, Case or Jump element refers to the MiuApp(&lt;App ID&gt;).Parameter element, 
    ///Id may be:
    ///MiuApp(0x103/1).Parameter.0x2401/4/0x402/1.Value
    ///where
    ///MiuApp is a key word.
    ///(0x103/1) describes the administration element of an App with
    ///
    /// -  instance id = 1
    /// -  App id = 0x103
    ///.Parameter is the key word determining that the following will refer to a parameter
    ///0x2401/4 is the ConfigXml reference referencing the App Mapping Xml parameter group. App specific parameters (APP_PARAM_...) are hold in this group.
    ///
    /// 
    ///Mind that if an App shall communicate with a different App instance, the communication during ConfigXml sequence creation is not possible. 
    ///That means that the App id shall only be used for the own App instance.
    ///If the App shall communicate with different activity scheduler instance Ids dynamically during active sequence execution of the particular isolated 
    ///activity scheduler instance Ids, that may fail. One could decrease the probability, but it won't ever be a 100% reliable solution. That means it is 
    ///not allowed to address any App instance which doesn't provide operational sequences as well as it is not allowed to refer to other Apps parameter 
    ///instances which are controlled by the same activity scheduler instance id. Based on that decision we don't have to deal with deadlock situations.
    ///
    ///
    ///If a MiuAToolboxCaller(&lt;MiuAToolboxAppInstanceId&gt;) element will be used, then 
    ///
    /// -  instance id = 1
    /// -  App identification "MiuAToolboxCaller" is a keyword
    /// -  ToolboxApp id = 0x100
    ///
    /// </summary>
    public class ParameterType : CustomElementBase
    {
        
        /// <summary>
        /// Both child lists use REQUIRED usage: each parameter carries a FunctionToConvert and an
        /// AppParameter child.
        /// </summary>
        protected FunctionToConvertTypeList _listFunctionToConvertType;
        
        protected AppParameterTypeList _listAppParameterType;

        /// <summary>
        /// Parameterless constructor with the fixed element name Parameter; no _value is assigned
        /// here.
        /// </summary>
        public ParameterType() : 
                base("", "Parameter", "", ClassNameEnumeration.ParameterType)
        {
            _attributeList = new ParameterTypeAttributeList(this);
            _listFunctionToConvertType = new FunctionToConvertTypeList("", "FunctionToConvert", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listAppParameterType = new AppParameterTypeList("", "AppParameter", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            this._alElementList = new List<ListBase>(2);
            _alElementList.Add(_listFunctionToConvertType);
            _alElementList.Add(_listAppParameterType);
        }
        
        /// <summary>
        /// Adds a text value typed ApplicationParameter_t from the element info's default and
        /// usage. It then creates the same two child lists, in the same order, as the parameterless
        /// constructor.
        /// </summary>
        public ParameterType(ListElementInfos elementInfos) : 
                base(elementInfos, ClassNameEnumeration.ParameterType)
        {
            _attributeList = new ParameterTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ApplicationParameter_t");
            _listFunctionToConvertType = new FunctionToConvertTypeList("", "FunctionToConvert", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listAppParameterType = new AppParameterTypeList("", "AppParameter", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _alElementList = new List<ListBase>(2);
            _alElementList.Add(_listFunctionToConvertType);
            _alElementList.Add(_listAppParameterType);
        }
        
        /// <summary>
        /// Delegates to the FunctionToConvert child list, which creates the child and returns it
        /// typed.
        /// </summary>
        public FunctionToConvertType AddNewFunctionToConvert()
        {   
            return _listFunctionToConvertType.AddNewFunctionToConvert();
        }
        
        public AppParameterType AddNewAppParameter()
        {   
            return _listAppParameterType.AddNewAppParameter();
        }
        
        public FunctionToConvertTypeList FunctionToConvert
        {
            get
            {
                return _listFunctionToConvertType;
            }
        }
        
        public AppParameterTypeList AppParameter
        {
            get
            {
                return _listAppParameterType;
            }
        }
        
        public XmlAttribString Value
        {
            get
            {
                return ((XmlAttribString)(_value));
            }
        }
        
        public ParameterTypeAttributeList Attributes
        {
            get
            {
                return ((ParameterTypeAttributeList)(_attributeList));
            }
            set
            {
                _attributeList = value;
            }
        }
    }
    
    /// <summary>
    /// Choice list: one list that registers two element infos, so its children may be a mix of
    /// EnumValue and EnumValueDynamic elements in any order.
    /// </summary>
    public class ParameterTypeDefinitionChoiceTypeList : ListBase
    {

        /// <summary>
        /// Each choice has its own info, so each AddNew method can pass its own element name.
        /// </summary>
        private readonly ListElementInfos _listEnumValueTypeInfo;

        private readonly ListElementInfos _listEnumValueDynamicTypeInfo;

        public ParameterTypeDefinitionChoiceTypeList(string sPrefix, string sNamespaceURI, ElementBase parent, int minOccurs, int maxOccurs):base(parent, minOccurs, maxOccurs)
        {
            // Both infos receive the caller's minOccurs and maxOccurs, the same bounds given to
            // the base list, together with an empty default and OPTIONAL usage.
            _listEnumValueTypeInfo = new ListElementInfos(sPrefix, "EnumValue", sNamespaceURI, typeof(EnumValueType), "", XmlElementUsage.xuOptional, minOccurs, maxOccurs);
            _listEnumValueDynamicTypeInfo = new ListElementInfos(sPrefix, "EnumValueDynamic", sNamespaceURI, typeof(EnumValueDynamicType), "", XmlElementUsage.xuOptional, minOccurs, maxOccurs);
            this.AddElementInfo(_listEnumValueTypeInfo);
            this.AddElementInfo(_listEnumValueDynamicTypeInfo);
        }

        /// <summary>
        /// Returns the common base type because any position may hold either choice. Callers test
        /// for EnumValueType or EnumValueDynamicType before using element-specific members.
        /// </summary>
        public CustomElementBase this[int i]
        {
            get
            {
                return ((CustomElementBase)(_list[i]));
            }
        }
        
        /// <summary>
        /// The base creates the child by the EnumValue element name. The cast relies on that name
        /// having been registered with EnumValueType above.
        /// </summary>
        public EnumValueType AddNewEnumValue()
        {
            return ((EnumValueType)(this.AddNewObject(_listEnumValueTypeInfo.ElementName)));
        }

        /// <summary>
        /// The same for EnumValueDynamic elements, registered with EnumValueDynamicType.
        /// </summary>
        public EnumValueDynamicType AddNewEnumValueDynamic()
        {
            return ((EnumValueDynamicType)(this.AddNewObject(_listEnumValueDynamicTypeInfo.ElementName)));
        }
    }
    
    /// <summary>
    /// List holding the ParameterTypeDefinitions container; its element info allows 0..1
    /// occurrences.
    /// </summary>
    public class ParameterTypeDefinitionsTypeList : CustomListBase
    {
        
        private readonly CustomListElementInfos _listElementInfo;
        
        public ParameterTypeDefinitionsTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs)
        {
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterTypeDefinitionsType, sPrefix, sElementName, sNamespaceURI, typeof(ParameterTypeDefinitionsType), sDefaultValue, elementUsage, 0, 1);
            this.AddElementInfo(_listElementInfo);
        }
        
        public ParameterTypeDefinitionsType First
        {
            get
            {
                return ((ParameterTypeDefinitionsType)(_list[0]));
            }
        }
        
        public ParameterTypeDefinitionsType this[int i]
        {
            get
            {
                return ((ParameterTypeDefinitionsType)(_list[i]));
            }
        }
        
        /// <summary>
        /// Creates the container through the base list and casts it.
        /// </summary>
        public ParameterTypeDefinitionsType AddNewParameterTypeDefinitions()
        {
            return ((ParameterTypeDefinitionsType)(base.AddNewObject(_listElementInfo.ElementName)));
        }
        
        public ParameterTypeDefinitionsType NewParameterTypeDefinitions()
        {
            return ((ParameterTypeDefinitionsType)(base.NewObject(_listElementInfo.ElementName)));
        }
    }
    
    /// <summary>
    /// Container element with no attribute list of its own; it only owns the list of
    /// ParameterTypeDefinition children.
    /// </summary>
    public class ParameterTypeDefinitionsType : CustomElementBase
    {
        
        protected ParameterTypeDefinitionTypeList _listParameterTypeDefinitionType;
        
        public ParameterTypeDefinitionsType() : 
                base("", "ParameterTypeDefinitions", "", ClassNameEnumeration.ParameterTypeDefinitionsType)
        {
            // The child list is marked REQUIRED, and its element info demands at least one
            // definition (1..int.MaxValue).
            _listParameterTypeDefinitionType = new ParameterTypeDefinitionTypeList("", "ParameterTypeDefinition", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            this._alElementList = new List<ListBase>(1);
            _alElementList.Add(_listParameterTypeDefinitionType);
        }
        
        /// <summary>
        /// The list-info constructor adds a text value with an empty schema type name, unlike the
        /// other elements here, which each name one.
        /// </summary>
        public ParameterTypeDefinitionsType(ListElementInfos elementInfos) : 
                base(elementInfos, ClassNameEnumeration.ParameterTypeDefinitionsType)
        {
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
            _listParameterTypeDefinitionType = new ParameterTypeDefinitionTypeList("", "ParameterTypeDefinition", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _alElementList = new List<ListBase>(1);
            _alElementList.Add(_listParameterTypeDefinitionType);
        }
        
        /// <summary>
        /// Delegates to the child list, which creates the new definition and returns it typed.
        /// </summary>
        public ParameterTypeDefinitionType AddNewParameterTypeDefinition()
        {   
            return _listParameterTypeDefinitionType.AddNewParameterTypeDefinition();
        }
        
        public ParameterTypeDefinitionTypeList ParameterTypeDefinition
        {
            get
            {
                return _listParameterTypeDefinitionType;
            }
        }
        
        public XmlAttribString Value
        {
            get
            {
                return ((XmlAttribString)(_value));
            }
        }
    }
    
    /// <summary>
    /// List of ParameterTypeDefinition elements. Its info requires at least one and allows up to
    /// int.MaxValue.
    /// </summary>
    public class ParameterTypeDefinitionTypeList : CustomListBase
    {
        
        private readonly CustomListElementInfos _listElementInfo;
        
        public ParameterTypeDefinitionTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs)
        {
            // This minimum of 1 is the only fixed element-info minimum above zero in these lists.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterTypeDefinitionType, sPrefix, sElementName, sNamespaceURI, typeof(ParameterTypeDefinitionType), sDefaultValue, elementUsage, 1, int.MaxValue);
            this.AddElementInfo(_listElementInfo);
        }
        
        public ParameterTypeDefinitionType First
        {
            get
            {
                return ((ParameterTypeDefinitionType)(_list[0]));
            }
        }
        
        public ParameterTypeDefinitionType this[int i]
        {
            get
            {
                return ((ParameterTypeDefinitionType)(_list[i]));
            }
        }
        
        /// <summary>
        /// Adds a definition through the base list and casts it.
        /// </summary>
        public ParameterTypeDefinitionType AddNewParameterTypeDefinition()
        {
            return ((ParameterTypeDefinitionType)(base.AddNewObject(_listElementInfo.ElementName)));
        }
        
        public ParameterTypeDefinitionType NewParameterTypeDefinition()
        {
            return ((ParameterTypeDefinitionType)(base.NewObject(_listElementInfo.ElementName)));
        }
    }
    
    /// <summary>
    /// Ten attributes describing one parameter type: identity (Id, Name, Description),
    /// SolrodorConfigName, the Type enum, the string limits, the default and invalid values, and a
    /// read-only flag.
    /// </summary>
    public class ParameterTypeDefinitionTypeAttributeList : AttributeList
    {
        
        private XmlAttribId _attrId;
        
        private XmlAttribString _attrName;
        
        private XmlAttribString _attrDescription;
        
        private XmlAttribString _attrSolrodorConfigName;

        /// <summary>
        /// Type uses XmlAttribTypeEnum instead of a string attribute and is required.
        /// </summary>
        private XmlAttribTypeEnum _attrType;
        
        /// <summary>
        /// Limits, default and invalid value are all kept as strings whatever the Type, so any
        /// numeric meaning is left to the code that reads them.
        /// </summary>
        private XmlAttribString _attrMinValue;
        
        private XmlAttribString _attrMaxValue;
        
        private XmlAttribString _attrDefaultValue;
        
        private XmlAttribString _attrInvalidValue;
        
        private XmlAttribBoolean _attrIsReadOnly;
        
        public ParameterTypeDefinitionTypeAttributeList(ElementBase parent) : 
                base(parent)
        {
            // Id and Name are REQUIRED. Every other attribute except IsReadOnly is OPTIONAL and
            // starts with an empty value.
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
            _attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
            _attrSolrodorConfigName = new XmlAttribString(parent, "SolrodorConfigName", "", XmlElementUsage.xuOptional, "xs:string");
            // Type is created with an empty initial value and an empty schema type name.
            _attrType = new XmlAttribTypeEnum(parent, "Type", "", XmlElementUsage.xuRequired, "");
            _attrMinValue = new XmlAttribString(parent, "MinValue", "", XmlElementUsage.xuOptional, "xs:string");
            _attrMaxValue = new XmlAttribString(parent, "MaxValue", "", XmlElementUsage.xuOptional, "xs:string");
            _attrDefaultValue = new XmlAttribString(parent, "DefaultValue", "", XmlElementUsage.xuOptional, "xs:string");
            _attrInvalidValue = new XmlAttribString(parent, "InvalidValue", "", XmlElementUsage.xuOptional, "xs:string");
            // IsReadOnly is the only attribute here with a non-empty default, "false", and the
            // only one with DEFAULT usage.
            _attrIsReadOnly = new XmlAttribBoolean(parent, "IsReadOnly", "false", XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");
            // Capacity 10 matches the ten attributes added. The order here is the order held in
            // ListOfAttributes, and the setters below replace only the field.
            this.ListOfAttributes = new List<XmlAttribBase>(10);
            this.ListOfAttributes.Add(_attrId);
            this.ListOfAttributes.Add(_attrName);
            this.ListOfAttributes.Add(_attrDescription);
            this.ListOfAttributes.Add(_attrSolrodorConfigName);
            this.ListOfAttributes.Add(_attrType);
            this.ListOfAttributes.Add(_attrMinValue);
            this.ListOfAttributes.Add(_attrMaxValue);
            this.ListOfAttributes.Add(_attrDefaultValue);
            this.ListOfAttributes.Add(_attrInvalidValue);
            this.ListOfAttributes.Add(_attrIsReadOnly);
        }
        
        /// <summary>
        ///Unique reference Id of the parameter type definition.
        ///</summary>
        public XmlAttribId Id
        {
            get
            {
                return _attrId;
            }
            set
            {
                _attrId = value;
            }
        }
        
        /// <summary>
        ///Enables to provide a name for the parameter or parameter group.
        ///HMI language selected parameter name will be displayed in ParameterView.
        ///</summary>
        public XmlAttribString Name
        {
            get
            {
                return _attrName;
            }
            set
            {
                _attrName = value;
            }
        }
        
        /// <summary>
        ///Additional description.
        ///</summary>
        public XmlAttribString Description
        {
            get
            {
                return _attrDescription;
            }
            set
            {
                _attrDescription = value;
            }
        }
        
        /// <summary>
        ///(Dynamic) Database config name for an oscillator parameter .
        ///A string representation of an hexadecimal number is automatically detected.
        ///In case of an hex number, argument parsing to hexadecimal number. Parameter performs a
        /// read and write access. Parameter is stored in case of availability.
        ///</summary>
        public XmlAttribString SolrodorConfigName
        {
            get
            {
                return _attrSolrodorConfigName;
            }
            set
            {
                _attrSolrodorConfigName = value;
            }
        }
        
        /// <summary>
        ///Options:  string, bool, dec, indDferEnum, oscillatorFreq.
        ///MUST be equal to parameter type definition.
        ///</summary>
        public XmlAttribTypeEnum Type
        {
            get
            {
                return _attrType;
            }
            set
            {
                _attrType = value;
            }
        }
        
        /// <summary>
        ///If set, parameter value is limited to the provided value.
        ///Only for TYPE="string".
        ///String limitation min value. ASCII characters.
        ///</summary>
        public XmlAttribString MinValue
        {
            get
            {
                return _attrMinValue;
            }
            set
            {
                _attrMinValue = value;
            }
        }
        
        /// <summary>
        ///If set, parameter value is limited to the provided value.
        ///Only for TYPE="string".
        ///String limitation max value. ASCII characters.
        ///</summary>
        public XmlAttribString MaxValue
        {
            get
            {
                return _attrMaxValue;
            }
            set
            {
                _attrMaxValue = value;
            }
        }
        
        /// <summary>
        ///If set, parameter value is set to this value.
        ///The case "TYPE='indDferEnum'" corresponds always, except when MiuAToolboxCaller or MiuCmsCaller is used!
        ///That means that for e.g. LD range of sequence parameterization, 
        ///without any mandatory definition or set operation in the sequence, the LD range shall be always "dc" 
        ///(value configuration shall be possible as we are in "BLANK" mode...);
        ///All other ranges see section: "'Delivery State' of Parameters"
        ///</summary>
        public XmlAttribString DefaultValue
        {
            get
            {
                return _attrDefaultValue;
            }
            set
            {
                _attrDefaultValue = value;
            }
        }
        
        /// <summary>
        ///value corresponding of respective parameter type, in format XXX.YYY. X and Y is a number 
        ///between 0-9 (dec) or between 0-F (in hex). Only provide if type="oscillatorFreq".
        ///1. Oscillator frequency.
        ///Allows one decimal place.e.g. the fastest supported speed, 26.8MHz is represented in Hertz is: 268000000.
        ///Hex representation would be: 0xFFF.FFF (simply used as maximum string length representation).
        ///2. Integration time
        ///Allows 4 decimal places. E.g. the shortest integration time, 0.5 second it is represented in seconds is: 5000.
        ///Hex representation would be: 0x7FFF.FFFF (16bit integer value, e.g. for an Solrodor parameter long size data type).
        ///3. Lamp intensity
        ///Allows one decimal place. The maximum possible value is 1000. e.g. a value of 10% where the highest available setting is 20%, it will be represented as: 100.
        ///</summary>
        public XmlAttribString InvalidValue
        {
            get
            {
                return _attrInvalidValue;
            }
            set
            {
                _attrInvalidValue = value;
            }
        }
        
        /// <summary>
        ///Determines if parameter is read only or read write.
        ///</summary>
        public XmlAttribBoolean IsReadOnly
        {
            get
            {
                return _attrIsReadOnly;
            }
            set
            {
                _attrIsReadOnly = value;
            }
        }
    }
}
