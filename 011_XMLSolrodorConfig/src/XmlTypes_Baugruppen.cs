/*
 * Maps an XML configuration schema onto classes: each element gets a list class that creates and
 * indexes it through CustomListBase, an attribute list class that builds typed attribute objects
 * and registers them in ListOfAttributes, and an element class that puts an attribute list, an
 * optional value attribute and its child lists into the CustomElementBase fields. The tree is
 * built top-down. SolrodorConfig owns lists for Devices, Group, Scene and Function, GroupType owns a
 * Device list, PortType owns Ballast and CouplerDevice lists, and SceneType owns a Ballast list.
 * Each child list receives its owning element as parent. Callers add children through the AddNew
 * methods on an element, which forward to the matching list, and read them back through First or
 * the indexer. XmlAttribRegulationEnum converts a regulation attribute between its enum value and
 * its string form by position in a string table.
 */
using System;
using System.Collections.Generic;

using XmlLib;

namespace XMLSolrodorConfig
{



	#region XmlType Classes as equal to baugruppen.xsd (13.12.2013)


	/// <summary>
	/// List-Class for the elements Group
	/// </summary>
	public class Group1TypeList: CustomListBase
	{
		/// <summary>
		/// Describes the one kind of child this list holds: element name, namespace, CLR type
		/// Group1Type and default value. It is set once in the constructor and reused by
		/// AddNewGroup and NewGroup, so both create elements under the same name.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public Group1TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
		: base (parent, minOccurs, maxOccurs)
		{
			// The occurrence bounds stored in the element info are fixed at 0 and int.MaxValue.
			// The minOccurs and maxOccurs arguments go only to the base list constructor, so
			// passing 1 and 1 does not change these stored bounds.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Group1Type, sPrefix, sElementName, sNamespaceURI, typeof (Group1Type), sDefaultValue, elementUsage, 0, int.MaxValue);
		  // Hands the info to the base list. AddNewGroup and NewGroup later pass only the element
		  // name to the base, so they need this registration to have happened in the constructor.
		  base.AddElementInfo(_listElementInfo);	
		}
		#endregion Class Factory

		/// <summary>
		/// get the first element of the list
		/// </summary>
		public Group1Type First
		{
			// Indexes _list directly with no count check, so First on an empty list fails at the
			// indexer. The cast throws InvalidCastException if the stored object is not a
			// Group1Type.
			get{return (Group1Type)_list[0];}
		}

		/// <summary>
		/// Index operator to get the element i of the list
		/// </summary>
		/// <param name="i">index for element</param>
		/// <returns>the i.element of the list</returns>
		public Group1Type this[int i]
		{
			// Same unchecked access as First, for any position i; the caller must keep i below the
			// number of elements already in the list.
			get { return (Group1Type)_list[i];}
		}

		/// <summary>
		///  add new Element Group in the list
		/// </summary>
		/// <returns>Element Group</returns>
		public Group1Type AddNewGroup()
		{
			// Passes the registered element name to the base AddNewObject and casts the result,
			// which expects the base to have produced the type registered in the constructor,
			// typeof(Group1Type).
			return (Group1Type)base.AddNewObject(_listElementInfo.ElementName);
		}
		/// <summary>
		///  create new Element Group 
		/// </summary>
		/// <returns></returns>
		public Group1Type NewGroup()
		{ 
			// Uses the base NewObject instead of AddNewObject; both receive the same registered
			// element name and both results are cast to Group1Type.
			return (Group1Type)base.NewObject(_listElementInfo.ElementName);
		}
		
	}

	/// <summary>
	/// Attribute List Class for the element Group
	/// </summary>
	public class Group1TypeAttributeList : AttributeList
	{
		/// <summary>
		/// The only attribute of this kind of Group element; it holds a reference rather than an
		/// identifier of its own.
		/// </summary>
		XmlAttribRefId _attrIdRef;


		/// <summary>
		/// Builds each attribute object with the owning element as parent, then registers it in
		/// ListOfAttributes; the attribute list classes below follow the same two steps.
		/// </summary>
		public Group1TypeAttributeList(ElementBase parent)
		: base (parent)
		{
			// Required and typed xs:IDREF, so in a schema-valid document its value must equal an
			// xs:ID value elsewhere in the same document. GroupType and SceneType below declare
			// such Id attributes.
			_attrIdRef				= new XmlAttribRefId(parent, "IdRef", "", XmlElementUsage.xuRequired, "xs:IDREF");

			// Capacity 1 matches the single attribute. The list holds the same object as
			// _attrIdRef, so values set through IdRef show up in the list.
			base.ListOfAttributes = new List<XmlAttribBase>(1);
			base.ListOfAttributes.Add(_attrIdRef);
		}
		public XmlAttribRefId IdRef
		{
			get{return _attrIdRef;}
			// Assigning a new object here changes only the field; the object added to
			// ListOfAttributes in the constructor stays in that list.
			set{_attrIdRef = value;}
		}
	}

	/// <summary>
	/// Element Class for Group
	/// </summary>
	public class Group1Type: CustomElementBase
	{
		

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public Group1Type()
		:base("", "Group", "", ClassNameEnumeration.Group1Type)
		{
			// The attribute list gets this element as parent, so IdRef belongs to this instance.
			// No child lists are set up, because this kind of Group has no children.
			_attributeList = new Group1TypeAttributeList(this); // add class of AttributeList
		}


