/*
 * Maps a FunctionToConvert element and its attributes onto objects. FunctionToConvertTypeList
 * registers one element info for the type, creates children through the base list and casts them
 * back to FunctionToConvertType. Each FunctionToConvertType owns a
 * FunctionToConvertTypeAttributeList holding ClassName, AssemblyPath and Parameter.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Type Name: FunctionToConvert_t</para> 
	/// <para>Xml Schema name: FunctionToConvert_t</para> 
	/// </summary>
	public class FunctionToConvertTypeList : CustomListBase
	{

		private readonly CustomListElementInfos _listElementInfo;

		public  FunctionToConvertTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			:
			base(parent, minOccurs, maxOccurs)
		{
			// The element info ties the element name to FunctionToConvertType, so the base list
			// creates instances of that type. Its last two arguments are fixed at 1 and 1,
			// whatever minOccurs and maxOccurs the caller passes to the base list.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionToConvertType, sPrefix, sElementName, sNamespaceURI, typeof(FunctionToConvertType), sDefaultValue, elementUsage, 1, 1);
			base.AddElementInfo(_listElementInfo);
		}

		new public FunctionToConvertType First
		{
			get
			{
				// The typed views cast each stored entry to FunctionToConvertType. The cast holds
				// as long as entries are created through this list's element info.
				return (FunctionToConvertType)_list[0];
			}
		}

		new public FunctionToConvertType this[int i]
		{
			get
			{
				return (FunctionToConvertType)_list[i];
			}
		}

		public FunctionToConvertType AddNewFunctionToConvert()
		{
			// Both factory methods pass the element name registered in the constructor to the base
			// list and cast the result back to the typed element.
			return (FunctionToConvertType)base.AddNewObject(_listElementInfo.ElementName);
		}
	
		public FunctionToConvertType NewFunctionToConvert()
		{
			return (FunctionToConvertType)(base.NewObject(_listElementInfo.ElementName));
		}

	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Attribute Element of FunctionToConvert_t</para> 
	/// </summary>
	public class FunctionToConvertTypeAttributeList : XmlLib.AttributeList
	{
		private XmlAttribString _attrClassName;
		private XmlAttribString _attrAssemblyPath;
		private XmlAttribString _attrParameter;

		#region class constructor

		 public FunctionToConvertTypeAttributeList(ElementBase parent)
			: base(parent)
		{

			// ClassName and AssemblyPath are Required with empty defaults and no schema type.
			// Parameter is Optional and typed xs:string.
			_attrClassName	= new XmlAttribString(parent, "ClassName",	"", XmlLib.XmlElementUsage.xuRequired, "");
			_attrAssemblyPath	= new XmlAttribString(parent, "AssemblyPath",	"", XmlLib.XmlElementUsage.xuRequired, "");
			_attrParameter	= new XmlAttribString(parent, "Parameter",	"", XmlLib.XmlElementUsage.xuOptional, "xs:string");

			base.ListOfAttributes = new List<XmlAttribBase>(3);
			base.ListOfAttributes.Add(_attrClassName);
			base.ListOfAttributes.Add(_attrAssemblyPath);
			base.ListOfAttributes.Add(_attrParameter);
		}
		#endregion
	
		#region properties for attributes

		public new XmlAttribString	ClassName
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
		public new XmlAttribString	AssemblyPath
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
		public new XmlAttribString	Parameter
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
		#endregion
	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Type Name: 'FunctionToConvert_t'</para> 
	/// </summary>
	public class FunctionToConvertType : CustomElementBase
	{

		public  FunctionToConvertType()
			:
			base("", "FunctionToConvert", "", ClassNameEnumeration.FunctionToConvertType)
		{
			_attributeList = new FunctionToConvertTypeAttributeList(this);
		}

		public FunctionToConvertType(ListElementInfos elementInfos)
			:
			base(elementInfos, ClassNameEnumeration.FunctionToConvertType)
		{
			_attributeList = new FunctionToConvertTypeAttributeList(this);
			// Only this constructor creates the text value, from the element info's default value
			// and usage, with the schema type ClassReference_t.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");

		}
		
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		public new FunctionToConvertTypeAttributeList Attributes
		{
			get
			{
				return (FunctionToConvertTypeAttributeList)_attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}
	}
}
