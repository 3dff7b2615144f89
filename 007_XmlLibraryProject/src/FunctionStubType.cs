/*
 * Models a FunctionStub element with Id and StubTemplateId attributes and two optional child
 * lists: Group, which holds Group1Type, and VirtualDevice, which holds VirtualDevice2Type. Both
 * constructors build the same attribute list and child lists and register the lists in
 * _alElementList. Only the constructor taking ListElementInfos also creates the text value. Each
 * AddNew method forwards to the matching child list.
 */
using System;
using System.Collections.Generic;

namespace XmlLibraryProject
{
	public class FunctionStubType : CustomElementBase
	{
		#region Attribute
		#endregion

		#region Element
		protected Group1TypeList _listGroup1Type;
		protected VirtualDevice2TypeList _listVirtualDevice2Type;
		#endregion

		public FunctionStubType() : base("", "FunctionStub", "", ClassNameEnumeration.FunctionStubType)
		{
			_attributeList = new FunctionStubTypeAttributeList(this);
			_listGroup1Type = new Group1TypeList("", "Group", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listVirtualDevice2Type = new VirtualDevice2TypeList("", "VirtualDevice", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			// Each child list is marked optional but is built with minOccurs 1 and maxOccurs 1.
			// Both lists are kept in _alElementList in the order Group, then VirtualDevice.
			_alElementList = new List<XmlLib.ListBase>(2);
			_alElementList.Add(_listGroup1Type);
			_alElementList.Add(_listVirtualDevice2Type);
		}

		public FunctionStubType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.FunctionStubType)
		{
			_attributeList = new FunctionStubTypeAttributeList(this);
			// Only here does the element get a text value; the parameterless constructor leaves
			// _value unassigned.
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listGroup1Type = new Group1TypeList("", "Group", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listVirtualDevice2Type = new VirtualDevice2TypeList("", "VirtualDevice", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(2);
			_alElementList.Add(_listGroup1Type);
			_alElementList.Add(_listVirtualDevice2Type);
		}
		public Group1Type AddNewGroup()
		{
			return _listGroup1Type.AddNewGroup();
		}

		public VirtualDevice2Type AddNewVirtualDevice()
		{
			return _listVirtualDevice2Type.AddNewVirtualDevice();
		}
		#region Properties
		public Group1TypeList Group
		{
			get { return _listGroup1Type; }
		}

		public VirtualDevice2TypeList VirtualDevice
		{
			get { return _listVirtualDevice2Type; }
		}
		public XmlLib.XmlAttribString Value
		{
		  get { return (XmlLib.XmlAttribString) _value; }
		}
		public FunctionStubTypeAttributeList Attributes
		{
			get { return (FunctionStubTypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		#endregion

	}
}
