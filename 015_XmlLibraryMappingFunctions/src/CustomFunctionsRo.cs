/*
 * Defines XML data-binding types for device function mappings. CustomListBase.CreateObject turns a
 * registered element name into a new element object by switching on the ClassNameEnumeration
 * stored in that name's list info. Each typed list registers one element kind with fixed
 * occurrence bounds and casts what the base hands back. Each attribute list builds its element's
 * named attributes and registers them with the base, and each element class exposes those
 * attributes through typed properties. Two enum attribute classes convert between a string table
 * and an enum by array position, and ConnectionLinkType resolves its connection by looking up its
 * id reference in IdDictionary.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	#region DefaultEnumValues

	/// <summary>
	/// Pairs a flag with an array of enum values. The array reference is stored exactly as passed,
	/// so changes the caller later makes to its elements show through EnumValues.
	/// </summary>
	public class DefaultEnumValues : IEnumValues
	{
		#region Members

		/// <summary>
		/// The constructor always overwrites this, so it is null afterwards only if null was passed
		/// in.
		/// </summary>
		private IEnumValue[] _enumValues = null;

		/// <summary>
		/// The initial true is always replaced by the constructor argument. After construction the
		/// flag changes only through the Static setter.
		/// </summary>
		private bool _static = true;

		#endregion Members

		#region Constructors

		public DefaultEnumValues(bool staticEnumerytion, IEnumValue[] enumValues)
		{
			_static = staticEnumerytion;
			_enumValues = enumValues;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Writable after construction, unlike EnumValues, which has no setter. The stored array
		/// can only be swapped by building a new object.
		/// </summary>
		public bool Static
		{
			get
			{
				return _static;
			}
			set
			{
				_static = value;
			}
		}

		public IEnumValue[] EnumValues
		{
			get
			{
				return _enumValues;
			}
		}

		#endregion Properties
	}

	#endregion // DefaultEnumValues

	#region CustomList

	/// <summary>
	/// Shared base for the typed lists. Each subclass registers an element info with the base, and
	/// CreateObject maps that info back to a concrete element class. The minOccurs and maxOccurs
	/// given here go to the base list, while the infos that subclasses build carry their own fixed
	/// bounds.
	/// </summary>
	public abstract class CustomListBase : ListBase
	{
		public CustomListBase(ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{

		}

		/// <summary>
		/// Resolves the name through GetElementInfo and lets the info's ClassNameEnumeration pick
		/// the class. The chosen class receives the same infos, so it can take its default value
		/// and usage from them. Example: a list that registered
		/// ClassNameEnumeration.ConnectionLinkType gets a new ConnectionLinkType built from that
		/// info.
		/// </summary>
		public override ElementBase CreateObject(string sElementName)
		{
			// The as cast gives null both when nothing is found and when the info is some other
			// ListElementInfos kind. Both cases fall through to the throw at the end.
			CustomListElementInfos listElementInfo = GetElementInfo(sElementName) as CustomListElementInfos;
			if (listElementInfo != null)
			{
				// A class added to ClassNameEnumeration needs a case here. Without one, creating
				// it through any list ends in the exception instead of an object.
				switch (listElementInfo.ClassNameEnumeration)
				{
					case ClassNameEnumeration.DaliControlTemplates:
						return new DaliControlTemplates(listElementInfo);
					case ClassNameEnumeration.ParameterTypeDefinitionsType:
						return new ParameterTypeDefinitionsType(listElementInfo);
					case ClassNameEnumeration.ParameterTypeDefinitionType:
						return new ParameterTypeDefinitionType(listElementInfo);
					case ClassNameEnumeration.EnumValueType:
						return new EnumValueType(listElementInfo);
					case ClassNameEnumeration.EnumValueDynamicType:
						return new EnumValueDynamicType(listElementInfo);
					case ClassNameEnumeration.DeviceTemplateMappingsType:
						return new DeviceTemplateMappingsType(listElementInfo);
					case ClassNameEnumeration.DeviceTemplateMappingType:
						return new DeviceTemplateMappingType(listElementInfo);
					case ClassNameEnumeration.ParameterType:
						return new ParameterType(listElementInfo);
					case ClassNameEnumeration.ConnectionPointType:
						return new ConnectionPointType(listElementInfo);
					case ClassNameEnumeration.StubType:
						return new StubType(listElementInfo);
					case ClassNameEnumeration.ConnectionPoint1Type:
						return new ConnectionPoint1Type(listElementInfo);
					case ClassNameEnumeration.Parameter1Type:
						return new Parameter1Type(listElementInfo);
					case ClassNameEnumeration.VirtualDeviceGroupsType:
						return new VirtualDeviceGroupsType(listElementInfo);
					case ClassNameEnumeration.VirtualDeviceGroupType:
						return new VirtualDeviceGroupType(listElementInfo);
					case ClassNameEnumeration.VirtualDeviceTemplatesType:
						return new VirtualDeviceTemplatesType(listElementInfo);
					case ClassNameEnumeration.VirtualDeviceTemplateType:
						return new VirtualDeviceTemplateType(listElementInfo);
					case ClassNameEnumeration.VirtualDeviceParameterType:
						return new VirtualDeviceParameterType(listElementInfo);
					case ClassNameEnumeration.ParameterPresentationDefType:
						return new ParameterPresentationDefType(listElementInfo);
					case ClassNameEnumeration.StubClassType:
						return new StubClassType(listElementInfo);
					case ClassNameEnumeration.StubTypeType:
						return new StubTypeType(listElementInfo);
					case ClassNameEnumeration.VirtualSubDeviceTemplateType:
						return new VirtualSubDeviceTemplateType(listElementInfo);
					case ClassNameEnumeration.AddVirtualDevicePossibleType:
						return new AddVirtualDevicePossibleType(listElementInfo);
					case ClassNameEnumeration.StubVisibilityType:
						return new StubVisibilityType(listElementInfo);
					case ClassNameEnumeration.ConnectionPointSetsType:
						return new ConnectionPointSetsType(listElementInfo);
					case ClassNameEnumeration.ConnectionPointSetType:
						return new ConnectionPointSetType(listElementInfo);
					case ClassNameEnumeration.ConnectionPoint2Type:
						return new ConnectionPoint2Type(listElementInfo);
					case ClassNameEnumeration.Parameter2Type:
						return new Parameter2Type(listElementInfo);
					case ClassNameEnumeration.ParameterDefinesType:
						return new ParameterDefinesType(listElementInfo);
					case ClassNameEnumeration.GroupablesType:
						return new GroupablesType(listElementInfo);
					case ClassNameEnumeration.GroupableType:
						return new GroupableType(listElementInfo);
					case ClassNameEnumeration.ConnectionPointSet1Type:
						return new ConnectionPointSet1Type(listElementInfo);
					case ClassNameEnumeration.GroupGroupsType:
						return new GroupGroupsType(listElementInfo);
					case ClassNameEnumeration.GroupGroupType:
						return new GroupGroupType(listElementInfo);
					case ClassNameEnumeration.GroupsType:
						return new GroupsType(listElementInfo);
					case ClassNameEnumeration.GroupType:
						return new GroupType(listElementInfo);
					case ClassNameEnumeration.SubGroupType:
						return new SubGroupType(listElementInfo);
					case ClassNameEnumeration.RolesType:
						return new RolesType(listElementInfo);
					case ClassNameEnumeration.RoleType:
						return new RoleType(listElementInfo);
					case ClassNameEnumeration.ConnectionPoint3Type:
						return new ConnectionPoint3Type(listElementInfo);
					case ClassNameEnumeration.Parameter3Type:
						return new Parameter3Type(listElementInfo);
					case ClassNameEnumeration.RoleMappingsType:
						return new RoleMappingsType(listElementInfo);
					case ClassNameEnumeration.RoleMappingType:
						return new RoleMappingType(listElementInfo);
					case ClassNameEnumeration.ConnectionPoint4Type:
						return new ConnectionPoint4Type(listElementInfo);
					case ClassNameEnumeration.Parameter4Type:
						return new Parameter4Type(listElementInfo);
					case ClassNameEnumeration.ParameterDefines1Type:
						return new ParameterDefines1Type(listElementInfo);
					case ClassNameEnumeration.FunctionTemplateGroupsType:
						return new FunctionTemplateGroupsType(listElementInfo);
					case ClassNameEnumeration.FunctionTemplateGroupType:
						return new FunctionTemplateGroupType(listElementInfo);
					case ClassNameEnumeration.FunctionTemplatesType:
						return new FunctionTemplatesType(listElementInfo);
					case ClassNameEnumeration.FunctionTemplateType:
						return new FunctionTemplateType(listElementInfo);
					case ClassNameEnumeration.ConnectionType:
						return new ConnectionType(listElementInfo);
					case ClassNameEnumeration.Stub1Type:
						return new Stub1Type(listElementInfo);
					case ClassNameEnumeration.ConnectionLinkType:
						return new ConnectionLinkType(listElementInfo);
					case ClassNameEnumeration.Role1Type:
						return new Role1Type(listElementInfo);
					case ClassNameEnumeration.SharableRolesType:
						return new SharableRolesType(listElementInfo);
					case ClassNameEnumeration.ConnectionPoint5Type:
						return new ConnectionPoint5Type(listElementInfo);
					case ClassNameEnumeration.Parameter5Type:
						return new Parameter5Type(listElementInfo);
					case ClassNameEnumeration.StubVisibility1Type:
						return new StubVisibility1Type(listElementInfo);
					case ClassNameEnumeration.FunctionParameterType:
						return new FunctionParameterType(listElementInfo);
					case ClassNameEnumeration.ParameterPresentationDef1Type:
						return new ParameterPresentationDef1Type(listElementInfo);
					case ClassNameEnumeration.FunctionCheckType:
						return new FunctionCheckType(listElementInfo);
					case ClassNameEnumeration.LanguagesType:
						return new LanguagesType(listElementInfo);
					case ClassNameEnumeration.FunctionToConvertType:
						return new FunctionToConvertType(listElementInfo);
					case ClassNameEnumeration.AppParameterType:
						return new AppParameterType(listElementInfo);
					case ClassNameEnumeration.ParameterTabGroupType:
						return new ParameterTabGroupType(listElementInfo);
					case ClassNameEnumeration.ParameterItemType:
						return new ParameterItemType(listElementInfo);
					case ClassNameEnumeration.ParameterGroupConditionType:
						return new ParameterGroupConditionType(listElementInfo);
					case ClassNameEnumeration.DynamicParameterItemType:
						return new DynamicParameterItemType(listElementInfo);
					case ClassNameEnumeration.ParameterTabPageType:
						return new ParameterTabPageType(listElementInfo);
					case ClassNameEnumeration.ParameterTabGroupConditionType:
						return new ParameterTabGroupConditionType(listElementInfo);
					case ClassNameEnumeration.ParameterGroupType:
						return new ParameterGroupType(listElementInfo);
					case ClassNameEnumeration.ParameterItem1Type:
						return new ParameterItem1Type(listElementInfo);
					case ClassNameEnumeration.ParameterTabPageConditionType:
						return new ParameterTabPageConditionType(listElementInfo);
					case ClassNameEnumeration.PropertyType:
						return new PropertyType(listElementInfo);
					case ClassNameEnumeration.LanguageType:
						return new LanguageType(listElementInfo);
					case ClassNameEnumeration.DataType:
						return new DataType(listElementInfo);
					case ClassNameEnumeration.TranslationType:
						return new TranslationType(listElementInfo);
					case ClassNameEnumeration.UiDataType:
						return new UiDataType(listElementInfo);
					case ClassNameEnumeration.Languages:
						return new Languages(listElementInfo);
					case ClassNameEnumeration.ParameterConditionType:
						return new ParameterConditionType(listElementInfo);
					case ClassNameEnumeration.MinMaxCalculationType:
						return new MinMaxCalculationType(listElementInfo);
				}
			}
			// Reached for an unknown name, a non-custom info, or an enum value with no case above.
			// Callers get an XmlLibException, never null.
			throw new XmlLib.XmlLibException("unexpected class type");
		}
	}

	#endregion // CustomList

	#region AddVirtualDevicePossibleTypeList

	/// <summary>
	/// Registers the AddVirtualDevicePossible element kind under the caller's prefix, name and
	/// namespace. Its info allows zero or one occurrence.
	/// </summary>
	public class AddVirtualDevicePossibleTypeList : CustomListBase
	{
		/// <summary>
		/// Kept so both creation methods pass the same element name that was registered with the
		/// base.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		public AddVirtualDevicePossibleTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The bounds 0 and 1 are fixed here and do not come from the constructor's minOccurs
			// and maxOccurs, which go only to the base constructor.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.AddVirtualDevicePossibleType, sPrefix, sElementName, sNamespaceURI, typeof(AddVirtualDevicePossibleType), sDefaultValue, elementUsage, 0, 1);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Casts position 0 of the base list, so at least one element must be present. The cast
		/// throws InvalidCastException if that entry is some other type.
		/// </summary>
		public AddVirtualDevicePossibleType First
		{
			get
			{
				return (AddVirtualDevicePossibleType)_list[0];
			}
		}

		public AddVirtualDevicePossibleType this[int i]
		{
			get
			{
				return (AddVirtualDevicePossibleType)_list[i];
			}
		}

		/// <summary>
		/// Both creation methods pass the registered element name to the base and cast the result.
		/// They differ only in calling AddNewObject or NewObject.
		/// </summary>
		public AddVirtualDevicePossibleType AddNewAddVirtualDevicePossible()
		{
			return (AddVirtualDevicePossibleType)AddNewObject(_listElementInfo.ElementName);
		}

		public AddVirtualDevicePossibleType NewAddVirtualDevicePossible()
		{
			return (AddVirtualDevicePossibleType)NewObject(_listElementInfo.ElementName);
		}
	}

	#endregion // AddVirtualDevicePossibleTypeList

	#region AddVirtualDevicePossibleTypeAttributeList

	/// <summary>
	/// Declares the three attributes of an AddVirtualDevicePossible element and registers them with
	/// the base. ClassName and AssemblyPath are required and Parameter is optional.
	/// </summary>
	public class AddVirtualDevicePossibleTypeAttributeList : AttributeList
	{
		private XmlAttribString _attrClassName;
		private XmlAttribString _attrAssemblyPath;
		private XmlAttribString _attrParameter;

		public AddVirtualDevicePossibleTypeAttributeList(ElementBase parent)
			:base(parent)
		{
			// Arguments are the owning element, the XML attribute name, an empty default, the
			// usage and a schema type string. Only Parameter gets a schema type, xs:string.
			_attrClassName = new XmlAttribString(parent, "ClassName", "", XmlElementUsage.xuRequired, "");
			_attrAssemblyPath = new XmlAttribString(parent, "AssemblyPath", "", XmlElementUsage.xuRequired, "");
			_attrParameter = new XmlAttribString(parent, "Parameter", "", XmlElementUsage.xuOptional, "xs:string");
			// Replaces ListOfAttributes with a new list holding exactly these three entries, in
			// this order.
			ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(3);
			ListOfAttributes.Add(_attrClassName);
			ListOfAttributes.Add(_attrAssemblyPath);
			ListOfAttributes.Add(_attrParameter);
		}

		/// <summary>
		/// A property setter replaces only its field. The object added to ListOfAttributes in the
		/// constructor remains the one in that list.
		/// </summary>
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

	#endregion // AddVirtualDevicePossibleTypeAttributeList

	#region AddVirtualDevicePossibleType

	/// <summary>
	/// Element base that records a ClassNameEnumeration member. Every element class below passes
	/// its own member when it calls one of these constructors.
	/// </summary>
	public class CustomElementBase : ElementBase
	{
		#region Members

		private ClassNameEnumeration _className;

		#endregion // Members

		/// <summary>
		/// Used by the parameterless element constructors, which pass an empty prefix and namespace
		/// and a fixed element name.
		/// </summary>
		public CustomElementBase(string sPrefix, string sElementName, string sNamespaceURI, ClassNameEnumeration tClassNameEnum)
			: base(sPrefix, sElementName, sNamespaceURI)
		{
			_className = tClassNameEnum;
		}

		/// <summary>
		/// Used when a list creates the element; the element's name and details come from the list
		/// infos.
		/// </summary>
		public CustomElementBase(ListElementInfos elementInfos, ClassNameEnumeration tClassNameEnum)
			: base(elementInfos)
		{
			_className = tClassNameEnum;
		}

		#region Properties

		/// <summary>
		/// Settable, so the tag can be changed to differ from the object's actual class; nothing
		/// here keeps the two in step.
		/// </summary>
		public ClassNameEnumeration ClassName
		{
			get
			{
				return _className;
			}
			set
			{
				_className = value;
			}
		}

		#endregion // Properties
	}

	/// <summary>
	/// Element holding a class reference made of ClassName, AssemblyPath and Parameter attributes.
	/// CompareTo and Equals compare it against any IClassReference using those three strings.
	/// </summary>
	public class AddVirtualDevicePossibleType : CustomElementBase, IClassReference, System.IComparable
	{
		/// <summary>
		/// Builds a standalone AddVirtualDevicePossible element. Only the attribute list is set up
		/// here; _value is not assigned in this constructor.
		/// </summary>
		public AddVirtualDevicePossibleType()
			: base("", "AddVirtualDevicePossible", "", ClassNameEnumeration.AddVirtualDevicePossibleType)
		{
			_attributeList = new AddVirtualDevicePossibleTypeAttributeList(this);
		}

		public AddVirtualDevicePossibleType(ListElementInfos elementInfos)
			: base(elementInfos, ClassNameEnumeration.AddVirtualDevicePossibleType)
		{
			_attributeList = new AddVirtualDevicePossibleTypeAttributeList(this);
			// The element's text content is modelled as a string attribute named value. It is
			// seeded with the default and usage from the list infos and tagged ClassReference_t.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");
		}

		/// <summary>
		/// Casts _value to XmlAttribString; the infos constructor is the one that stores an
		/// XmlAttribString there.
		/// </summary>
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		/// <summary>
		/// The getter casts _attributeList, so whatever is assigned through the setter must be an
		/// AddVirtualDevicePossibleTypeAttributeList. Otherwise later reads throw
		/// InvalidCastException.
		/// </summary>
		public AddVirtualDevicePossibleTypeAttributeList Attributes
		{
			get
			{
				return (AddVirtualDevicePossibleTypeAttributeList)_attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}

		/// <summary>
		/// Implemented explicitly because the inherited ClassName property already returns a
		/// ClassNameEnumeration. The string versions are reachable only through an IClassReference
		/// reference.
		/// </summary>
		string IClassReference.ClassName
		{
			get
			{
				return this.Attributes.ClassName.Value;
			}
		}
		string IClassReference.AssemblyPath
		{
			get
			{
				return this.Attributes.AssemblyPath.Value;
			}
		}
		/// <summary>
		/// Also implements IClassReference.Parameter implicitly; CompareTo relies on it to read the
		/// parameter of the other object.
		/// </summary>
		public string Parameter
		{
			get
			{
				return this.Attributes.Parameter.Value;
			}
		}

		#region IComparable Members

		/// <summary>
		/// Orders by AssemblyPath, then ClassName, then Parameter, using culture-sensitive
		/// string.CompareTo. Example: this object has a.dll and X, the other has a.dll and Y. The
		/// paths compare as 0, so the class names decide and the result is negative. Any argument
		/// that is not an IClassReference, including null, yields -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			// Kept when obj is not an IClassReference, so this object always sorts before such
			// values.
			int iResult = -1;
			IClassReference classRef = obj as IClassReference;
			if (classRef != null)
			{
				// string.CompareTo returns a positive value when the other side's string is null;
				// a null on this side would throw instead.
				iResult = this.Attributes.AssemblyPath.Value.CompareTo(classRef.AssemblyPath);
				if (iResult == 0)
				{
					iResult = this.Attributes.ClassName.Value.CompareTo(classRef.ClassName);
					if (iResult == 0)
					{
						// Reached only when both path and class name compare equal. Two references
						// to the same class are then told apart by their parameter.
						iResult = this.Attributes.Parameter.Value.CompareTo(classRef.Parameter);
					}
				}
			}
			return iResult;
		}

		#endregion // IComparable Members

		/// <summary>
		/// Equal exactly when CompareTo returns 0. This holds against other IClassReference
		/// implementations that have the same three strings, and is false for anything else.
		/// </summary>
		public override bool Equals(object obj)
		{
			return CompareTo(obj) == 0;
		}

		/// <summary>
		/// Combines with XOR the hashes of the same three strings that CompareTo compares. Objects
		/// whose strings are ordinally identical therefore get the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return this.Attributes.ClassName.Value.GetHashCode()
				^ this.Attributes.AssemblyPath.Value.GetHashCode()
				^ this.Attributes.Parameter.Value.GetHashCode();
		}
	}

	#endregion // AddVirtualDevicePossibleType

	#region AppParameterTypeList

	/// <summary>
	/// List of AppParameter elements. Its info requires at least one occurrence and uses
	/// Int32.MaxValue as the upper bound.
	/// </summary>
	public class AppParameterTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public AppParameterTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// Bounds 1 and Int32.MaxValue are fixed here, independent of the minOccurs and
			// maxOccurs passed to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.AppParameterType, sPrefix, sElementName, sNamespaceURI, typeof(AppParameterType), sDefaultValue, elementUsage, 1, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Same access pattern as the other typed lists: position 0 must exist and each entry must
		/// be an AppParameterType for the casts to succeed.
		/// </summary>
		public AppParameterType First
		{
			get
			{
				return (AppParameterType)_list[0];
			}
		}

		public AppParameterType this[int i]
		{
			get
			{
				return (AppParameterType)_list[i];
			}
		}

		public AppParameterType AddNewAppParameter()
		{
			return (AppParameterType)AddNewObject(_listElementInfo.ElementName);
		}

		public AppParameterType NewAppParameter()
		{
			return (AppParameterType)NewObject(_listElementInfo.ElementName);
		}
	}

	#endregion // AppParameterTypeList

	#region AppParameterTypeAttributeList

	/// <summary>
	/// Declares MappingParameterIdRef and FuncName as required and ParameterIdRef as optional, and
	/// registers all three with the base in that order.
	/// </summary>
	public class AppParameterTypeAttributeList : AttributeList
	{
		private XmlAttribString _attrMappingParameterIdRef;
		private XmlAttribString _attrFuncName;
		private XmlAttribString _attrParameterIdRef;

		public AppParameterTypeAttributeList(ElementBase parent)
			:base(parent)
		{
			// Both id-reference attributes are plain strings with no schema type string, so
			// nothing in this class checks that they name an existing id.
			_attrMappingParameterIdRef = new XmlAttribString(parent, "MappingParameterIdRef", "", XmlElementUsage.xuRequired, "");
			_attrFuncName = new XmlAttribString(parent, "FuncName", "", XmlElementUsage.xuRequired, "xs:string");
			_attrParameterIdRef = new XmlAttribString(parent, "ParameterIdRef", "", XmlElementUsage.xuOptional, "");
			ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(3);
			ListOfAttributes.Add(_attrMappingParameterIdRef);
			ListOfAttributes.Add(_attrFuncName);
			ListOfAttributes.Add(_attrParameterIdRef);
		}

		public XmlAttribString MappingParameterIdRef
		{
			get
			{
				return _attrMappingParameterIdRef;
			}
			set
			{
				_attrMappingParameterIdRef = value;
			}
		}
		public XmlAttribString FuncName
		{
			get
			{
				return _attrFuncName;
			}
			set
			{
				_attrFuncName = value;
			}
		}
		public XmlAttribString ParameterIdRef
		{
			get
			{
				return _attrParameterIdRef;
			}
			set
			{
				_attrParameterIdRef = value;
			}
		}
	}

	#endregion // AppParameterTypeAttributeList

	#region AppParameterType

	/// <summary>
	/// Element whose data is its AppParameter attribute list and text value. Unlike
	/// AddVirtualDevicePossibleType, it implements no interface and defines no comparison.
	/// </summary>
	public class AppParameterType : CustomElementBase
	{
		#region Constructors

		public AppParameterType()
			: base("", "AppParameter", "", ClassNameEnumeration.AppParameterType)
		{
			_attributeList = new AppParameterTypeAttributeList(this);
		}

		public AppParameterType(ListElementInfos elementInfos)
			: base(elementInfos, ClassNameEnumeration.AppParameterType)
		{
			_attributeList = new AppParameterTypeAttributeList(this);
			// The text content is held as a string attribute named value, with an empty schema
			// type string.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}
		#endregion // Constructors

		#region xsd Properties

		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		public AppParameterTypeAttributeList Attributes
		{
			get
			{
				return (AppParameterTypeAttributeList)_attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}

		#endregion // xsd Properties
	}

	#endregion // AppParameterType

	#region XmlAttribBusDeviceTypeEnum

	/// <summary>
	/// class to operate with the xml attribute BusDeviceTypeEnum
	/// </summary>
	public class XmlAttribBusDeviceTypeEnum : XmlAttribBase
	{
		#region xsd Members

		/// <summary>
		/// Member order must match BusDeviceTypeString, because both conversions use the numeric
		/// enum value as the array index: KNXDevice is 0, DaliDevice 1 and Other 2.
		/// </summary>
		public enum BusDeviceTypeEnumeration
		{
			KNXDevice,
			DaliDevice,
			Other
		}
		/// <summary>
		/// GetEnumeration hands out this same array instance, so the allowed strings it reports are
		/// the ones the conversions use.
		/// </summary>
		private readonly string[] BusDeviceTypeString = { "KNXDevice", "DaliDevice", "Other" };

		/// <summary>
		/// Current value. Before any assignment, and without a default, it holds the enum's zero
		/// value, KNXDevice.
		/// </summary>
		private BusDeviceTypeEnumeration _eBusDeviceType;
		/// <summary>
		/// default value
		/// </summary>
		private readonly BusDeviceTypeEnumeration _eBusDeviceTypeDefault;

		/// <summary>
		/// Lists the allowed attribute strings in enum order.
		/// </summary>
		public override string[] GetEnumeration()
		{
			return BusDeviceTypeString;
		}

		/// <summary>
		/// get the corresponding string of enumeration BusDeviceTypeEnumeration
		/// </summary>
		/// <param name="e">enumeration value</param>
		/// <returns>string value</returns>
		private string ConvertToString(BusDeviceTypeEnumeration e)
		{
			// Example: DaliDevice casts to 1 and returns the table's second entry. A cast enum
			// value outside 0 to 2 throws IndexOutOfRangeException.
			return BusDeviceTypeString[(int)e];
		}

		/// <summary>
		/// get the corresponding enumeration of the string BusDeviceTypeString
		/// </summary>
		/// <param name="s">BusDeviceTypeString</param>
		/// <returns>corresponding enumeration value</returns>
		private BusDeviceTypeEnumeration ConvertToEnum(string s)
		{
			// Linear search with exact, case-sensitive string equality. The index of the first
			// match is cast back to the enum.
			for (int i = 0; i < BusDeviceTypeString.GetLength(0); i++)
			{
				if (s == BusDeviceTypeString[i])
					return (BusDeviceTypeEnumeration)i;
			}
			// Any text not in the table yields KNXDevice, just like an exact KNXDevice match. This
			// includes null and a different case such as knxdevice.
			return BusDeviceTypeEnumeration.KNXDevice;
		}
		#endregion // xsd Members

		#region Constructors

		/// <summary>
		/// Passes TYPE_ENUM to the base and calls SetIsEnum after the defaults are in place.
		/// </summary>
		public XmlAttribBusDeviceTypeEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
			:base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
		{
			// A non-empty default sets both the default and the current value to its converted
			// enum. Otherwise both stay at KNXDevice, so DefaultValue cannot distinguish a missing
			// default from an explicit KNXDevice.
			if (sDefaultValue != "")
			{
				this._eBusDeviceTypeDefault = ConvertToEnum(sDefaultValue);
				this._eBusDeviceType = this._eBusDeviceTypeDefault;
			}
			this.SetIsEnum();
		}
		#endregion Constructors

		#region overrides

		/// <summary>
		/// convert string to object
		/// </summary>
		protected override void ConvertToValue(string value)
		{
			// Parses the text straight into the field, without calling ValueGetsValue the way the
			// Value setter does.
			this._eBusDeviceType = ConvertToEnum(value);
		}

		/// <summary>
		/// convert object to string
		/// </summary>
		protected override string ConvertValueToString()
		{
			// Inverse of ConvertToValue for table entries. Example: Other becomes the text Other,
			// and parsing that text gives Other again.
			return this.ConvertToString(_eBusDeviceType);
		}

		/// <summary>
		/// convert the default value object to string
		/// </summary>
		protected override string ConvertDefaultValueToString()
		{
			// Reports the stored default, which is KNXDevice when the constructor got an empty
			// default.
			return ConvertToString(_eBusDeviceTypeDefault);
		}

		#endregion overrides

		/// <summary>
		/// property Value
		/// </summary>
		public BusDeviceTypeEnumeration Value
		{
			get
			{
				return this._eBusDeviceType;
			}
			set
			{
				// The base hook runs before the field changes, on every assignment through this
				// property, even when the new value equals the old one.
				this.ValueGetsValue();
				this._eBusDeviceType = value;
			}
		}

		/// <summary>
		/// property DefaultValue
		/// </summary>
		public BusDeviceTypeEnumeration DefaultValue
		{
			get
			{
				// Readonly, so it keeps the value the constructor gave it.
				return _eBusDeviceTypeDefault;
			}
		}
	}

	#endregion // XmlAttribBusDeviceTypeEnum

	#region XmlAttribCommunicationDirection_tEnum

	/// <summary>
	/// class to operate with the xml attribute CommunicationDirection_tEnum
	/// </summary>
	public class XmlAttribCommunicationDirection_tEnum : XmlAttribBase
	{
		#region xsd Members

		/// <summary>
		/// Input is 0 and Output 1, matching the positions in CommunicationDirection_tString that
		/// both conversion methods depend on.
		/// </summary>
		public enum CommunicationDirection_tEnumeration
		{
			Input,
			Output
		}
		/// <summary>
		/// The same array is returned by GetEnumeration and indexed by ConvertToString.
		/// </summary>
		private readonly string[] CommunicationDirection_tString = { "Input", "Output" };

		private CommunicationDirection_tEnumeration _eCommunicationDirection_t;
		/// <summary>
		/// default value
		/// </summary>
		private readonly CommunicationDirection_tEnumeration _eCommunicationDirection_tDefault;

		public override string[] GetEnumeration()
		{
			return CommunicationDirection_tString;
		}

		/// <summary>
		/// get the corresponding string of enumeration CommunicationDirection_tEnumeration
		/// </summary>
		/// <param name="e">enumeration value</param>
		/// <returns>string value</returns>
		private string ConvertToString(CommunicationDirection_tEnumeration e)
		{
			// Example: Output casts to 1 and yields the second table entry, Output.
			return CommunicationDirection_tString[(int)e];
		}

		/// <summary>
		/// get the corresponding enumeration of the string CommunicationDirection_tString
		/// </summary>
		/// <param name="s">CommunicationDirection_tString</param>
		/// <returns>corresponding enumeration value</returns>
		private CommunicationDirection_tEnumeration ConvertToEnum(string s)
		{
			// Matching is exact and case-sensitive, and the first matching index becomes the enum
			// value.
			for (int i = 0; i < CommunicationDirection_tString.GetLength(0); i++)
			{
				if (s == CommunicationDirection_tString[i])
					return (CommunicationDirection_tEnumeration)i;
			}
			// Text matching neither entry, for example output in lower case, falls back to Input.
			return CommunicationDirection_tEnumeration.Input;
		}
		#endregion // xsd Members

		#region Constructors

		public XmlAttribCommunicationDirection_tEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
			:base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
		{
			// An empty default leaves both the default and the current value at Input, the enum's
			// zero value.
			if (sDefaultValue != "")
			{
				this._eCommunicationDirection_tDefault = ConvertToEnum(sDefaultValue);
				this._eCommunicationDirection_t = this._eCommunicationDirection_tDefault;
			}
			this.SetIsEnum();
		}
		#endregion Constructors

		#region overrides

		/// <summary>
		/// convert string to object
		/// </summary>
		protected override void ConvertToValue(string value)
		{
			// Unknown text becomes Input here, and the field changes without ValueGetsValue being
			// called.
			this._eCommunicationDirection_t = ConvertToEnum(value);
		}

		/// <summary>
		/// convert object to string
		/// </summary>
		protected override string ConvertValueToString()
		{
			return this.ConvertToString(_eCommunicationDirection_t);
		}

		/// <summary>
		/// convert the default value object to string
		/// </summary>
		protected override string ConvertDefaultValueToString()
		{
			return ConvertToString(_eCommunicationDirection_tDefault);
		}

		#endregion overrides

		/// <summary>
		/// property Value
		/// </summary>
		public CommunicationDirection_tEnumeration Value
		{
			get
			{
				return this._eCommunicationDirection_t;
			}
			set
			{
				// Called before storing, exactly as in the bus device type attribute.
				this.ValueGetsValue();
				this._eCommunicationDirection_t = value;
			}
		}

		/// <summary>
		/// property DefaultValue
		/// </summary>
		public CommunicationDirection_tEnumeration DefaultValue
		{
			get
			{
				return _eCommunicationDirection_tDefault;
			}
		}
	}

	#endregion // XmlAttribCommunicationDirection_tEnum

	#region ConnectionLinkTypeList
	/// <summary>
	/// List of ConnectionLink elements. Its info allows any count from zero up to Int32.MaxValue.
	/// </summary>
	public class ConnectionLinkTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public ConnectionLinkTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// Bounds 0 and Int32.MaxValue are fixed here; the constructor's minOccurs and
			// maxOccurs go only to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ConnectionLinkType, sPrefix, sElementName, sNamespaceURI, typeof(ConnectionLinkType), sDefaultValue, elementUsage, 0, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		public ConnectionLinkType First
		{
			get
			{
				return (ConnectionLinkType)_list[0];
			}
		}

		public ConnectionLinkType this[int i]
		{
			get
			{
				return (ConnectionLinkType)_list[i];
			}
		}

		public ConnectionLinkType AddNewConnectionLink()
		{
			return (ConnectionLinkType)AddNewObject(_listElementInfo.ElementName);
		}

		public ConnectionLinkType NewConnectionLink()
		{
			return (ConnectionLinkType)NewObject(_listElementInfo.ElementName);
		}
	}
	#endregion // ConnectionLinkTypeList

	#region ConnectionLinkTypeAttributeList

	/// <summary>
	/// Declares the five ConnectionLink attributes: Id as an id attribute, MaxConnections as an
	/// integer and the rest as strings. Only Description is optional.
	/// </summary>
	public class ConnectionLinkTypeAttributeList : AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
		private XmlAttribString _attrConnectionIdRef;
		private XmlAttribInteger _attrMaxConnections;

		public ConnectionLinkTypeAttributeList(ElementBase parent)
			:base(parent)
		{
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
			_attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
			// Holds the id of another element. ConnectionLinkType.Connection uses this text as the
			// key into IdDictionary.
			_attrConnectionIdRef = new XmlAttribString(parent, "ConnectionIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
			_attrMaxConnections = new XmlAttribInteger(parent, "MaxConnections", "", XmlElementUsage.xuRequired, "xs:int");
			ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(5);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrDescription);
			ListOfAttributes.Add(_attrConnectionIdRef);
			ListOfAttributes.Add(_attrMaxConnections);
		}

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
		public XmlAttribString ConnectionIdRef
		{
			get
			{
				return _attrConnectionIdRef;
			}
			set
			{
				_attrConnectionIdRef = value;
			}
		}
		public XmlAttribInteger MaxConnections
		{
			get
			{
				return _attrMaxConnections;
			}
			set
			{
				_attrMaxConnections = value;
			}
		}
	}

	#endregion // ConnectionLinkTypeAttributeList

	#region ConnectionLinkType

	/// <summary>
	/// ConnectionLink element that exposes its attributes as plain values through
	/// IFunctionTemplateConnectionLink and IIdRo, and resolves its target connection by id.
	/// </summary>
	public class ConnectionLinkType : CustomElementBase, IFunctionTemplateConnectionLink, IIdRo
	{
		#region Constructors

		public ConnectionLinkType()
			: base("", "ConnectionLink", "", ClassNameEnumeration.ConnectionLinkType)
		{
			_attributeList = new ConnectionLinkTypeAttributeList(this);
		}

		public ConnectionLinkType(ListElementInfos elementInfos)
			: base(elementInfos, ClassNameEnumeration.ConnectionLinkType)
		{
			_attributeList = new ConnectionLinkTypeAttributeList(this);
			// Only this constructor assigns _value; the parameterless one sets up the attribute
			// list alone.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}
		#endregion // Constructors

		#region xsd Properties

		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		public ConnectionLinkTypeAttributeList Attributes
		{
			get
			{
				return (ConnectionLinkTypeAttributeList)_attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}

		#endregion // xsd Properties

		#region IFunctionTemplateConnectionLink, IIdRo Members
		/// <summary>
		/// These interface members unwrap the attribute objects into their Value, so callers need
		/// not know the attribute list.
		/// </summary>
		public string Id
		{
			get
			{
				return Attributes.Id.Value;
			}
		}

		public string Name
		{
			get
			{
				return Attributes.Name.Value;
			}
		}

		/// <summary>
		/// Read from the required integer attribute MaxConnections.
		/// </summary>
		public int MaxConnections
		{
			get
			{
				return Attributes.MaxConnections.Value;
			}
		}

		/// <summary>
		/// Looked up again on every read and never cached, so a changed ConnectionIdRef takes
		/// effect on the next access.
		/// </summary>
		public IFunctionTemplateConnection Connection
		{
			get
			{
				// The object stored under the id must implement IFunctionTemplateConnection, or
				// the cast throws InvalidCastException. Example: with ConnectionIdRef C1, the
				// dictionary entry for C1 is returned.
				return (IFunctionTemplateConnection)IdDictionary[Attributes.ConnectionIdRef.Value];
			}
		}

		#endregion
	}

	#endregion // ConnectionLinkType

}