		/// <summary>
		/// Constructor with parameter
		/// </summary>
		/// <param name="elementInfos"></param>
		public Group1Type(ListElementInfos elementInfos)
		:base(elementInfos, ClassNameEnumeration.Group1Type)
		{
			_attributeList = new Group1TypeAttributeList(this); // add class of AttributeList

			// Only this constructor creates the value attribute, seeded from the list's default
			// value and usage. After the parameterless constructor, _value is whatever the base
			// left there, and Value casts it as it is.
			_value							= new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}
		#endregion Class Factory

		public XmlAttribString Value
		{
			// Casts the base field _value. Every constructor in this document that assigns _value
			// uses XmlAttribString, so the cast holds for elements built through the
			// ListElementInfos constructor.
			get{return (XmlAttribString)_value;}
		}

		/// <summary>
		/// Property for the AttributeList
		/// </summary>
		public Group1TypeAttributeList Attributes
		{
			// Casts the shared base field; the setter accepts only a Group1TypeAttributeList,
			// which keeps this cast valid.
			get{return (Group1TypeAttributeList)_attributeList;}
			set{_attributeList = value;}
		}
	}

	#region GroupType
	/// <summary>
	/// List-Class for the elements Group
	/// </summary>
	public class GroupTypeList : CustomListBase
	{
		/// <summary>
		/// Element info for GroupType children. It is registered once in the constructor and read
		/// by both create methods.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public GroupTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
		: base(parent, minOccurs, maxOccurs)
		{
			// The stored bounds are again fixed at 0 and int.MaxValue, independent of the
			// minOccurs and maxOccurs passed in, which reach only the base list.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.GroupType, sPrefix, sElementName, sNamespaceURI, typeof(GroupType), sDefaultValue, elementUsage, 0, int.MaxValue);
			base.AddElementInfo(_listElementInfo);
		}
		#endregion Class Factory

		/// <summary>
		/// get the first element of the list
		/// </summary>
		public GroupType First
		{
			// No emptiness check; callers reading First need at least one Group in the list.
			get { return (GroupType)_list[0]; }
		}

		/// <summary>
		/// Index operator to get the element i of the list
		/// </summary>
		/// <param name="i">index for element</param>
		/// <returns>the i.element of the list</returns>
		public GroupType this[int i]
		{
			get { return (GroupType)_list[i]; }
		}

		/// <summary>
		///  add new Element Group in the list
		/// </summary>
		/// <returns>Element Group</returns>
		public GroupType AddNewGroup()
		{
			// Creates through the base, using the name given at construction, and casts the
			// result. When the list is built by SolrodorConfig that name is "Group".
			return (GroupType)base.AddNewObject(_listElementInfo.ElementName);
		}
		/// <summary>
		///  create new Element Group 
		/// </summary>
		/// <returns></returns>
		public GroupType NewGroup()
		{
			// Goes through the base NewObject with the same registered name as AddNewGroup.
			return (GroupType)base.NewObject(_listElementInfo.ElementName);
		}

	}

	/// <summary>
	/// Attribute List Class for the element Group
	/// </summary>
	public class GroupTypeAttributeList : AttributeList
	{
		/// <summary>
		/// Identifier of the group; Name below is its optional display name.
		/// </summary>
		XmlAttribId _attrId;
		XmlAttribString _attrName;


		/// <summary>
		/// Same pattern as the other attribute lists: create the attribute objects with the owning
		/// element as parent, then register them.
		/// </summary>
		public GroupTypeAttributeList(ElementBase parent)
		: base(parent)
		{
			// Required and typed xs:ID, so in a valid document its value must be unique among all
			// xs:ID attributes, Scene Ids included. It is the kind of value an xs:IDREF attribute
			// such as Group1Type.IdRef points to.
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuOptional, "xs:string");

