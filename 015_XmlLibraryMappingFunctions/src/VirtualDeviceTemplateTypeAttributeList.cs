/*
 * Describes the full attribute set of one virtual device template element. The constructor creates
 * one typed attribute object for each XML attribute, tied to the parent element passed in and
 * carrying a default text, a usage rule and a schema type name. It then collects all 43 of them
 * into the inherited ListOfAttributes in the same order as the fields. The properties hand out
 * these same objects so callers can read or edit their values, so each attribute is reachable both
 * through its field and through the list.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class VirtualDeviceTemplateTypeAttributeList : AttributeList
	{
		#region PrivateAttributes
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribBoolean _attrAddParentName;
		private XmlAttribBoolean _attrNameIsChangeble;
		private XmlAttribString _attrDescription;
		private XmlAttribString _attrVirtualDeviceGroup;
		private XmlAttribString _attrSymbolId;
		private XmlAttribBoolean _attrVisibleInPlan;
		private XmlAttribString _attrSortText;
		private XmlAttribString _attrDefaultDeviceName;
		private XmlAttribInteger _attrMaxDevices;
		private XmlAttribBoolean _attrGroupable;
		private XmlAttribLightFixtureTypeEnum _attrLightFixtureType;
		private XmlAttribFunctionElementTypeEnum _attrFunctionElementType;
		private XmlAttribDeviceClassEnum _attrDeviceClass;
		private XmlAttribBoolean _attrCheckChildrenForPotentionallyConnect;
		private XmlAttribString _attrConnectionPointSetIdRef;
		private XmlAttribInteger _attrPowerConsumption;
		private XmlAttribInteger _attrPowerSource;
		private XmlAttribBoolean _attrExpandInTopologyTree;
		private XmlAttribBoolean _attrExpandInDeviceTree;
		private XmlAttribBusDeviceTypeEnum _attrBusDeviceType;
		private XmlAttribBoolean _attrPartListExport;
		private XmlAttribString _attrPartListOrderNumber;
		private XmlAttribString _attrPartListDescription;
		private XmlAttribBoolean _attrSelectChildren;
		private XmlAttribString _attrSolrodorConfigDeviceType;
		private XmlAttribBoolean _attrAutoIdentMyChildren;
		private XmlAttribBoolean _attrVirtualDeviceIsIdentifiable;
		private XmlAttribString _attrParameterHelpId;
		private XmlAttribString _attrVirtualDeviceHelpId;
		private XmlAttribBoolean _attrVisibleInAddMenu;
		private XmlAttribString _attrTooltipTitle;
		private XmlAttribString _attrTooltip;
		private XmlAttribUnsignedInt _attrGroupId;
		private XmlAttribBoolean _attrIdentMethodBlinkingChain;
		private XmlAttribBoolean _attrIdentMethodActuatorBinarySearch;
		private XmlAttribBoolean _attrIdentMethodActuatorOnOff;
		private XmlAttribBoolean _attrIdentMethodReceivePushButton;
		private XmlAttribBoolean _attrIdentMethodReceiveSensor;
		private XmlAttribBoolean _attrIdentMethodSensorsBinarySearch;
		private XmlAttribBoolean _attrIdentMethodSensorsOnOff;
		private XmlAttribInteger _attrDaliDeviceCount;
		#endregion
		#region Constructor
		/// <summary>
		/// parent is the template element that owns these attributes, and every attribute is
		/// created with that element as its owner rather than with this list.
		/// </summary>
		public VirtualDeviceTemplateTypeAttributeList(ElementBase parent) : base(parent)
		{
			// Id has schema type xs:ID, required usage and an empty default, so its value can come
			// only from the XML or from a caller.
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID"); 
			_attrName = new XmlAttribString(parent,"Name", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrAddParentName = new XmlAttribBoolean(parent, "AddParentName", "false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrNameIsChangeble = new XmlAttribBoolean(parent, "NameIsChangeble", "false", XmlElementUsage.xuOptional, "xs:boolean");
			// Ten attributes, including this one, are marked notUsed with empty defaults. They
			// still get a field, a property and a list entry, so they remain part of the set.
			_attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
			_attrVirtualDeviceGroup = new XmlAttribString(parent, "VirtualDeviceGroup", "", XmlElementUsage.xuOptional, "IDREF_t");
			_attrSymbolId = new XmlAttribString(parent,"SymbolId", "", XmlElementUsage.xuRequired, "LanguageDependentString_t"); 
			// VisibleInPlan is the only required boolean and the only boolean whose default is
			// neither "true" nor "false".
			_attrVisibleInPlan = new XmlAttribBoolean(parent, "VisibleInPlan", "", XmlElementUsage.xuRequired, "xs:boolean"); 
			_attrSortText = new XmlAttribString(parent,"SortText", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrDefaultDeviceName = new XmlAttribString(parent, "DefaultDeviceName", "DefaultName", XmlElementUsage.xuOptional, "LanguageDependentString_t");
			// MaxDevices defaults to "1" and DaliDeviceCount defaults to "0". Both are xs:int, and
			// this class applies no range check to either.
			_attrMaxDevices = new XmlAttribInteger(parent, "MaxDevices", "1", XmlElementUsage.xuOptional, "xs:int");
			_attrGroupable = new XmlAttribBoolean(parent, "Groupable", "false", XmlElementUsage.xuOptional, "xs:boolean");
			// This attribute and the other three enum attributes default to "Other" and pass an
			// empty schema type name where the rest carry a type name such as xs:boolean.
			_attrLightFixtureType = new XmlAttribLightFixtureTypeEnum(parent, "LightFixtureType", "Other", XmlElementUsage.xuOptional, ""); 
			_attrFunctionElementType = new XmlAttribFunctionElementTypeEnum(parent,"FunctionElementType", "Other", XmlElementUsage.xuOptional, ""); 
			_attrDeviceClass = new XmlAttribDeviceClassEnum(parent, "DeviceClass", "Other", XmlElementUsage.xuOptional, ""); 
			_attrCheckChildrenForPotentionallyConnect = new XmlAttribBoolean(parent,"CheckChildrenForPotentionallyConnect", "false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrConnectionPointSetIdRef = new XmlAttribString(parent,"ConnectionPointSetIdRef", "", XmlElementUsage.xuOptional, "IDREF_t");
			_attrPowerConsumption = new XmlAttribInteger(parent, "PowerConsumption", "", XmlElementUsage.xuOptional, "xs:int");
			_attrPowerSource = new XmlAttribInteger(parent,"PowerSource", "", XmlElementUsage.xuOptional, "xs:int");
			_attrExpandInTopologyTree = new XmlAttribBoolean(parent, "ExpandInTopologyTree", "true", XmlElementUsage.xuOptional, "xs:boolean");
			_attrExpandInDeviceTree = new XmlAttribBoolean(parent,"ExpandInDeviceTree", "true", XmlElementUsage.xuOptional, "xs:boolean");
			_attrBusDeviceType = new XmlAttribBusDeviceTypeEnum(parent, "BusDeviceType", "Other", XmlElementUsage.xuOptional, "");
			_attrPartListExport = new XmlAttribBoolean(parent, "PartListExport", "false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrPartListOrderNumber = new XmlAttribString(parent, "PartListOrderNumber", "", XmlElementUsage.xuOptional, "LanguageDependentString_t");
			_attrPartListDescription = new XmlAttribString(parent, "PartListDescription", "", XmlElementUsage.xuOptional, "LanguageDependentString_t");
			_attrSelectChildren = new XmlAttribBoolean(parent, "SelectChildren", "false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrSolrodorConfigDeviceType = new XmlAttribString(parent, "SolrodorConfigDeviceType", "", XmlElementUsage.xuOptional, "xs:string");
			_attrAutoIdentMyChildren = new XmlAttribBoolean(parent, "AutoIdentMyChildren", "false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrVirtualDeviceIsIdentifiable = new XmlAttribBoolean(parent, "VirtualDeviceIsIdentifiable", "false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrParameterHelpId = new XmlAttribString(parent, "ParameterHelpId", "", XmlElementUsage.xuOptional, "xs:string");
			_attrVirtualDeviceHelpId = new XmlAttribString(parent, "VirtualDeviceHelpId", "", XmlElementUsage.xuOptional, "xs:string");
			_attrVisibleInAddMenu = new XmlAttribBoolean(parent, "VisibleInAddMenu", "true", XmlElementUsage.xuOptional, "xs:boolean");
			// The two tooltip defaults contain composite-format placeholders such as {1} and {0}.
			// Nothing in this class fills them in, so they remain as literal text in the stored
			// default.
			_attrTooltipTitle = new XmlAttribString(parent, "TooltipTitle", "TooltipTitle {1}", XmlElementUsage.xuOptional, "LanguageDependentString_t");
			_attrTooltip = new XmlAttribString(parent, "Tooltip", "Tooltip {0} - {2} - CPS({3})", XmlElementUsage.xuOptional, "LanguageDependentString_t");
			// GroupId is the only unsigned attribute. It is required and has an empty default,
			// like Id, Name, SymbolId and SortText.
			_attrGroupId = new XmlAttribUnsignedInt(parent,"GroupId","", XmlElementUsage.xuRequired,"xs:unsignedInt");
			// The seven IdentMethod flags are independent optional booleans, each defaulting to
			// "false". Nothing here prevents several of them from being true at once.
			_attrIdentMethodBlinkingChain = new XmlAttribBoolean(parent,"IdentMethodBlinkingChain","false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrIdentMethodActuatorBinarySearch = new XmlAttribBoolean(parent,"IdentMethodActuatorBinarySearch","false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrIdentMethodActuatorOnOff = new XmlAttribBoolean(parent,"IdentMethodActuatorOnOff","false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrIdentMethodReceivePushButton = new XmlAttribBoolean(parent,"IdentMethodReceivePushButton","false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrIdentMethodReceiveSensor = new XmlAttribBoolean(parent,"IdentMethodReceiveSensor","false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrIdentMethodSensorsBinarySearch = new XmlAttribBoolean(parent,"IdentMethodSensorsBinarySearch","false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrIdentMethodSensorsOnOff = new XmlAttribBoolean(parent,"IdentMethodSensorsOnOff","false", XmlElementUsage.xuOptional, "xs:boolean");
			_attrDaliDeviceCount = new XmlAttribInteger(parent, "DaliDeviceCount", "0",XmlElementUsage.xuOptional, "xs:int");
			// The capacity of 43 matches the number of Add calls below and only sizes the list in
			// advance. Adding an attribute takes a field, a construction line, an Add call and
			// ideally an updated count.
			base.ListOfAttributes = new List<XmlAttribBase>(43);
			base.ListOfAttributes.Add(_attrId); 
			base.ListOfAttributes.Add(_attrName);
			base.ListOfAttributes.Add(_attrAddParentName);
			base.ListOfAttributes.Add(_attrNameIsChangeble);
			base.ListOfAttributes.Add(_attrDescription);
			base.ListOfAttributes.Add(_attrVirtualDeviceGroup);
			base.ListOfAttributes.Add(_attrSymbolId); 
			base.ListOfAttributes.Add(_attrVisibleInPlan); 
			base.ListOfAttributes.Add(_attrSortText);
			base.ListOfAttributes.Add(_attrDefaultDeviceName);
			base.ListOfAttributes.Add(_attrMaxDevices);
			base.ListOfAttributes.Add(_attrGroupable);
			base.ListOfAttributes.Add(_attrLightFixtureType); 
			base.ListOfAttributes.Add(_attrFunctionElementType); 
			base.ListOfAttributes.Add(_attrDeviceClass); 
			base.ListOfAttributes.Add(_attrCheckChildrenForPotentionallyConnect);
			base.ListOfAttributes.Add(_attrConnectionPointSetIdRef);
			base.ListOfAttributes.Add(_attrPowerConsumption);
			base.ListOfAttributes.Add(_attrPowerSource);
			base.ListOfAttributes.Add(_attrExpandInTopologyTree);
			base.ListOfAttributes.Add(_attrExpandInDeviceTree);
			base.ListOfAttributes.Add(_attrBusDeviceType);
			base.ListOfAttributes.Add(_attrPartListExport);
			base.ListOfAttributes.Add(_attrPartListOrderNumber);
			base.ListOfAttributes.Add(_attrPartListDescription);
			base.ListOfAttributes.Add(_attrSelectChildren);
			base.ListOfAttributes.Add(_attrSolrodorConfigDeviceType); 
			base.ListOfAttributes.Add(_attrAutoIdentMyChildren);
			base.ListOfAttributes.Add(_attrVirtualDeviceIsIdentifiable);
			base.ListOfAttributes.Add(_attrParameterHelpId);
			base.ListOfAttributes.Add(_attrVirtualDeviceHelpId);
			base.ListOfAttributes.Add(_attrVisibleInAddMenu);
			base.ListOfAttributes.Add(_attrTooltipTitle);
			base.ListOfAttributes.Add(_attrTooltip);
			base.ListOfAttributes.Add(_attrGroupId); 
			base.ListOfAttributes.Add(_attrIdentMethodBlinkingChain);
			base.ListOfAttributes.Add(_attrIdentMethodActuatorBinarySearch);
			base.ListOfAttributes.Add(_attrIdentMethodActuatorOnOff);
			base.ListOfAttributes.Add(_attrIdentMethodReceivePushButton);
			base.ListOfAttributes.Add(_attrIdentMethodReceiveSensor);
			base.ListOfAttributes.Add(_attrIdentMethodSensorsBinarySearch);
			base.ListOfAttributes.Add(_attrIdentMethodSensorsOnOff);
			base.ListOfAttributes.Add(_attrDaliDeviceCount);
		}
		#endregion

		#region PublicProperties
		/// <summary>
		/// The setter replaces only the field. ListOfAttributes keeps the object created in the
		/// constructor, so code that walks that list does not see the new instance.
		/// </summary>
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
		/// Name is required, has an empty default and uses the LanguageDependentString_t type, as
		/// SymbolId and SortText do.
		/// </summary>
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
		/// Optional with a default of "false". Like every boolean except VisibleInPlan, it has a
		/// textual default to fall back on.
		/// </summary>
		public XmlAttribBoolean AddParentName
		{
			get
			{
				return _attrAddParentName;
			}
			set
			{
				_attrAddParentName = value;
			}
		}

		/// <summary>
		/// The attribute name string in the constructor has exactly this spelling, and the property
		/// name follows it.
		/// </summary>
		public XmlAttribBoolean NameIsChangeble
		{
			get
			{
				return _attrNameIsChangeble;
			}
			set
			{
				_attrNameIsChangeble = value;
			}
		}

		/// <summary>
		/// Description is marked notUsed, has schema type xs:string and an empty default.
		/// </summary>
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
		/// VirtualDeviceGroup is marked notUsed and has schema type IDREF_t, the same type as
		/// ConnectionPointSetIdRef.
		/// </summary>
		public XmlAttribString VirtualDeviceGroup
		{
			get
			{
				return _attrVirtualDeviceGroup;
			}
			set
			{
				_attrVirtualDeviceGroup = value;
			}
		}

		public XmlAttribString SymbolId
		{
			get
			{
				return _attrSymbolId;
			}
			set
			{
				_attrSymbolId = value;
			}
		}

		/// <summary>
		/// Because this attribute is required with an empty default, what its value reads before
		/// one is set depends on how XmlAttribBoolean handles empty text.
		/// </summary>
		public XmlAttribBoolean VisibleInPlan
		{
			get
			{
				return _attrVisibleInPlan;
			}
			set
			{
				_attrVisibleInPlan = value;
			}
		}

		public XmlAttribString SortText
		{
			get
			{
				return _attrSortText;
			}
			set
			{
				_attrSortText = value;
			}
		}

		/// <summary>
		/// "DefaultName" is the only non-empty default among the string attributes apart from the
		/// two tooltip texts.
		/// </summary>
		public XmlAttribString DefaultDeviceName
		{
			get
			{
				return _attrDefaultDeviceName;
			}
			set
			{
				_attrDefaultDeviceName = value;
			}
		}

		/// <summary>
		/// Optional, with a default text of "1".
		/// </summary>
		public XmlAttribInteger MaxDevices
		{
			get
			{
				return _attrMaxDevices;
			}
			set
			{
				_attrMaxDevices = value;
			}
		}

		public XmlAttribBoolean Groupable
		{
			get
			{
				return _attrGroupable;
			}
			set
			{
				_attrGroupable = value;
			}
		}

		/// <summary>
		/// The XmlAttribLightFixtureTypeEnum wrapper defines this attribute's type, since the
		/// constructor gives it no schema type name.
		/// </summary>
		public XmlAttribLightFixtureTypeEnum LightFixtureType
		{
			get
			{
				return _attrLightFixtureType;
			}
			set
			{
				_attrLightFixtureType = value;
			}
		}

		public XmlAttribFunctionElementTypeEnum FunctionElementType
		{
			get
			{
				return _attrFunctionElementType;
			}
			set
			{
				_attrFunctionElementType = value;
			}
		}

		public XmlAttribDeviceClassEnum DeviceClass
		{
			get
			{
				return _attrDeviceClass;
			}
			set
			{
				_attrDeviceClass = value;
			}
		}

		/// <summary>
		/// Optional with a default of "false". The attribute name string in the constructor carries
		/// this exact spelling.
		/// </summary>
		public XmlAttribBoolean CheckChildrenForPotentionallyConnect
		{
			get
			{
				return _attrCheckChildrenForPotentionallyConnect;
			}
			set
			{
				_attrCheckChildrenForPotentionallyConnect = value;
			}
		}

		public XmlAttribString ConnectionPointSetIdRef
		{
			get
			{
				return _attrConnectionPointSetIdRef;
			}
			set
			{
				_attrConnectionPointSetIdRef = value;
			}
		}

		/// <summary>
		/// PowerConsumption and PowerSource are notUsed xs:int attributes with empty defaults,
		/// unlike MaxDevices and DaliDeviceCount, which have numeric defaults.
		/// </summary>
		public XmlAttribInteger PowerConsumption
		{
			get
			{
				return _attrPowerConsumption;
			}
			set
			{
				_attrPowerConsumption = value;
			}
		}

		public XmlAttribInteger PowerSource
		{
			get
			{
				return _attrPowerSource;
			}
			set
			{
				_attrPowerSource = value;
			}
		}

		/// <summary>
		/// ExpandInTopologyTree, ExpandInDeviceTree and VisibleInAddMenu are the only booleans that
		/// default to "true".
		/// </summary>
		public XmlAttribBoolean ExpandInTopologyTree
		{
			get
			{
				return _attrExpandInTopologyTree;
			}
			set
			{
				_attrExpandInTopologyTree = value;
			}
		}

		public XmlAttribBoolean ExpandInDeviceTree
		{
			get
			{
				return _attrExpandInDeviceTree;
			}
			set
			{
				_attrExpandInDeviceTree = value;
			}
		}

		/// <summary>
		/// BusDeviceType is the fourth enum attribute and, like the other three, defaults to
		/// "Other".
		/// </summary>
		public XmlAttribBusDeviceTypeEnum BusDeviceType
		{
			get
			{
				return _attrBusDeviceType;
			}
			set
			{
				_attrBusDeviceType = value;
			}
		}

		/// <summary>
		/// PartListExport is optional with a default of "false", while the related
		/// PartListOrderNumber and PartListDescription are marked notUsed.
		/// </summary>
		public XmlAttribBoolean PartListExport
		{
			get
			{
				return _attrPartListExport;
			}
			set
			{
				_attrPartListExport = value;
			}
		}

		public XmlAttribString PartListOrderNumber
		{
			get
			{
				return _attrPartListOrderNumber;
			}
			set
			{
				_attrPartListOrderNumber = value;
			}
		}

		public XmlAttribString PartListDescription
		{
			get
			{
				return _attrPartListDescription;
			}
			set
			{
				_attrPartListDescription = value;
			}
		}

		public XmlAttribBoolean SelectChildren
		{
			get
			{
				return _attrSelectChildren;
			}
			set
			{
				_attrSelectChildren = value;
			}
		}

		/// <summary>
		/// SolrodorConfigDeviceType is a notUsed xs:string with an empty default.
		/// </summary>
		public XmlAttribString SolrodorConfigDeviceType
		{
			get
			{
				return _attrSolrodorConfigDeviceType;
			}
			set
			{
				_attrSolrodorConfigDeviceType = value;
			}
		}

		/// <summary>
		/// AutoIdentMyChildren and VirtualDeviceIsIdentifiable are optional and both default to
		/// "false".
		/// </summary>
		public XmlAttribBoolean AutoIdentMyChildren
		{
			get
			{
				return _attrAutoIdentMyChildren;
			}
			set
			{
				_attrAutoIdentMyChildren = value;
			}
		}

		public XmlAttribBoolean VirtualDeviceIsIdentifiable
		{
			get
			{
				return _attrVirtualDeviceIsIdentifiable;
			}
			set
			{
				_attrVirtualDeviceIsIdentifiable = value;
			}
		}

		/// <summary>
		/// ParameterHelpId and VirtualDeviceHelpId are both notUsed xs:string attributes with empty
		/// defaults.
		/// </summary>
		public XmlAttribString ParameterHelpId
		{
			get
			{
				return _attrParameterHelpId;
			}
			set
			{
				_attrParameterHelpId = value;
			}
		}

		public XmlAttribString VirtualDeviceHelpId
		{
			get
			{
				return _attrVirtualDeviceHelpId;
			}
			set
			{
				_attrVirtualDeviceHelpId = value;
			}
		}

		public XmlAttribBoolean VisibleInAddMenu
		{
			get
			{
				return _attrVisibleInAddMenu;
			}
			set
			{
				_attrVisibleInAddMenu = value;
			}
		}

		/// <summary>
		/// The default for TooltipTitle is "TooltipTitle {1}", a placeholder text that is kept as
		/// is.
		/// </summary>
		public XmlAttribString TooltipTitle
		{
			get
			{
				return _attrTooltipTitle;
			}
			set
			{
				_attrTooltipTitle = value;
			}
		}

		/// <summary>
		/// The default for Tooltip holds four placeholders, and this class stores it without
		/// formatting.
		/// </summary>
		public XmlAttribString Tooltip
		{
			get
			{
				return _attrTooltip;
			}
			set
			{
				_attrTooltip = value;
			}
		}

		/// <summary>
		/// Typed as xs:unsignedInt, and the setter accepts any XmlAttribUnsignedInt, including
		/// null.
		/// </summary>
		public XmlAttribUnsignedInt GroupId
		{
			get
			{
				return _attrGroupId;
			}
			set
			{
				_attrGroupId = value;
			}
		}

		/// <summary>
		/// This is the first of the seven optional IdentMethod flags, all of which default to
		/// "false".
		/// </summary>
		public XmlAttribBoolean IdentMethodBlinkingChain
		{
			get
			{
				return _attrIdentMethodBlinkingChain;
			}
			set
			{
				_attrIdentMethodBlinkingChain = value;
			}
		}

		public XmlAttribBoolean IdentMethodActuatorBinarySearch
		{
			get
			{
				return _attrIdentMethodActuatorBinarySearch;
			}
			set
			{
				_attrIdentMethodActuatorBinarySearch = value;
			}
		}

		public XmlAttribBoolean IdentMethodActuatorOnOff
		{
			get
			{
				return _attrIdentMethodActuatorOnOff;
			}
			set
			{
				_attrIdentMethodActuatorOnOff = value;
			}
		}

		public XmlAttribBoolean IdentMethodReceivePushButton
		{
			get
			{
				return _attrIdentMethodReceivePushButton;
			}
			set
			{
				_attrIdentMethodReceivePushButton = value;
			}
		}

		public XmlAttribBoolean IdentMethodReceiveSensor
		{
			get
			{
				return _attrIdentMethodReceiveSensor;
			}
			set
			{
				_attrIdentMethodReceiveSensor = value;
			}
		}

		public XmlAttribBoolean IdentMethodSensorsBinarySearch
		{
			get
			{
				return _attrIdentMethodSensorsBinarySearch;
			}
			set
			{
				_attrIdentMethodSensorsBinarySearch = value;
			}
		}

		public XmlAttribBoolean IdentMethodSensorsOnOff
		{
			get
			{
				return _attrIdentMethodSensorsOnOff;
			}
			set
			{
				_attrIdentMethodSensorsOnOff = value;
			}
		}

		/// <summary>
		/// DaliDeviceCount is the last entry added to ListOfAttributes. It is optional, has schema
		/// type xs:int and defaults to "0".
		/// </summary>
		public XmlAttribInteger DaliDeviceCount
		{
			get
			{
				return _attrDaliDeviceCount;
			}
			set
			{
				_attrDaliDeviceCount = value;
			}
		}
		#endregion
	}
}
