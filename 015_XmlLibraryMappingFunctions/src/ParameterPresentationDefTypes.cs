/*
 * Turns XML elements that describe how parameters are shown into typed objects. The tree runs from
 * a presentation definition to its tab groups, and each tab group holds tab pages and an optional
 * condition. A parameter item holds its properties. Each element class builds its attribute list
 * and its child lists in the constructor and stores them in the inherited _attributeList and
 * _alElementList fields. Each list class registers one CustomListElementInfos and creates children
 * through AddNewObject or NewObject by element name, then casts the result back to the concrete
 * type. The interface members copy the child lists into interface arrays, and most of them cache
 * that array on first read.
 */
using System;
using System.Collections.Generic;
using XmlLib;
using XmlLibraryMappingFunctions;
using XmlLibraryMappingFunctions.interfaces;

namespace XmlLibraryMappingFunctions
{
	/// <summary>
	/// Typed list of ParameterItem elements. It registers a single element info and exposes its
	/// entries as ParameterItemType through First, the indexer and the two factory methods.
	/// </summary>
	public class ParameterItemTypeList : CustomListBase
	{
		/// <summary>
		/// Kept so that both factory methods can pass the registered ElementName to the base class
		/// without rebuilding the info.
		/// </summary>
		readonly CustomListElementInfos _listElementInfo;

		#region Constructor
        