			// Id is added before Name, and ListOfAttributes keeps that order.
			base.ListOfAttributes = new List<XmlAttribBase>(2);
			base.ListOfAttributes.Add(_attrId);
			base.ListOfAttributes.Add(_attrName);
		}
		public XmlAttribId Id
		{
			get { return _attrId; }
			set { _attrId = value; }
		}
		public XmlAttribString Name
		{
			get { return _attrName; }
			set { _attrName = value; }
		}
	}

	/// <summary>
	/// Element Class for Group
	/// </summary>
	public class GroupType : CustomElementBase
	{
		#region List Child elements
		/// <summary>
		/// Holds the Device children of this group. The same list object is exposed through Device
		/// and entered in _alElementList.
		/// </summary>
		protected DeviceTypeList _listDeviceType;
		#endregion List Child elements

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public GroupType()
		: base("", "Group", "", ClassNameEnumeration.GroupType)
		{
			// Attribute list first, then the child list, each given this element as parent.
			_attributeList = new GroupTypeAttributeList(this); // add class of AttributeList

			//  List Child elements
			_listDeviceType = new DeviceTypeList("", "Device", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			// _alElementList gathers the element's child lists in one place. Only the Device list
			// is entered, with Required usage and bounds 1 and 1 for the base list.
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listDeviceType);
		}


		/// <summary>
		/// Constructor with parameter
		/// </summary>
		/// <param name="elementInfos"></param>
		public GroupType(ListElementInfos elementInfos)
		: base(elementInfos, ClassNameEnumeration.GroupType)
		{
			_attributeList = new GroupTypeAttributeList(this); // add class of AttributeList

			// As in Group1Type, only this constructor creates the value attribute from the list's
			// default value and usage.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

			//  List Child elements
			_listDeviceType = new DeviceTypeList("", "Device", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listDeviceType);
		}
		#endregion Class Factory

		/// <summary>
		/// Forwards to the Device list, which was constructed with this group as its parent, and
		/// returns the device that list creates.
		/// </summary>
		public DeviceType AddNewDevice()
		{
			return _listDeviceType.AddNewDevice();
		}

		/// <summary>
		/// Returns the list object itself, so callers read devices with First or the indexer on it.
		/// </summary>
		public DeviceTypeList Device
		{
			get { return _listDeviceType; }
		}

		public XmlAttribString Value
		{
			get { return (XmlAttribString)_value; }
		}

		/// <summary>
		/// Property for the AttributeList
		/// </summary>
		public GroupTypeAttributeList Attributes
		{
			// Casts the base field, kept valid by the typed setter.
			get { return (GroupTypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
	}
	#endregion GroupType
	#region SolrodorConfig
	/// <summary>
	/// List-Class for the elements SolrodorConfig
	/// </summary>
	public class SolrodorConfigList : CustomListBase
	{
		/// <summary>
		/// Element info for the SolrodorConfig element, registered once in the constructor.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public SolrodorConfigList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
		: base (parent, minOccurs, maxOccurs)
		{
			// The stored bounds here are 1 and 1, not 0 and int.MaxValue as for groups and scenes.
			// As elsewhere, the constructor's own minOccurs and maxOccurs go only to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.SolrodorConfig, sPrefix, sElementName, sNamespaceURI, typeof (SolrodorConfig), sDefaultValue, elementUsage, 1, 1);
		  base.AddElementInfo(_listElementInfo);	
		}
		#endregion Class Factory

		/// <summary>
		/// get the first element of the list
		/// </summary>
		public SolrodorConfig First
		{
			// Unchecked access to the first entry, the usual way to reach the single SolrodorConfig the
			// stored bounds describe; it fails on an empty list.
			get{return (SolrodorConfig)_list[0];}
		}

		/// <summary>
		/// Index operator to get the element i of the list
		/// </summary>
		/// <param name="i">index for element</param>
		/// <returns>the i.element of the list</returns>
		public SolrodorConfig this[int i]
		{
			get { return (SolrodorConfig)_list[i];}
		}

		/// <summary>
		///  add new Element SolrodorConfig in the list
		/// </summary>
		/// <returns>Element SolrodorConfig</returns>
		public SolrodorConfig AddNewSolrodorConfig()
		{
			// Creates through the base by the registered name and casts to SolrodorConfig.
			return (SolrodorConfig)base.AddNewObject(_listElementInfo.ElementName);
		}
		/// <summary>
		///  create new Element SolrodorConfig 
		/// </summary>
		/// <returns></returns>
		public SolrodorConfig NewSolrodorConfig()
		{ 
			// Base NewObject with the same name; the result is cast to SolrodorConfig.
			return (SolrodorConfig)base.NewObject(_listElementInfo.ElementName);
		}
		
	}

	/// <summary>
	/// Attribute List Class for the element SolrodorConfig
	/// </summary>
	public class SolrodorConfigAttributeList : AttributeList
	{
		/// <summary>
		/// The two namespace attributes: the first pairs the xmlns prefix with the local name xsi,
		/// which XML treats as declaring the xsi prefix, and the second is
		/// xsi:noNamespaceSchemaLocation.
		/// </summary>
		XmlAttribNamespaceString _attrxsi;
		XmlAttribNamespaceString _attrnoNamespaceSchemaLocation;
		/// <summary>
		/// Header attributes. CreatorName, ProjectName and Date are Required, and every other
		/// attribute of this element is Optional.
		/// </summary>
		XmlAttribString _attrCreatorName;
		XmlAttribString _attrProjectName;
		XmlAttribDateTime _attrDate;
		XmlAttribString _attrBuildCT;
		XmlAttribString _attrBuildDP;
		/// <summary>
		/// Four optional integer fade attributes, none with a default value.
		/// </summary>
		XmlAttribInteger _attrFadeRate;
		XmlAttribInteger _attrFadeInTime;
		XmlAttribInteger _attrFadeOutTime;
		XmlAttribInteger _attrFadeOutTimePir;
		XmlAttribString _attrGTIN;


		public SolrodorConfigAttributeList(ElementBase parent)
		: base (parent)
		{
			// Builds the xmlns:xsi declaration, binding the xsi prefix to the XML Schema instance
			// namespace so that the prefix used on the next line is declared in the document.
			_attrxsi = new XmlAttribNamespaceString(parent, "xmlns", "http://www.w3.org/2000/xmlns/", "xsi", "", XmlElementUsage.xuOptional, "xs:string");
			// xsi:noNamespaceSchemaLocation in the XML Schema instance namespace. It relies on the
			// xsi prefix declared above, and both are optional with an empty default.
			_attrnoNamespaceSchemaLocation = new XmlAttribNamespaceString(parent, "xsi", "http://www.w3.org/2001/XMLSchema-instance", "noNamespaceSchemaLocation", "", XmlElementUsage.xuOptional, "xs:string");
			_attrCreatorName			= new XmlAttribString(parent, "CreatorName", "", XmlElementUsage.xuRequired, "xs:string");
			_attrProjectName			= new XmlAttribString(parent, "ProjectName", "", XmlElementUsage.xuRequired, "xs:string");
			// Date gets its own dateTime attribute class and the xs:dateTime schema type, unlike
			// the string header fields around it.
			_attrDate					= new XmlAttribDateTime(parent, "Date", "", XmlElementUsage.xuRequired, "xs:dateTime");
			_attrBuildCT				= new XmlAttribString(parent, "BuildCT", "", XmlElementUsage.xuOptional, "xs:string");
			_attrBuildDP				= new XmlAttribString(parent, "BuildDP", "", XmlElementUsage.xuOptional, "xs:string");
			_attrFadeRate				= new XmlAttribInteger(parent, "FadeRate", "", XmlElementUsage.xuOptional, "");
			_attrFadeInTime				= new XmlAttribInteger(parent, "FadeInTime", "", XmlElementUsage.xuOptional, "");
			_attrFadeOutTime			= new XmlAttribInteger(parent, "FadeOutTime", "", XmlElementUsage.xuOptional, "");
			_attrFadeOutTimePir			= new XmlAttribInteger(parent, "FadeOutTimePir", "", XmlElementUsage.xuOptional, "");
			_attrGTIN					= new XmlAttribString(parent, "GTIN", "", XmlElementUsage.xuOptional, "xs:string");

			// Capacity 12 equals the number of attributes added below. The order differs from the
			// field order: the ten header attributes come first and the two namespace attributes
			// last, and ListOfAttributes keeps this order.
			base.ListOfAttributes = new List<XmlAttribBase>(12);
			base.ListOfAttributes.Add(_attrCreatorName);
			base.ListOfAttributes.Add(_attrProjectName);
			base.ListOfAttributes.Add(_attrDate);
			base.ListOfAttributes.Add(_attrBuildCT);
			base.ListOfAttributes.Add(_attrBuildDP);
			base.ListOfAttributes.Add(_attrFadeRate);
			base.ListOfAttributes.Add(_attrFadeInTime);
			base.ListOfAttributes.Add(_attrFadeOutTime);
			base.ListOfAttributes.Add(_attrFadeOutTimePir);
			base.ListOfAttributes.Add(_attrGTIN);
			base.ListOfAttributes.Add(_attrxsi);
			base.ListOfAttributes.Add(_attrnoNamespaceSchemaLocation);
		}
		public XmlAttribNamespaceString xsi
		{
			get{return _attrxsi;}
			set{_attrxsi = value;}
		}
		public XmlAttribNamespaceString noNamespaceSchemaLocation
		{
			get{return _attrnoNamespaceSchemaLocation;}
			set{_attrnoNamespaceSchemaLocation = value;}
		}
		public XmlAttribString CreatorName
		{
			get{return _attrCreatorName;}
			set{_attrCreatorName = value;}
		}
		public XmlAttribString ProjectName
		{
			get{return _attrProjectName;}
			set{_attrProjectName = value;}
		}
		public XmlAttribDateTime Date
		{
			get{return _attrDate;}
			set{_attrDate = value;}
		}
		public XmlAttribString BuildCT
		{
			get{return _attrBuildCT;}
			set{_attrBuildCT = value;}
		}
		public XmlAttribString BuildDP
		{
			get{return _attrBuildDP;}
			set{_attrBuildDP = value;}
		}
		public XmlAttribInteger FadeRate
		{
			get{return _attrFadeRate;}
			set{_attrFadeRate = value;}
		}
		public XmlAttribInteger FadeInTime
		{
			get{return _attrFadeInTime;}
			set{_attrFadeInTime = value;}
		}
		public XmlAttribInteger FadeOutTime
		{
			get{return _attrFadeOutTime;}
			set{_attrFadeOutTime = value;}
		}
		public XmlAttribInteger FadeOutTimePir
		{
			get{return _attrFadeOutTimePir;}
			set{_attrFadeOutTimePir = value;}
		}
		public XmlAttribString GTIN
		{
			get{return _attrGTIN;}
			set{_attrGTIN = value;}
		}
		
	}

	/// <summary>
	/// Element Class for SolrodorConfig
	/// </summary>
	public class SolrodorConfig: CustomElementBase
	{
		#region List Child elements
		/// <summary>
		/// The four child lists of the configuration. Each receives this element as parent and is
		/// also entered in _alElementList.
		/// </summary>
		protected DevicesTypeList _listDevicesType;
		protected GroupTypeList _listGroupType;
		protected SceneTypeList _listSceneType;
		protected FunctionTypeList _listFunctionType;
		#endregion List Child elements

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public SolrodorConfig()
		:base("", "SolrodorConfig", "", ClassNameEnumeration.SolrodorConfig)
		{
			_attributeList = new SolrodorConfigAttributeList(this); // add class of AttributeList

			//  List Child elements
			_listDevicesType = new DevicesTypeList("", "Devices", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			// Devices is Required, while Group, Scene and Function are Optional. All four pass 1
			// and 1 to their base list, and the bounds inside each list class are set there
			// separately, for example 0 to int.MaxValue for Group and Scene.
			_listGroupType = new GroupTypeList("", "Group", "", "", XmlElementUsage.xuOptional ,this, 1, 1);
			_listSceneType = new SceneTypeList("", "Scene", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listFunctionType = new FunctionTypeList("", "Function", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			// The order of _alElementList is Devices, Group, Scene, Function, the same in both
			// constructors; both must be changed together when a child list is added.
			_alElementList = new List<ListBase>(4); 
			_alElementList.Add(_listDevicesType);
			_alElementList.Add(_listGroupType);
			_alElementList.Add(_listSceneType);
			_alElementList.Add(_listFunctionType);
		}


		/// <summary>
		/// Constructor with parameter
		/// </summary>
		/// <param name="elementInfos"></param>
		public SolrodorConfig(ListElementInfos elementInfos)
		:base(elementInfos, ClassNameEnumeration.SolrodorConfig)
		{
			_attributeList = new SolrodorConfigAttributeList(this); // add class of AttributeList

			// Only this constructor creates the value attribute, as in the other element classes.
			_value							= new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

			//  List Child elements
			_listDevicesType = new DevicesTypeList("", "Devices", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_listGroupType = new GroupTypeList("", "Group", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listSceneType = new SceneTypeList("", "Scene", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listFunctionType = new FunctionTypeList("", "Function", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(4); 
			_alElementList.Add(_listDevicesType);
			_alElementList.Add(_listGroupType);
			_alElementList.Add(_listSceneType);
			_alElementList.Add(_listFunctionType);
		}
		#endregion Class Factory

		/// <summary>
		/// Each AddNew method forwards to the matching list and returns that list's new element
		/// directly, so the caller fills in its attributes and children on the returned object.
		/// </summary>
		public DevicesType AddNewDevices()
		{
			return _listDevicesType.AddNewDevices();
		}
		public GroupType AddNewGroup()
		{
			return _listGroupType.AddNewGroup();
		}
		public SceneType AddNewScene()
		{
			return _listSceneType.AddNewScene();
		}
		public FunctionType AddNewFunction()
		{
			return _listFunctionType.AddNewFunction();
		}

		/// <summary>
		/// These properties return the list objects themselves, not copies; children are read
		/// through First or the indexer on them.
		/// </summary>
		public DevicesTypeList Devices
		{
			get{return _listDevicesType;}
		}
		public GroupTypeList Group
		{
			get{return _listGroupType;}
		}
		public SceneTypeList Scene
		{
			get{return _listSceneType;}
		}
		public FunctionTypeList Function
		{
			get{return _listFunctionType;}
		}

		public XmlAttribString Value
		{
			get{return (XmlAttribString)_value;}
		}

		/// <summary>
		/// Property for the AttributeList
		/// </summary>
		public SolrodorConfigAttributeList Attributes
		{
			get{return (SolrodorConfigAttributeList)_attributeList;}
			set{_attributeList = value;}
		}
	}
	#endregion SolrodorConfig

	#region PortType
	/// <summary>
	/// List-Class for the elements Port
	/// </summary>
	public class PortTypeList : CustomListBase
	{
		/// <summary>
		/// Element info for Port children, registered once in the constructor.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public PortTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The stored bounds are 0 and 4, the only finite upper bound above 1 in this document.
			// minOccurs and maxOccurs still go only to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.PortType, sPrefix, sElementName, sNamespaceURI, typeof(PortType), sDefaultValue, elementUsage, 0, 4);
			base.AddElementInfo(_listElementInfo);
		}
		#endregion Class Factory

		/// <summary>
		/// get the first element of the list
		/// </summary>
		public PortType First
		{
			// No count check; there must be at least one port in the list.
			get { return (PortType)_list[0]; }
		}

		/// <summary>
		/// Index operator to get the element i of the list
		/// </summary>
		/// <param name="i">index for element</param>
		/// <returns>the i.element of the list</returns>
		public PortType this[int i]
		{
			// The caller must keep i below the current number of ports.
			get { return (PortType)_list[i]; }
		}

		/// <summary>
		///  add new Element Port in the list
		/// </summary>
		/// <returns>Element Port</returns>
		public PortType AddNewPort()
		{
			// Creates through the base by the registered name, "Port" when the list is built with
			// that name, and casts the result.
			return (PortType)base.AddNewObject(_listElementInfo.ElementName);
		}
		/// <summary>
		///  create new Element Port 
		/// </summary>
		/// <returns></returns>
		public PortType NewPort()
		{
			// Base NewObject with the same registered name, cast to PortType.
			return (PortType)base.NewObject(_listElementInfo.ElementName);
		}

	}

	/// <summary>
	/// Attribute List Class for the element Port
	/// </summary>
	public class PortTypeAttributeList : AttributeList
	{
		/// <summary>
		/// The port's only attribute; its value also feeds SolrodorConfigType and GetID below.
		/// </summary>
		XmlAttribInteger _attrPortNumber;


		/// <summary>
		/// Creates the single PortNumber attribute with the port as parent and registers it.
		/// </summary>
		public PortTypeAttributeList(ElementBase parent)
		: base(parent)
		{
			// Required and typed xs:int.
			_attrPortNumber = new XmlAttribInteger(parent, "PortNumber", "", XmlElementUsage.xuRequired, "xs:int");

			base.ListOfAttributes = new List<XmlAttribBase>(1);
			base.ListOfAttributes.Add(_attrPortNumber);
		}
		public XmlAttribInteger PortNumber
		{
			get { return _attrPortNumber; }
			set { _attrPortNumber = value; }
		}
	}

	/// <summary>
	/// Element Class for PortTyp
	/// </summary>
	public class PortType : CustomElementBase
	{
		#region List Child elements
		/// <summary>
		/// Ballast and CouplerDevice children, both Optional; _alElementList lists Ballast before
		/// CouplerDevice in both constructors.
		/// </summary>
		protected BallastTypeList _listBallastType;
		protected CouplerDeviceTypeList _listCouplerDeviceType;
		#endregion List Child elements

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public PortType()
			: base("", "Port", "", ClassNameEnumeration.PortType)
		{
			// Attribute list first, so PortNumber exists before any caller reads SolrodorConfigType.
			_attributeList = new PortTypeAttributeList(this); // add class of AttributeList

			//  List Child elements
			_listBallastType = new BallastTypeList("", "Ballast", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listCouplerDeviceType = new CouplerDeviceTypeList("", "CouplerDevice", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(2);
			_alElementList.Add(_listBallastType);
			_alElementList.Add(_listCouplerDeviceType);
		}


		/// <summary>
		/// Constructor with parameter
		/// </summary>
		/// <param name="elementInfos"></param>
		public PortType(ListElementInfos elementInfos)
			: base(elementInfos, ClassNameEnumeration.PortType)
		{
			_attributeList = new PortTypeAttributeList(this); // add class of AttributeList

			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

			//  List Child elements
			_listBallastType = new BallastTypeList("", "Ballast", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listCouplerDeviceType = new CouplerDeviceTypeList("", "CouplerDevice", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(2);
			_alElementList.Add(_listBallastType);
			_alElementList.Add(_listCouplerDeviceType);
		}
		#endregion Class Factory
		/// <summary>
		/// add new Element Ballast in the list
		/// </summary>
		/// <returns>Element Ballast</returns>
		public BallastType AddNewBallast()
		{
			// Forwards to the Ballast list, which was constructed with this port as parent.
			return _listBallastType.AddNewBallast();
		}
		public CouplerDeviceType AddNewCouplerDevice()
		{
			// Forwards to the CouplerDevice list, also constructed with this port as parent.
			return _listCouplerDeviceType.AddNewCouplerDevice();
		}

		/// <summary>
		/// Returns the list object itself; its First and indexer give the ballasts.
		/// </summary>
		public BallastTypeList Ballast
		{
			get { return _listBallastType; }
		}
		public CouplerDeviceTypeList CouplerDevice
		{
			get { return _listCouplerDeviceType; }
		}

		public XmlAttribString Value
		{
			get { return (XmlAttribString)_value; }
		}

		/// <summary>
		/// Property for the AttributeList
		/// </summary>
		public PortTypeAttributeList Attributes
		{
			get { return (PortTypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}

		/// <summary>
		/// Type name of the port, built from its port number
		/// </summary>
		public string SolrodorConfigType
		{
			// Concatenates "Port" with the string form of the port number and no separator. If
			// StringValue is "2", the result is "Port2"; a null StringValue yields just "Port",
			// because string concatenation treats null as empty.
			get { return "Port" + Attributes.PortNumber.StringValue; }
		}


		public string GetID(string ParentID)
		{
			// Appends the port type name to the caller's ID with no separator. ParentID "Dev1"
			// with port number 2 gives "Dev1Port2", and a null ParentID is treated as empty,
			// giving "Port2".
			return ParentID + SolrodorConfigType;
		}

	}
	#endregion PortType

	#region XMl attr

	/// <summary>
	/// Class for the XmlType "RegulationEnumeration"
	/// </summary>
	public class XmlAttribRegulationEnum : XmlAttribBase
	{	// remarks:
		// - for DisplayString of enum values always use ConvertToString()
		// - always sort enum values by alphabet

		private RegulationEnumeration _eRegulation;
		/// <summary>
		/// Set only in the constructor. When no default string is given, it keeps the enum's zero
		/// value, RegulationByReferenceBallast.
		/// </summary>
		private readonly RegulationEnumeration _eRegulationDefault;
		public enum RegulationEnumeration
		{ // remark: string idx equal to enum idx!
			RegulationByReferenceBallast

		};
		/// <summary>
		/// Readonly protects only the reference, not the contents. ConvertToString and
		/// ConvertToEnum both read this array, and GetEnumeration hands out the same array.
		/// </summary>
		private readonly string[] RegulationString = { "RegulationByReferenceBallast" };

		/// <summary>
		/// constructor 
		/// </summary>
		/// <param name="parent">class</param>
		/// <param name="sName">name of the attribute(not prefix!)</param>
		/// <param name="sDefaultValue">defaultValue as string (null value allowed)</param>
		/// <param name="tUsage">Usage (mandatory...)</param>
		/// <param name="sSchemaTypeString">schematype </param>
		public XmlAttribRegulationEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
		: base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
		{
			// Parses the default only when it is not the empty string. A null default also passes
			// this test and is parsed, falling through to RegulationByReferenceBallast in
			// ConvertToEnum. An empty default leaves both fields at the enum's zero value, which
			// is the same member.
			if (sDefaultValue != "")
			{
				_eRegulationDefault = ConvertToEnum(sDefaultValue);
				_eRegulation = _eRegulationDefault;
			}
			// Marks the attribute as an enumeration in the base class; this runs whether or not a
			// default was given.
			SetIsEnum();
		}

		string ConvertToString(RegulationEnumeration e)
		{
			// Casts the enum to its int position and reads the string there. A value outside the
			// array, such as (RegulationEnumeration)1, throws IndexOutOfRangeException.
			return RegulationString[(int)e]; // !remark: string idx equal to enum idx!
		}

		RegulationEnumeration ConvertToEnum(string s)
		{
			// Linear search with ordinal, case-sensitive string equality:
			// "RegulationByReferenceBallast" matches at i = 0 and returns member 0.
			for (int i = 0; i < RegulationString.GetLength(0); ++i)
			{
				if (s == RegulationString[i]) return (RegulationEnumeration)i;
			}
			// Any other string, null included, falls back to RegulationByReferenceBallast instead
			// of failing, so this conversion never throws.
			return RegulationEnumeration.RegulationByReferenceBallast;
		}
		protected override void ConvertToValue(string value)
		{
			// Base override for turning a string into the stored value; unknown strings end up as
			// RegulationByReferenceBallast through ConvertToEnum.
			_eRegulation = ConvertToEnum(value);
		}
		protected override string ConvertValueToString()
		{
			// The written form always comes from RegulationString, through the same index mapping
			// as the default value below.
			return ConvertToString(_eRegulation);
		}
		protected override string ConvertDefaultValueToString()
		{
			// Uses the default field, so for an empty default this gives the string of member 0.
			return ConvertToString(_eRegulationDefault);
		}
		// define accessing functionality for related values (they can be read and set as required...)
		/// <summary>
		/// Direct access entry to value
		/// </summary>
		public RegulationEnumeration Value
		{
			get { return _eRegulation; }
			set
			{
				// ValueGetsValue runs before the field changes, and the new value is stored
				// without any range check.
				ValueGetsValue();
				_eRegulation = value;
			}
		}
		/// <summary>
		/// Direct access entry to DefaultValue
		/// </summary>
		public RegulationEnumeration DefaultValue
		{
			get { return _eRegulationDefault; }
		}

		/// <summary>
		/// Returns the internal array itself, not a copy; writing into it would change what
		/// ConvertToEnum and ConvertToString use.
		/// </summary>
		public override string[] GetEnumeration()
		{
			return RegulationString;
		}
	}

	#endregion XMl attr


	#region SceneTyp
	/// <summary>
	/// List-Class for the elements Scene
	/// </summary>
	public class SceneTypeList : CustomListBase
	{
		/// <summary>
		/// Element info for Scene children, registered once in the constructor.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public SceneTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
		: base (parent, minOccurs, maxOccurs)
		{
			// The stored bounds are 0 and int.MaxValue, as for groups, whatever minOccurs and
			// maxOccurs are passed.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.SceneType, sPrefix, sElementName, sNamespaceURI, typeof (SceneType), sDefaultValue, elementUsage, 0, int.MaxValue);
		  base.AddElementInfo(_listElementInfo);	
		}
		#endregion Class Factory
		/// <summary>
		/// get the first element of the list
		/// </summary>
		public SceneType First
		{
			// No count check; the list must hold at least one scene.
			get{return (SceneType)_list[0];}
		}
		/// <summary>
		/// Index operator to get the element i of the list
		/// </summary>
		/// <param name="i">index for element</param>
		/// <returns>the i.element of the list</returns>
		public SceneType this[int i]
		{
			get { return (SceneType)_list[i];}
		}
		/// <summary>
		///  add new Element Scene in the list
		/// </summary>
		/// <returns>Element Scene</returns>
		public SceneType AddNewScene()
		{
			// Creates through the base by the registered name and casts the result to SceneType.
			return (SceneType)base.AddNewObject(_listElementInfo.ElementName);
		}
		/// <summary>
		///  create new Element Scene 
		/// </summary>
		/// <returns></returns>
		public SceneType NewScene()
		{ 
			// Base NewObject with the same name, cast to SceneType.
			return (SceneType)base.NewObject(_listElementInfo.ElementName);
		}
	}
	/// <summary>
	/// Attribute List Class for the element Scene
	/// </summary>
	public class SceneTypeAttributeList : AttributeList
	{
		/// <summary>
		/// Id is required and typed xs:ID, so in a valid document it must also differ from every
		/// group Id; Name is optional.
		/// </summary>
		XmlAttribId _attrId;
		XmlAttribString _attrName;

		public SceneTypeAttributeList(ElementBase parent)
		: base (parent)
		{
			_attrId				= new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName			= new XmlAttribString(parent, "Name", "", XmlElementUsage.xuOptional, "xs:string");

			base.ListOfAttributes = new List<XmlAttribBase>(2);
			base.ListOfAttributes.Add(_attrId);
			base.ListOfAttributes.Add(_attrName);
		}
		public XmlAttribId Id
		{
			get{return _attrId;}
			set{_attrId = value;}
		}
		public XmlAttribString Name
		{
			get{return _attrName;}
			set{_attrName = value;}
		}
	}
	/// <summary>
	/// Element Class for SceneTyp
	/// </summary>
	public class SceneType: CustomElementBase
	{
		#region List Child elements
		/// <summary>
		/// A scene's Ballast child uses Ballast1TypeList, a different list class from the
		/// BallastTypeList under a port, though both use the element name "Ballast".
		/// </summary>
		protected Ballast1TypeList _listBallast1Type;
		#endregion List Child elements

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public SceneType()
		:base("", "Scene", "", ClassNameEnumeration.SceneType)
		{
			_attributeList = new SceneTypeAttributeList(this); // add class of AttributeList

			//  List Child elements
			_listBallast1Type			= new Ballast1TypeList("", "Ballast", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			// The scene's Ballast list is Required, unlike the Optional Ballast list of a port,
			// and is the only entry in _alElementList.
			_alElementList				= new List<ListBase>(1); 
			_alElementList.Add(_listBallast1Type);}


		/// <summary>
		/// Constructor with parameter
		/// </summary>
		/// <param name="elementInfos"></param>
		public SceneType(ListElementInfos elementInfos)
		:base(elementInfos, ClassNameEnumeration.SceneType)
		{
			_attributeList = new SceneTypeAttributeList(this); // add class of AttributeList

			// Only this constructor creates the value attribute, as in the other element classes.
			_value							= new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

			//  List Child elements
			_listBallast1Type			= new Ballast1TypeList("", "Ballast", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList				= new List<ListBase>(1); 
			_alElementList.Add(_listBallast1Type);}
		#endregion Class Factory
		/// <summary>
		/// add new Element Ballast in the list
		/// </summary>
		/// <returns>Element Ballast</returns>
		public Ballast1Type AddNewBallast()
		{
			// Forwards to the Ballast1 list, which was constructed with this scene as parent.
			return _listBallast1Type.AddNewBallast();
		}

		/// <summary>
		/// Returns the list object itself, read through First or the indexer.
		/// </summary>
		public Ballast1TypeList Ballast
		{
			get{return _listBallast1Type;}
		}

		public XmlAttribString Value
		{
			get{return (XmlAttribString)_value;}
		}
		/// <summary>
		/// Property for the AttributeList
		/// </summary>
		public SceneTypeAttributeList Attributes
		{
			get{return (SceneTypeAttributeList)_attributeList;}
			set{_attributeList = value;}
		}
	}
	#endregion SceneType

	#region TestDeviceType1000Type
	/// <summary>
	/// List-Class for the elements TestDeviceType1000
	/// </summary>
	public class TestDeviceType1000TypeList: CustomListBase
	{
		/// <summary>
		/// Element info for TestDeviceType1000 children, registered once in the constructor.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public TestDeviceType1000TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
		: base (parent, minOccurs, maxOccurs)
		{
			// The stored bounds are 0 and 1, so the info describes at most one such element per
			// list.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.TestDeviceType1000Type, sPrefix, sElementName, sNamespaceURI, typeof (TestDeviceType1000Type), sDefaultValue, elementUsage, 0, 1);
		  base.AddElementInfo(_listElementInfo);	
		}
		#endregion Class Factory
		/// <summary>
		/// get the first element of the list
		/// </summary>
		public TestDeviceType1000Type First
		{
			// Unchecked first-entry access; it fails on an empty list.
			get{return (TestDeviceType1000Type)_list[0];}
		}
		/// <summary>
		/// Index operator to get the element i of the list
		/// </summary>
		/// <param name="i">index for element</param>
		/// <returns>the i.element of the list</returns>
		public TestDeviceType1000Type this[int i]
		{
			get { return (TestDeviceType1000Type)_list[i];}
		}
		/// <summary>
		///  add new Element TestDeviceType1000 in the list
		/// </summary>
		/// <returns>Element TestDeviceType1000</returns>
		public TestDeviceType1000Type AddNewTestDeviceType1000()
		{
			// Creates through the base by the registered name and casts to TestDeviceType1000Type.
			return (TestDeviceType1000Type)base.AddNewObject(_listElementInfo.ElementName);
		}
		/// <summary>
		///  create new Element TestDeviceType1000 
		/// </summary>
		/// <returns></returns>
		public TestDeviceType1000Type NewTestDeviceType1000()
		{ 
			return (TestDeviceType1000Type)base.NewObject(_listElementInfo.ElementName);
		}
	}
	/// <summary>
	/// Element Class for TestDeviceType1000
	/// </summary>
	public class TestDeviceType1000Type : CustomElementBase
	{

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public TestDeviceType1000Type()
		:base("", "TestDeviceType1000", "", ClassNameEnumeration.TestDeviceType1000Type)
		{
		}


		/// <summary>
		/// Constructor with parameter
		/// </summary>
		/// <param name="elementInfos"></param>
		public TestDeviceType1000Type(ListElementInfos elementInfos)
		:base(elementInfos, ClassNameEnumeration.TestDeviceType1000Type)
		{
			// The value attribute is the only state this element class creates. It has no
			// attribute list and no child lists, and the parameterless constructor sets nothing
			// beyond the base call.
			_value					= new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}
		#endregion Class Factory
	
		public XmlAttribString Value
		{
			get{return (XmlAttribString)_value;}
		}
	}
	#endregion TestDeviceType1000Type
	#region TestDeviceType1001Type
	/// <summary>
	/// List-Class for the elements TestDeviceType1001
	/// </summary>
	public class TestDeviceType1001TypeList: CustomListBase
	{
		/// <summary>
		/// Element info for TestDeviceType1001 children, registered once in the constructor.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		#region Class Factory
		// -----------------------------------------
		// --------- Class Factory start -----------
		/// <summary>
		/// Constructor
		/// </summary>
		public TestDeviceType1001TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
		: base (parent, minOccurs, maxOccurs)
		{
			// Same 0 to 1 stored bounds as the TestDeviceType1000 list.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.TestDeviceType1001Type, sPrefix, sElementName, sNamespaceURI, typeof (TestDeviceType1001Type), sDefaultValue, elementUsage, 0, 1);
		  base.AddElementInfo(_listElementInfo);	
		}
		#endregion Class Factory
		/// <summary>
		/// get the first element of the list
		/// </summary>
		public TestDeviceType1001Type First
		{
			// Unchecked first-entry access; it fails on an empty list.
			get{return (TestDeviceType1001Type)_list[0];}
		}
		/// <summary>
		/// Index operator to get the element i of the list
		/// </summary>
		/// <param name="i">index for element</param>
		/// <returns>the i.element of the list</returns>
		public TestDeviceType1001Type this[int i]
		{
			get { return (TestDeviceType1001Type)_list[i];}
		}
		/// <summary>
		///  add new Element TestDeviceType1001 in the list
		/// </summary>
		/// <returns>Element TestDeviceType1001</returns>
		public TestDeviceType1001Type AddNewTestDeviceType1001()
		{
			// Creates through the base by the registered name and casts to TestDeviceType1001Type.
			return (TestDeviceType1001Type)base.AddNewObject(_listElementInfo.ElementName);
		}
		/// <summary>
		///  create new Element TestDeviceType1001 
		/// </summary>
		/// <returns></returns>
		public TestDeviceType1001Type NewTestDeviceType1001()
		{ 
			// Base NewObject with the same registered name, cast to TestDeviceType1001Type.
			return (TestDeviceType1001Type)base.NewObject(_listElementInfo.ElementName);
		}
	}
	#endregion TestDeviceType1001Type

	#endregion XmlType Classes as equal to baugruppen.xsd (13.12.2013)
}
