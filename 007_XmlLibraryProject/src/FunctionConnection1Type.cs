/*
 * Models a FunctionConnection element that carries a TemplateId reference and an optional
 * VirtualDeviceConnection child list. Both constructors build the same attribute list and child
 * list and register that list in _alElementList. Only the constructor taking ListElementInfos also
 * creates the text value. AddNewVirtualDeviceConnection forwards to the child list.
 */
using System;
using System.Collections.Generic;

namespace XmlLibraryProject
{
	public class FunctionConnection1Type : CustomElementBase
	{
		#region Attribute
		#endregion

		#region Element
		protected VirtualDeviceConnectionTypeList _listVirtualDeviceConnectionType;
		#endregion

		/// <summary>
		/// Used when the element is built directly. It does not assign _value, so Value reads
		/// whatever the base holds there.
		/// </summary>
		public FunctionConnection1Type() : base("", "FunctionConnection", "", ClassNameEnumeration.FunctionConnection1Type)
		{
			_attributeList = new FunctionConnection1TypeAttributeList(this);
			_listVirtualDeviceConnectionType = new VirtualDeviceConnectionTypeList("", "VirtualDeviceConnection", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(1);
			_alElementList.Add(_listVirtualDeviceConnectionType);
		}

		public FunctionConnection1Type(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.FunctionConnection1Type)
		{
			_attributeList = new FunctionConnection1TypeAttributeList(this);
			// The text value takes its default text and its required or optional usage from
			// elementInfos.
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listVirtualDeviceConnectionType = new VirtualDeviceConnectionTypeList("", "VirtualDeviceConnection", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(1);
			_alElementList.Add(_listVirtualDeviceConnectionType);
		}
		public VirtualDeviceConnectionType AddNewVirtualDeviceConnection()
		{
			return _listVirtualDeviceConnectionType.AddNewVirtualDeviceConnection();
		}
		#region Properties
		public VirtualDeviceConnectionTypeList VirtualDeviceConnection
		{
			get { return _listVirtualDeviceConnectionType; }
		}
		public XmlLib.XmlAttribString Value
		{
		  get { return (XmlLib.XmlAttribString) _value; }
		}
		public FunctionConnection1TypeAttributeList Attributes
		{
			get { return (FunctionConnection1TypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		#endregion

	}
}
