/*
 * Models a full Group element with the eight GroupTypeAttributeList attributes and one optional
 * VirtualDevice child list of VirtualDevice1Type. Both constructors build the same attribute list
 * and child list and register the list in _alElementList. Only the constructor taking
 * ListElementInfos also creates the text value. AddNewVirtualDevice forwards to the child list.
 */
using System;
using System.Collections.Generic;

namespace XmlLibraryProject
{
	public class GroupType : CustomElementBase
	{
		#region Attribute
		#endregion

		#region Element
		protected VirtualDevice1TypeList _listVirtualDevice1Type;
		#endregion

		public GroupType() : base("", "Group", "", ClassNameEnumeration.GroupType)
		{
			_attributeList = new GroupTypeAttributeList(this);
			// The list is marked optional but is built with minOccurs 1 and maxOccurs 1 for the
			// base.
			_listVirtualDevice1Type = new VirtualDevice1TypeList("", "VirtualDevice", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(1);
			_alElementList.Add(_listVirtualDevice1Type);
		}

		public GroupType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.GroupType)
		{
			_attributeList = new GroupTypeAttributeList(this);
			// The parameterless constructor does not assign _value, so there Value relies on
			// whatever the base holds.
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listVirtualDevice1Type = new VirtualDevice1TypeList("", "VirtualDevice", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(1);
			_alElementList.Add(_listVirtualDevice1Type);
		}
		public VirtualDevice1Type AddNewVirtualDevice()
		{
			return _listVirtualDevice1Type.AddNewVirtualDevice();
		}
		#region Properties
		public VirtualDevice1TypeList VirtualDevice
		{
			get { return _listVirtualDevice1Type; }
		}
		public XmlLib.XmlAttribString Value
		{
		  get { return (XmlLib.XmlAttribString) _value; }
		}
		public GroupTypeAttributeList Attributes
		{
			get { return (GroupTypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		#endregion

	}
}