		/// <summary>
		/// The minOccurs and maxOccurs given by the caller go only to the base list. The element
		/// info built below always gets 0 and int.MaxValue, whatever the caller passes.
		/// </summary>
		public ParameterItemTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			// ClassNameEnumeration.ParameterItemType and typeof(ParameterItemType) must name the
			// same class. The casts in First, the indexer and the factory methods rely on every
			// created entry being a ParameterItemType.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterItemType, sPrefix, sElementName, sNamespaceURI, 
				typeof(ParameterItemType), sDefaultValue, elementUsage, 0, int.MaxValue);
			AddElementInfo(_listElementInfo);
        }
		#endregion Constructor

		#region Properties
		
		/// <summary>
		/// Reads _list[0] with no count check, so callers should test Count first, as
		/// ParameterTabGroupType.Condition does for its own list.
		/// </summary>
		public ParameterItemType First => (ParameterItemType) _list[0]; 

		/// <summary>
		/// The cast throws InvalidCastException if the entry at i is not a ParameterItemType.
		/// </summary>
		public ParameterItemType this[int i] => (ParameterItemType) _list[i];
		#endregion 

		#region Methods
		/// <summary>
		/// Goes through AddNewObject, while NewParameterItem below goes through NewObject. Both
		/// pass the element name registered in the constructor and cast the returned object to
		/// ParameterItemType.
		/// </summary>
		public ParameterItemType AddNewParameterItem()
		{
			return (ParameterItemType) AddNewObject(_listElementInfo.ElementName);
		}
        


		/// <summary>
		/// Same lookup as AddNewParameterItem, but it calls the base NewObject instead of
		/// AddNewObject. Pick between them by what each base method does with the list.
		/// </summary>
		public ParameterItemType NewParameterItem()
		{
			return (ParameterItemType) NewObject(_listElementInfo.ElementName);
		}
		#endregion Methods
	}

	/// <summary>
	/// Holds the six XML attributes of a ParameterItem element. Each one is created against the
	/// owning element and collected in ListOfAttributes.
	/// </summary>
	public class ParameterItemTypeAttributeList : AttributeList
	{
		#region Fields
        private XmlAttribId _attrId;        
        private XmlAttribString _attrFunctionParameterIdRef;        
        private XmlAttribString _attrName;        
        private XmlAttribString _attrEditor;        
        private XmlAttribRefId _attrRelativeTo;        
		private XmlAttribParameterDirection_tEnum _attrDirection;

        #endregion Fields  
		#region Constructor
        /// <summary>
        /// Each attribute gets the owning element (not this list), its XML name, a default, a usage
        /// and a schema type name. Id, FunctionParameterIdRef and Name are xuRequired. Editor and
        /// RelativeTo are xuOptional. Direction is xuOptionalWithDefaultValue with "bottom" as its
        /// default.
        /// </summary>
        public ParameterItemTypeAttributeList(ElementBase parent)  : base (parent)
        {
            this._attrId = new XmlAttribId(parent, "Id", "",  XmlElementUsage.xuRequired, "xs:ID");
            // FunctionParameterIdRef is stored as a plain string, not an XmlAttribRefId.
            // ParameterItemType.FunctionParameter uses its value as a key into IdDictionary.
            this._attrFunctionParameterIdRef = new XmlAttribString(parent, "FunctionParameterIdRef", "",  XmlElementUsage.xuRequired, "IDREF_t");
            this._attrName = new XmlAttribString(parent, "Name", "",  XmlElementUsage.xuRequired, "xs:string");
		    this._attrEditor = new XmlAttribString(parent, "Editor", "",  XmlElementUsage.xuOptional, "xs:string");
            this._attrRelativeTo = new XmlAttribRefId(parent, "RelativeTo", "",  XmlElementUsage.xuOptional, "xs:IDREF");
			this._attrDirection = new XmlAttribParameterDirection_tEnum(parent, "Direction", "bottom",  XmlElementUsage.xuOptionalWithDefaultValue, "ParameterDirection_t");
		
			// The capacity of 6 matches the six attributes. The order of the Add calls fixes the
			// order of the entries in ListOfAttributes, so add a new attribute both here and as a
			// field.
			this.ListOfAttributes = new List<XmlAttribBase>(6);
            this.ListOfAttributes.Add(this._attrId);
            this.ListOfAttributes.Add(this._attrFunctionParameterIdRef);
            this.ListOfAttributes.Add(this._attrName);
            this.ListOfAttributes.Add(this._attrEditor);
            this.ListOfAttributes.Add(this._attrRelativeTo);
			this.ListOfAttributes.Add(this._attrDirection);
        }
        #endregion Constructor

		#region Properties
        
		public XmlAttribId Id
		{
            get
            { 
                return this._attrId; 
            }
			set
            { 
                this._attrId = value; 
            }
        }
        
		public XmlAttribString FunctionParameterIdRef
		{
            get
            { 
                return this._attrFunctionParameterIdRef; 
            }
			set
            { 
                this._attrFunctionParameterIdRef = value; 
            }
        }
        
		public XmlAttribString Name
		{
            get
            { 
                return this._attrName; 
            }
			set
            { 
                this._attrName = value; 
            }
        }
        
		public XmlAttribString Editor
		{
            get
            { 
                return this._attrEditor; 
            }
			set
            { 
                this._attrEditor = value; 
            }
        }
        
		public XmlAttribRefId RelativeTo
		{
            get
            { 
                return this._attrRelativeTo; 
            }
			set
            { 
                this._attrRelativeTo = value; 
            }
        }
        
		public XmlAttribParameterDirection_tEnum Direction 
		{ 
			get 
			{ 
				return _attrDirection; 
			} 
			set 
			{ 
				_attrDirection = value; 
			} 
		}
		#endregion Properties
    } // Class ParameterItemTypeAttributeList

	/// <summary>
	/// A ParameterItem element with the attributes above and one child list of Property elements.
	/// It implements IParameterItem and IIdRo by reading values out of its attribute list and by
	/// copying the property list into an interface array.
	/// </summary>
	public class ParameterItemType : CustomElementBase, IParameterItem, IIdRo
	{
		protected PropertyTypeList _listPropertyType;
		#region Constructor
		/// <summary>
		/// Sets up the same attributes and child list as the other constructor, but it leaves
		/// _value unassigned here. Value then returns whatever the base constructor left in _value.
		/// </summary>
		public ParameterItemType() : base ("", "ParameterItem", "", ClassNameEnumeration.ParameterItemType) 
		{
			_attributeList = new ParameterItemTypeAttributeList(this);
			// The property list is created with 1 and 1 as its list bounds and xuOptional
			// as its usage. It is the only entry in _alElementList.
			_listPropertyType = new PropertyTypeList("", "Property", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPropertyType);
		}
		
		public ParameterItemType(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.ParameterItemType) 
		{
			_attributeList = new ParameterItemTypeAttributeList(this);
			// Only this constructor creates the value holder. Its default and usage come from the
			// element info of the owning list, and its schema type is "ParameterItem_t".
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ParameterItem_t");
			_listPropertyType = new PropertyTypeList("", "Property", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPropertyType);
		}

		#endregion Constructor
        
		#region Methods
		/// <summary>
		/// Delegates to the child PropertyTypeList. A property added after the first read of
		/// IParameterItem.Property does not appear in that cached array.
		/// </summary>
		public PropertyType AddNewProperty()
		{
			return _listPropertyType.AddNewProperty();
		}
        
		#endregion Methods
        
		#region Properties
		public PropertyTypeList Property { get { return _listPropertyType;}}
        
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString) _value;
			}
		}
		
		public ParameterItemTypeAttributeList Attributes
		{
			get
			{
				return (ParameterItemTypeAttributeList) _attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}

		/// <summary>
		/// Looks up IdDictionary with the FunctionParameterIdRef string. The "as" cast gives null
		/// when the stored object is not an ITemplateParameter. What an unknown key does depends on
		/// IdDictionary's indexer.
		/// </summary>
		public ITemplateParameter FunctionParameter => IdDictionary[Attributes.FunctionParameterIdRef.Value] as ITemplateParameter;

		public string Editor => Attributes.Editor.Value;

		public string RelativeTo => Attributes.RelativeTo.Value;

		/// <summary>
		/// Converts the Direction attribute's Value with ToString, so the interface sees a string
		/// and not the attribute type.
		/// </summary>
		public string Direction => Attributes.Direction.Value.ToString();
		public string Id => Attributes.Id.Value;

		#endregion Properties
        
		#region IParameterItem Member
        /// <summary>
        /// Cache for IParameterItem.Property. It stays null until the first read and is never
        /// cleared afterwards.
        /// </summary>
        private IParameterItemProperty[] _listIParameterItemProperty = null;
        
		IParameterItemProperty[] IParameterItem.Property
		{
			get
			{
                // Once built, the same array is returned on every read. For example, with 2
                // properties at the first read the array has length 2, and adding a third property
                // later still returns that length-2 array.
                if (_listIParameterItemProperty != null)
                { return _listIParameterItemProperty; }
                else
                {
			        // The array is sized from the current Count and filled index by index, so it
			        // keeps the order of the property list.
			        _listIParameterItemProperty = new IParameterItemProperty[_listPropertyType.Count];
			        for (int i = 0; i < _listPropertyType.Count;i++)
			        {
				        _listIParameterItemProperty[i] = _listPropertyType[i];
			        }
			        return _listIParameterItemProperty;
                }
			}
		}
		#endregion

	} // Class ParameterItemType


	/// <summary>
	/// Typed list for the ParameterPresentationDef element backed by ParameterPresentationDef1Type.
	/// Its element info allows 0 to 1 occurrences.
	/// </summary>
	public class ParameterPresentationDef1TypeList : CustomListBase
	{
		readonly CustomListElementInfos _listElementInfo;

		#region Constructor
        
		public ParameterPresentationDef1TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			// The bounds 0 and 1 are fixed here, independent of the minOccurs and maxOccurs passed
			// on to the base list.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterPresentationDef1Type, sPrefix, sElementName, sNamespaceURI, 
				typeof(ParameterPresentationDef1Type), sDefaultValue, elementUsage, 0, 1);
			AddElementInfo(_listElementInfo);
        }
		#endregion Constructor

		#region Properties
		
		/// <summary>
		/// No count check; test Count before calling First on a list that may be empty.
		/// </summary>
		public ParameterPresentationDef1Type First => (ParameterPresentationDef1Type) _list[0]; 

		public ParameterPresentationDef1Type this[int i] => (ParameterPresentationDef1Type) _list[i];
		#endregion 

		#region Methods
		/// <summary>
		/// Creates the child through AddNewObject and casts it to ParameterPresentationDef1Type.
		/// NewParameterPresentationDef does the same through NewObject.
		/// </summary>
		public ParameterPresentationDef1Type AddNewParameterPresentationDef()
		{
			return (ParameterPresentationDef1Type) AddNewObject(_listElementInfo.ElementName);
		}
        


		public ParameterPresentationDef1Type NewParameterPresentationDef()
		{
			return (ParameterPresentationDef1Type) NewObject(_listElementInfo.ElementName);
		}
		#endregion Methods
	}

	/// <summary>
	/// Attributes of the ParameterPresentationDef element: a required Id and a required Name. The
	/// Name's schema type is LanguageDependentString_t.
	/// </summary>
	public class ParameterPresentationDef1TypeAttributeList : AttributeList
	{
		#region Fields
        private XmlAttribId _attrId;        
        private XmlAttribString _attrName;

        #endregion Fields  
		#region Constructor
        public ParameterPresentationDef1TypeAttributeList(ElementBase parent)  : base (parent)
        {
            this._attrId = new XmlAttribId(parent, "Id", "",  XmlElementUsage.xuRequired, "xs:ID");
            this._attrName = new XmlAttribString(parent, "Name", "",  XmlElementUsage.xuRequired, "LanguageDependentString_t");
		
			// The capacity of 2 matches the two attributes, added in the order Id, then Name.
			this.ListOfAttributes = new List<XmlAttribBase>(2);
            this.ListOfAttributes.Add(this._attrId);
            this.ListOfAttributes.Add(this._attrName);
        }
        #endregion Constructor

		#region Properties
        
		public XmlAttribId Id
		{
            get
            { 
                return this._attrId; 
            }
			set
            { 
                this._attrId = value; 
            }
        }
        
		public XmlAttribString Name
		{
            get
            { 
                return this._attrName; 
            }
			set
            { 
                this._attrName = value; 
            }
        }
		#endregion Properties
    } // Class ParameterPresentationDef1TypeAttributeList

	/// <summary>
	/// A ParameterPresentationDef element holding one list of tab groups. It has the same XML
	/// element name and layout as ParameterPresentationDefType and differs only in the
	/// ClassNameEnumeration value it passes to the base class.
	/// </summary>
	public class ParameterPresentationDef1Type : CustomElementBase, IParameterPresentationDef, IIdRo
	{
		protected ParameterTabGroupTypeList _listParameterTabGroupType;
		#region Constructor
		/// <summary>
		/// Builds the attributes and the tab group list but no value holder. Only the
		/// ListElementInfos constructor assigns _value.
		/// </summary>
		public ParameterPresentationDef1Type() : base ("", "ParameterPresentationDef", "", ClassNameEnumeration.ParameterPresentationDef1Type) 
		{
			_attributeList = new ParameterPresentationDef1TypeAttributeList(this);
			// The tab group list is xuRequired with list bounds 1 and 1, and its element info in
			// ParameterTabGroupTypeList also demands exactly one tab group.
			_listParameterTabGroupType = new ParameterTabGroupTypeList("", "ParameterTabGroup", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listParameterTabGroupType);
		}
		
		public ParameterPresentationDef1Type(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.ParameterPresentationDef1Type) 
		{
			_attributeList = new ParameterPresentationDef1TypeAttributeList(this);
			// The value holder takes its default and usage from the owning list's element info,
			// with the schema type ParameterPresentationDef_t.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ParameterPresentationDef_t");
			_listParameterTabGroupType = new ParameterTabGroupTypeList("", "ParameterTabGroup", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listParameterTabGroupType);
		}

		#endregion Constructor
        
		#region Methods
		/// <summary>
		/// Delegates to the child list. Groups added after ParameterTabGroups was first read are
		/// missing from that cached array.
		/// </summary>
		public ParameterTabGroupType AddNewParameterTabGroup()
		{
			return _listParameterTabGroupType.AddNewParameterTabGroup();
		}
        
		#endregion Methods
        
		#region Properties
		public ParameterTabGroupTypeList ParameterTabGroup { get { return _listParameterTabGroupType;}}
        
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString) _value;
			}
		}
		
		public ParameterPresentationDef1TypeAttributeList Attributes
		{
			get
			{
				return (ParameterPresentationDef1TypeAttributeList) _attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}
		public string Id => Attributes.Id.Value;

		#endregion Properties
        
		#region IParameterPresentationDef Member
        private IParameterTabGroup[] _listIParameterTabGroup = null;
        
		/// <summary>
		/// Public, not an explicit interface member, so it is reachable on the class itself. The
		/// array is built from the tab group list on the first read and then reused on every later
		/// read.
		/// </summary>
		public IParameterTabGroup[] ParameterTabGroups
		{
			get
			{
                if (_listIParameterTabGroup != null)
                { return _listIParameterTabGroup; }
                else
                {
			        // The array is sized by the list Count at the time of the first read and
			        // filled in list order.
			        _listIParameterTabGroup = new IParameterTabGroup[_listParameterTabGroupType.Count];
			        for (int i = 0; i < _listParameterTabGroupType.Count;i++)
			        {
				        _listIParameterTabGroup[i] = _listParameterTabGroupType[i];
			        }
			        return _listIParameterTabGroup;
                }
			}
		}
		#endregion

	} // Class ParameterPresentationDef1Type


	/// <summary>
	/// Typed list for the ParameterPresentationDef element backed by ParameterPresentationDefType.
	/// Its element info allows 0 to 1 occurrences, the same as the Def1 list.
	/// </summary>
	public class ParameterPresentationDefTypeList : CustomListBase
	{
		readonly CustomListElementInfos _listElementInfo;

		#region Constructor
        
		public ParameterPresentationDefTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			// Registers ClassNameEnumeration.ParameterPresentationDefType together with
			// typeof(ParameterPresentationDefType). These two must agree for the casts in this
			// list to hold.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterPresentationDefType, sPrefix, sElementName, sNamespaceURI, 
				typeof(ParameterPresentationDefType), sDefaultValue, elementUsage, 0, 1);
			AddElementInfo(_listElementInfo);
        }
		#endregion Constructor

		#region Properties
		
		public ParameterPresentationDefType First => (ParameterPresentationDefType) _list[0]; 

		public ParameterPresentationDefType this[int i] => (ParameterPresentationDefType) _list[i];
		#endregion 

		#region Methods
		/// <summary>
		/// Creates through AddNewObject and casts the result. NewParameterPresentationDef uses
		/// NewObject with the same element name.
		/// </summary>
		public ParameterPresentationDefType AddNewParameterPresentationDef()
		{
			return (ParameterPresentationDefType) AddNewObject(_listElementInfo.ElementName);
		}
        


		public ParameterPresentationDefType NewParameterPresentationDef()
		{
			return (ParameterPresentationDefType) NewObject(_listElementInfo.ElementName);
		}
		#endregion Methods
	}

	/// <summary>
	/// Attributes of the ParameterPresentationDef element for ParameterPresentationDefType: a
	/// required Id and a required language-dependent Name, built the same way as the Def1 attribute
	/// list.
	/// </summary>
	public class ParameterPresentationDefTypeAttributeList : AttributeList
	{
		#region Fields
        private XmlAttribId _attrId;        
        private XmlAttribString _attrName;

        #endregion Fields  
		#region Constructor
        public ParameterPresentationDefTypeAttributeList(ElementBase parent)  : base (parent)
        {
            this._attrId = new XmlAttribId(parent, "Id", "",  XmlElementUsage.xuRequired, "xs:ID");
            this._attrName = new XmlAttribString(parent, "Name", "",  XmlElementUsage.xuRequired, "LanguageDependentString_t");
		
			this.ListOfAttributes = new List<XmlAttribBase>(2);
            this.ListOfAttributes.Add(this._attrId);
            this.ListOfAttributes.Add(this._attrName);
        }
        #endregion Constructor

		#region Properties
        
		public XmlAttribId Id
		{
            get
            { 
                return this._attrId; 
            }
			set
            { 
                this._attrId = value; 
            }
        }
        
		public XmlAttribString Name
		{
            get
            { 
                return this._attrName; 
            }
			set
            { 
                this._attrName = value; 
            }
        }
		#endregion Properties
    } // Class ParameterPresentationDefTypeAttributeList

	/// <summary>
	/// A ParameterPresentationDef element with one list of tab groups. Its construction and its
	/// cached ParameterTabGroups array follow ParameterPresentationDef1Type step for step.
	/// </summary>
	public class ParameterPresentationDefType : CustomElementBase, IParameterPresentationDef, IIdRo
	{
		protected ParameterTabGroupTypeList _listParameterTabGroupType;
		#region Constructor
		public ParameterPresentationDefType() : base ("", "ParameterPresentationDef", "", ClassNameEnumeration.ParameterPresentationDefType) 
		{
			_attributeList = new ParameterPresentationDefTypeAttributeList(this);
			_listParameterTabGroupType = new ParameterTabGroupTypeList("", "ParameterTabGroup", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listParameterTabGroupType);
		}
		
		public ParameterPresentationDefType(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.ParameterPresentationDefType) 
		{
			_attributeList = new ParameterPresentationDefTypeAttributeList(this);
			// The value holder exists only when the element is built from a ListElementInfos. The
			// parameterless constructor leaves _value to the base class.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ParameterPresentationDef_t");
			_listParameterTabGroupType = new ParameterTabGroupTypeList("", "ParameterTabGroup", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listParameterTabGroupType);
		}

		#endregion Constructor
        
		#region Methods
		public ParameterTabGroupType AddNewParameterTabGroup()
		{
			return _listParameterTabGroupType.AddNewParameterTabGroup();
		}
        
		#endregion Methods
        
		#region Properties
		public ParameterTabGroupTypeList ParameterTabGroup { get { return _listParameterTabGroupType;}}
        
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString) _value;
			}
		}
		
		public ParameterPresentationDefTypeAttributeList Attributes
		{
			get
			{
				return (ParameterPresentationDefTypeAttributeList) _attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}
		public string Id => Attributes.Id.Value;

		#endregion Properties
        
		#region IParameterPresentationDef Member
        private IParameterTabGroup[] _listIParameterTabGroup = null;
        
		/// <summary>
		/// Built on the first read and then reused. Tab groups added afterwards do not show up in
		/// the returned array.
		/// </summary>
		public IParameterTabGroup[] ParameterTabGroups
		{
			get
			{
                if (_listIParameterTabGroup != null)
                { return _listIParameterTabGroup; }
                else
                {
			        _listIParameterTabGroup = new IParameterTabGroup[_listParameterTabGroupType.Count];
			        for (int i = 0; i < _listParameterTabGroupType.Count;i++)
			        {
				        _listIParameterTabGroup[i] = _listParameterTabGroupType[i];
			        }
			        return _listIParameterTabGroup;
                }
			}
		}
		#endregion

	} // Class ParameterPresentationDefType


	/// <summary>
	/// Typed list of ParameterTabGroupCondition elements. Its element info allows 0 to 1
	/// occurrences, so a tab group holds at most one condition.
	/// </summary>
	public class ParameterTabGroupConditionTypeList : CustomListBase
	{
		readonly CustomListElementInfos _listElementInfo;

		#region Constructor
        
		public ParameterTabGroupConditionTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterTabGroupConditionType, sPrefix, sElementName, sNamespaceURI, 
				typeof(ParameterTabGroupConditionType), sDefaultValue, elementUsage, 0, 1);
			AddElementInfo(_listElementInfo);
        }
		#endregion Constructor

		#region Properties
		
		/// <summary>
		/// ParameterTabGroupType.Condition checks Count before calling this, so an empty list
		/// yields null there instead of an indexing error.
		/// </summary>
		public ParameterTabGroupConditionType First => (ParameterTabGroupConditionType) _list[0]; 

		public ParameterTabGroupConditionType this[int i] => (ParameterTabGroupConditionType) _list[i];
		#endregion 

		#region Methods
		/// <summary>
		/// Creates a condition through AddNewObject and casts it to ParameterTabGroupConditionType.
		/// NewParameterTabGroupCondition does the same through NewObject.
		/// </summary>
		public ParameterTabGroupConditionType AddNewParameterTabGroupCondition()
		{
			return (ParameterTabGroupConditionType) AddNewObject(_listElementInfo.ElementName);
		}
        


		public ParameterTabGroupConditionType NewParameterTabGroupCondition()
		{
			return (ParameterTabGroupConditionType) NewObject(_listElementInfo.ElementName);
		}
		#endregion Methods
	}

	/// <summary>
	/// Attributes that point at a class: ClassName and AssemblyPath are xuRequired with an empty
	/// schema type name, and Parameter is an optional xs:string.
	/// </summary>
	public class ParameterTabGroupConditionTypeAttributeList : AttributeList
	{
		#region Fields
        private XmlAttribString _attrClassName;        
        private XmlAttribString _attrAssemblyPath;        
        private XmlAttribString _attrParameter;

        #endregion Fields  
		#region Constructor
        public ParameterTabGroupConditionTypeAttributeList(ElementBase parent)  : base (parent)
        {
            this._attrClassName = new XmlAttribString(parent, "ClassName", "",  XmlElementUsage.xuRequired, "");
            this._attrAssemblyPath = new XmlAttribString(parent, "AssemblyPath", "",  XmlElementUsage.xuRequired, "");
            this._attrParameter = new XmlAttribString(parent, "Parameter", "",  XmlElementUsage.xuOptional, "xs:string");
		
			// The order ClassName, AssemblyPath, Parameter is the order of ListOfAttributes.
			// CompareTo uses a different order: AssemblyPath first.
			this.ListOfAttributes = new List<XmlAttribBase>(3);
            this.ListOfAttributes.Add(this._attrClassName);
            this.ListOfAttributes.Add(this._attrAssemblyPath);
            this.ListOfAttributes.Add(this._attrParameter);
        }
        #endregion Constructor

		#region Properties
        
		public XmlAttribString ClassName
		{
            get
            { 
                return this._attrClassName; 
            }
			set
            { 
                this._attrClassName = value; 
            }
        }
        
		public XmlAttribString AssemblyPath
		{
            get
            { 
                return this._attrAssemblyPath; 
            }
			set
            { 
                this._attrAssemblyPath = value; 
            }
        }
        
		public XmlAttribString Parameter
		{
            get
            { 
                return this._attrParameter; 
            }
			set
            { 
                this._attrParameter = value; 
            }
        }
		#endregion Properties
    } // Class ParameterTabGroupConditionTypeAttributeList

	/// <summary>
	/// A condition element with attributes only and no child lists. It acts as an IClassReference,
	/// and it orders and compares by its three attribute strings.
	/// </summary>
	public class ParameterTabGroupConditionType : CustomElementBase, IClassReference, IComparable
	{
        #region Constructor
		/// <summary>
		/// No _alElementList is built in either constructor, because the condition has no child
		/// elements.
		/// </summary>
		public ParameterTabGroupConditionType() : base ("", "ParameterTabGroupCondition", "", ClassNameEnumeration.ParameterTabGroupConditionType) 
		{
			_attributeList = new ParameterTabGroupConditionTypeAttributeList(this);
		}
		
		public ParameterTabGroupConditionType(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.ParameterTabGroupConditionType) 
		{
			_attributeList = new ParameterTabGroupConditionTypeAttributeList(this);
			// The value holder uses the ClassReference_t schema type and is only created when the
			// element is built from a ListElementInfos.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");
		}

		#endregion Constructor
        
		#region Properties
        
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString) _value;
			}
		}
		
		public ParameterTabGroupConditionTypeAttributeList Attributes
		{
			get
			{
				return (ParameterTabGroupConditionTypeAttributeList) _attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}
		#endregion Properties

		#region IClassReference Member
		/// <summary>
		/// Explicit interface implementation: on the class itself the class name is reached through
		/// Attributes.ClassName, or by casting to IClassReference. AssemblyPath and Parameter are
		/// public.
		/// </summary>
		string IClassReference.ClassName => Attributes.ClassName.Value;

		public string AssemblyPath => Attributes.AssemblyPath.Value;

		public string Parameter => Attributes.Parameter.Value;

		/// <summary>
		/// Returns -1 for null or for anything that is not an IClassReference. Otherwise it
		/// compares AssemblyPath, then ClassName, then Parameter with the culture-sensitive
		/// string.CompareTo, moving on only when the previous result is 0. Example: equal paths
		/// "a.dll", classes "X" and "Y" give a negative result and the parameters are never read. A
		/// null value on this side throws a NullReferenceException. A null on the other side makes
		/// string.CompareTo return 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			var oComparedTo = obj as IClassReference;
			var nResult = -1;
			if (oComparedTo != null)
			{
				nResult = Attributes.AssemblyPath.Value.CompareTo(oComparedTo.AssemblyPath);
				if (nResult == 0)
				{
					nResult = Attributes.ClassName.Value.CompareTo(oComparedTo.ClassName);
					if (nResult == 0)
					{
						nResult = Attributes.Parameter.Value.CompareTo(oComparedTo.Parameter);
					}
				}
			}
			return nResult;
		}

		/// <summary>
		/// Equal to any IClassReference, of any class, whose three strings compare as 0. Comparing
		/// with a non-reference object gives -1, so the result is false.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (CompareTo(obj) == 0);
		}

		public override int GetHashCode()
		{
			// XORs the hash codes of the same three strings that CompareTo uses. A null attribute
			// value throws here. Because of the XOR, swapping equal strings between fields leaves
			// the hash unchanged.
			return Attributes.ClassName.Value.GetHashCode() ^ Attributes.AssemblyPath.Value.GetHashCode() ^ Attributes.Parameter.Value.GetHashCode();
		}

		#endregion
	} // Class ParameterTabGroupConditionType


	/// <summary>
	/// Typed list of ParameterTabGroup elements. Its element info fixes both bounds at 1, unlike
	/// the other lists in this file, which start at 0.
	/// </summary>
	public class ParameterTabGroupTypeList : CustomListBase
	{
		readonly CustomListElementInfos _listElementInfo;

		#region Constructor
        
		public ParameterTabGroupTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterTabGroupType, sPrefix, sElementName, sNamespaceURI, 
				typeof(ParameterTabGroupType), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo(_listElementInfo);
        }
		#endregion Constructor

		#region Properties
		
		/// <summary>
		/// Most callers reach the single required tab group through First. It does no count check,
		/// so the list must already hold that group.
		/// </summary>
		public ParameterTabGroupType First => (ParameterTabGroupType) _list[0]; 

		public ParameterTabGroupType this[int i] => (ParameterTabGroupType) _list[i];
		#endregion 

		#region Methods
		/// <summary>
		/// Creates the tab group through AddNewObject and casts it. The presentation definitions
		/// expose this as their AddNewParameterTabGroup.
		/// </summary>
		public ParameterTabGroupType AddNewParameterTabGroup()
		{
			return (ParameterTabGroupType) AddNewObject(_listElementInfo.ElementName);
		}
        


		public ParameterTabGroupType NewParameterTabGroup()
		{
			return (ParameterTabGroupType) NewObject(_listElementInfo.ElementName);
		}
		#endregion Methods
	}

	/// <summary>
	/// Attributes of a tab group: required Id and Name, optional RelativeTo and DefaultPage
	/// references of type xs:IDREF, and a Direction that defaults to "bottom", the same as on
	/// ParameterItem.
	/// </summary>
	public class ParameterTabGroupTypeAttributeList : AttributeList
	{
		#region Fields
        private XmlAttribId _attrId;        
        private XmlAttribString _attrName;        
        private XmlAttribRefId _attrRelativeTo;        
		private XmlAttribParameterDirection_tEnum _attrDirection;        
        private XmlAttribRefId _attrDefaultPage;

        #endregion Fields  
		#region Constructor
        public ParameterTabGroupTypeAttributeList(ElementBase parent)  : base (parent)
        {
            this._attrId = new XmlAttribId(parent, "Id", "",  XmlElementUsage.xuRequired, "xs:ID");
            this._attrName = new XmlAttribString(parent, "Name", "",  XmlElementUsage.xuRequired, "LanguageDependentString_t");
            this._attrRelativeTo = new XmlAttribRefId(parent, "RelativeTo", "",  XmlElementUsage.xuOptional, "xs:IDREF");
			this._attrDirection = new XmlAttribParameterDirection_tEnum(parent, "Direction", "bottom",  XmlElementUsage.xuOptionalWithDefaultValue, "ParameterDirection_t");
            this._attrDefaultPage = new XmlAttribRefId(parent, "DefaultPage", "",  XmlElementUsage.xuOptional, "xs:IDREF");
		
			// The capacity of 5 matches the five attributes, added in declaration order.
			this.ListOfAttributes = new List<XmlAttribBase>(5);
            this.ListOfAttributes.Add(this._attrId);
            this.ListOfAttributes.Add(this._attrName);
            this.ListOfAttributes.Add(this._attrRelativeTo);
			this.ListOfAttributes.Add(this._attrDirection);
            this.ListOfAttributes.Add(this._attrDefaultPage);
        }
        #endregion Constructor

		#region Properties
        
		public XmlAttribId Id
		{
            get
            { 
                return this._attrId; 
            }
			set
            { 
                this._attrId = value; 
            }
        }
        
		public XmlAttribString Name
		{
            get
            { 
                return this._attrName; 
            }
			set
            { 
                this._attrName = value; 
            }
        }
        
		public XmlAttribRefId RelativeTo
		{
            get
            { 
                return this._attrRelativeTo; 
            }
			set
            { 
                this._attrRelativeTo = value; 
            }
        }
        
		public XmlAttribParameterDirection_tEnum Direction 
		{ 
			get 
			{ 
				return _attrDirection; 
			} 
			set 
			{ 
				_attrDirection = value; 
			} 
		}
        
		public XmlAttribRefId DefaultPage
		{
            get
            { 
                return this._attrDefaultPage; 
            }
			set
            { 
                this._attrDefaultPage = value; 
            }
        }
		#endregion Properties
    } // Class ParameterTabGroupTypeAttributeList

	/// <summary>
	/// A tab group element with a list of tab pages and a list holding at most one condition. Its
	/// read-only properties expose the attribute values and the condition, and return the three
	/// size values as empty strings.
	/// </summary>
	public class ParameterTabGroupType : CustomElementBase, IParameterTabGroup, IParameterPresentationBaseItemTemplate, IIdRo
	{
		protected ParameterTabPageTypeList _listParameterTabPageType;
		protected ParameterTabGroupConditionTypeList _listParameterTabGroupConditionType;
		#region Constructor
		public ParameterTabGroupType() : base ("", "ParameterTabGroup", "", ClassNameEnumeration.ParameterTabGroupType) 
		{
			_attributeList = new ParameterTabGroupTypeAttributeList(this);
			// Pages come first and the condition list second in _alElementList. Both lists use
			// xuOptional with list bounds 1 and 1.
			_listParameterTabPageType = new ParameterTabPageTypeList("", "ParameterTabPage", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listParameterTabGroupConditionType = new ParameterTabGroupConditionTypeList("", "ParameterTabGroupCondition", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(2);
			_alElementList.Add(_listParameterTabPageType);
			_alElementList.Add(_listParameterTabGroupConditionType);
		}
		
		public ParameterTabGroupType(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.ParameterTabGroupType) 
		{
			_attributeList = new ParameterTabGroupTypeAttributeList(this);
			// Unlike the other element types here, the value holder gets an empty schema type
			// name.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listParameterTabPageType = new ParameterTabPageTypeList("", "ParameterTabPage", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listParameterTabGroupConditionType = new ParameterTabGroupConditionTypeList("", "ParameterTabGroupCondition", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(2);
			_alElementList.Add(_listParameterTabPageType);
			_alElementList.Add(_listParameterTabGroupConditionType);
		}

		#endregion Constructor
        
		#region Methods
		public ParameterTabPageType AddNewParameterTabPage()
		{
			return _listParameterTabPageType.AddNewParameterTabPage();
		}
        
		public ParameterTabGroupConditionType AddNewParameterTabGroupCondition()
		{
			return _listParameterTabGroupConditionType.AddNewParameterTabGroupCondition();
		}
        
		#endregion Methods
        
		#region Properties
		public ParameterTabPageTypeList ParameterTabPage { get { return _listParameterTabPageType;}}
		public ParameterTabGroupConditionTypeList ParameterTabGroupCondition { get { return _listParameterTabGroupConditionType;}}
        
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString) _value;
			}
		}
		
		public ParameterTabGroupTypeAttributeList Attributes
		{
			get
			{
				return (ParameterTabGroupTypeAttributeList) _attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}
		public string Id => Attributes.Id.Value;
		public string RelativeTo => Attributes.RelativeTo.Value;
		public string Direction => Attributes.Direction.Value.ToString();

		/// <summary>
		/// Null when the condition list is empty, otherwise its first and only entry, returned as
		/// IClassReference.
		/// </summary>
		public IClassReference Condition => ParameterTabGroupCondition.Count == 0 ? null : ParameterTabGroupCondition.First;

		/// <summary>
		/// SizeConstraints, MinimumSize and MaximumSize always return an empty string; no attribute
		/// backs them.
		/// </summary>
		public string SizeConstraints => "";

		public string MinimumSize => "";

		public string MaximumSize => "";

		/// <summary>
		/// Returns the raw IDREF string from the attribute. Nothing here resolves it to a page
		/// object.
		/// </summary>
		public string DefaultPage => Attributes.DefaultPage.Value;

		#endregion Properties
        
		#region IParameterTabGroup Member
        /// <summary>
        /// Unlike the other interface arrays in this file, this field is overwritten on every read.
        /// It only holds the most recently built array.
        /// </summary>
        private IParameterTabPage[] _pages = null;
        
		IParameterTabPage[] IParameterTabGroup.ParameterTabPage
		{
			get
			{
				{
					// A new array is built on each call, so pages added after an earlier read do
					// show up. For example, with 3 pages the first read gives length 3, and after
					// adding a fourth page the next read gives length 4.
					_pages = new IParameterTabPage[ParameterTabPage.Count];
					var i = 0;
					// Walks ElementList in its enumeration order, with the foreach casting each
					// entry to ParameterTabPageType. An entry of another type throws an
					// InvalidCastException.
					foreach (ParameterTabPageType oParameterTabPage in ParameterTabPage.ElementList)
					{
						_pages[i++] = oParameterTabPage;
					}
					return _pages;
				}
			}
		}
		#endregion
	} // Class ParameterTabGroupType
}
