/*
 * Describes a full VirtualDevice element with attributes and four child lists.
 * VirtualDeviceTypeAttributeList holds a required template id plus an optional parent reference
 * and an optional current role id. VirtualDeviceType builds the PlanElement, Stub,
 * DeviceConnection and ParameterValue lists and exposes each through a property and an AddNew
 * method that forwards to the list. Both constructors set up the same children, so a change to one
 * must be repeated in the other.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class VirtualDeviceTypeAttributeList : AttributeList
    {
        XmlAttribString _attrVirtualDeviceTemplateId ;
        XmlAttribRefId _attrVirtDevParent ;
        XmlAttribString _attrCurrentRoleIdRef ;

        public VirtualDeviceTypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrVirtualDeviceTemplateId = new XmlAttribString(parent,"VirtualDeviceTemplateId","",XmlElementUsage.xuRequired,"xs:string");
            // Only the template id is required. The parent link is typed as an IDREF reference,
            // while the role id is stored as plain text rather than as a reference.
            _attrVirtDevParent = new XmlAttribRefId(parent,"VirtDevParent","",XmlElementUsage.xuOptional,"IDREF");
            _attrCurrentRoleIdRef = new XmlAttribString(parent,"CurrentRoleIdRef","",XmlElementUsage.xuOptional,"xs:string");
            ListOfAttributes = new List<XmlAttribBase>(3); ;
            ListOfAttributes.Add(_attrVirtualDeviceTemplateId);
            ListOfAttributes.Add(_attrVirtDevParent);
            ListOfAttributes.Add(_attrCurrentRoleIdRef);
        }

        public XmlAttribString VirtualDeviceTemplateId
        {
            get { return _attrVirtualDeviceTemplateId; }
            set { _attrVirtualDeviceTemplateId = value; }
        }
        public XmlAttribRefId VirtDevParent
        {
            get { return _attrVirtDevParent; }
            set { _attrVirtDevParent = value; }
        }
        public XmlAttribString CurrentRoleIdRef
        {
            get { return _attrCurrentRoleIdRef; }
            set { _attrCurrentRoleIdRef = value; }
        }
    }

    public class VirtualDeviceType : CustomElementBase
    {
        /// <summary>
        /// Child lists owned by this element, each created with this element as its parent.
        /// </summary>
        protected PlanElement5TypeList _listPlanElement5Type ;
        protected StubTypeList _listStubType ;
        protected DeviceConnectionTypeList _listDeviceConnectionType ;
        protected ParameterValueTypeList _listParameterValueType ;

        public VirtualDeviceType()
            : base("", "VirtualDevice", "", ClassNameEnumeration.VirtualDeviceType)
        {
            _attributeList = new VirtualDeviceTypeAttributeList(this);
            // PlanElement is marked required and the other three optional, and every list is given
            // bounds 1 and 1. StubTypeList still registers 0 to int.MaxValue for its own entries.
            _listPlanElement5Type = new PlanElement5TypeList("", "PlanElement", "", "", XmlElementUsage.xuRequired, this, 1,1) ;
            _listStubType = new StubTypeList("", "Stub", "", "", XmlElementUsage.xuOptional, this, 1,1) ;
            _listDeviceConnectionType = new DeviceConnectionTypeList("", "DeviceConnection", "", "", XmlElementUsage.xuOptional, this, 1,1) ;
            _listParameterValueType = new ParameterValueTypeList("", "ParameterValue", "", "", XmlElementUsage.xuOptional, this, 1,1) ;
            // _alElementList hands the four lists to the base class in this order. A new child
            // list must be added both as a field and here.
            _alElementList = new List<ListBase>(4) { _listPlanElement5Type, _listStubType, _listDeviceConnectionType, _listParameterValueType };
        }

        public VirtualDeviceType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.VirtualDeviceType)
        {
            _attributeList = new VirtualDeviceTypeAttributeList(this);
            // Unlike the parameterless constructor, this one also creates the value attribute from
            // the list's default and usage.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
            _listPlanElement5Type = new PlanElement5TypeList("", "PlanElement", "", "", XmlElementUsage.xuRequired, this, 1,1) ;
            _listStubType = new StubTypeList("", "Stub", "", "", XmlElementUsage.xuOptional, this, 1,1) ;
            _listDeviceConnectionType = new DeviceConnectionTypeList("", "DeviceConnection", "", "", XmlElementUsage.xuOptional, this, 1,1) ;
            _listParameterValueType = new ParameterValueTypeList("", "ParameterValue", "", "", XmlElementUsage.xuOptional, this, 1,1) ;
            _alElementList = new List<ListBase>(4) { _listPlanElement5Type, _listStubType, _listDeviceConnectionType, _listParameterValueType };
        }

        /// <summary>
        /// Creates the child through the list's own factory method, so the new object belongs to
        /// that list.
        /// </summary>
        public PlanElement5Type AddNewPlanElement()
        {
            return _listPlanElement5Type.AddNewPlanElement();
        }

        public StubType AddNewStub()
        {
            return _listStubType.AddNewStub();
        }

        public DeviceConnectionType AddNewDeviceConnection()
        {
            return _listDeviceConnectionType.AddNewDeviceConnection();
        }

        public ParameterValueType AddNewParameterValue()
        {
            return _listParameterValueType.AddNewParameterValue();
        }

        /// <summary>
        /// These properties expose the lists themselves for reading and indexing. The AddNew
        /// methods above reach the same list objects.
        /// </summary>
        public PlanElement5TypeList PlanElement { get { return _listPlanElement5Type; } }
        public StubTypeList Stub { get { return _listStubType; } }
        public DeviceConnectionTypeList DeviceConnection { get { return _listDeviceConnectionType; } }
        public ParameterValueTypeList ParameterValue { get { return _listParameterValueType; } }

        public XmlAttribString Value { get { return (XmlAttribString)_value; } }

        public VirtualDeviceTypeAttributeList Attributes
        {
            get { return (VirtualDeviceTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
    }
}
