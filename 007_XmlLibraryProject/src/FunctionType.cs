/*
 * Models a Function element: Id, Name and TemplateId attributes plus three child lists. These are
 * FunctionStub, which is required, and FunctionConnection, which holds FunctionConnection1Type,
 * and ParameterValue, which are both optional. Both constructors build the same attribute list and
 * child lists and register the lists in _alElementList in that order. Only the constructor taking
 * ListElementInfos also creates the text value. Each AddNew method forwards to the matching list,
 * and the list properties expose the lists themselves for indexing.
 */
using System;
using System.Collections.Generic;

namespace XmlLibraryProject
{
	public class FunctionType : CustomElementBase
	{
		#region Attribute
		#endregion

		#region Element
		protected FunctionStubTypeList _listFunctionStubType;
		protected FunctionConnection1TypeList _listFunctionConnection1Type;
		protected ParameterValue2TypeList _listParameterValue2Type;
		#endregion

		public FunctionType() : base("", "Function", "", ClassNameEnumeration.FunctionType)
		{
			_attributeList = new FunctionTypeAttributeList(this);
			// FunctionStub is the only child marked required. All three lists get minOccurs 1 and
			// maxOccurs 1 for the base, while FunctionStubTypeList's own description still allows
			// up to int.MaxValue entries.
			_listFunctionStubType = new FunctionStubTypeList("", "FunctionStub", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);
			// The FunctionConnection child uses FunctionConnection1Type, the variant with a
			// TemplateId reference and VirtualDeviceConnection children, not
			// FunctionConnectionType.
			_listFunctionConnection1Type = new FunctionConnection1TypeList("", "FunctionConnection", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listParameterValue2Type = new ParameterValue2TypeList("", "ParameterValue", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(3);
			_alElementList.Add(_listFunctionStubType);
			_alElementList.Add(_listFunctionConnection1Type);
			_alElementList.Add(_listParameterValue2Type);
		}

		public FunctionType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.FunctionType)
		{
			_attributeList = new FunctionTypeAttributeList(this);
			// The default and usage of the text value come from elementInfos; the parameterless
			// constructor leaves _value unassigned.
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listFunctionStubType = new FunctionStubTypeList("", "FunctionStub", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);
			_listFunctionConnection1Type = new FunctionConnection1TypeList("", "FunctionConnection", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listParameterValue2Type = new ParameterValue2TypeList("", "ParameterValue", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(3);
			_alElementList.Add(_listFunctionStubType);
			_alElementList.Add(_listFunctionConnection1Type);
			_alElementList.Add(_listParameterValue2Type);
		}
		public FunctionStubType AddNewFunctionStub()
		{
			return _listFunctionStubType.AddNewFunctionStub();
		}

		public FunctionConnection1Type AddNewFunctionConnection()
		{
			return _listFunctionConnection1Type.AddNewFunctionConnection();
		}

		public ParameterValue2Type AddNewParameterValue()
		{
			return _listParameterValue2Type.AddNewParameterValue();
		}
		#region Properties
		public FunctionStubTypeList FunctionStub
		{
			get { return _listFunctionStubType; }
		}

		public FunctionConnection1TypeList FunctionConnection
		{
			get { return _listFunctionConnection1Type; }
		}

		public ParameterValue2TypeList ParameterValue
		{
			get { return _listParameterValue2Type; }
		}
		public XmlLib.XmlAttribString Value
		{
		  get { return (XmlLib.XmlAttribString) _value; }
		}
		public FunctionTypeAttributeList Attributes
		{
			get { return (FunctionTypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		#endregion

	}
}
