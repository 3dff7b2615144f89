/*
 * A second reference-only VirtualDevice shape. The attribute list carries just the required IdRef
 * attribute of schema type IDREF, and VirtualDevice2Type wires in that list and, when created from
 * list element information, a value attribute that takes its default and usage from that
 * information.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class VirtualDevice2TypeAttributeList : AttributeList
    {
        XmlAttribRefId _attrIdRef ;

        public VirtualDevice2TypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrIdRef = new XmlAttribRefId(parent,"IdRef","",XmlElementUsage.xuRequired,"IDREF");
            ListOfAttributes = new List<XmlAttribBase>(1); ;
            ListOfAttributes.Add(_attrIdRef);
        }

        public XmlAttribRefId IdRef
        {
            get { return _attrIdRef; }
            // Setting a different attribute object changes only this field, not the entry held in
            // ListOfAttributes.
            set { _attrIdRef = value; }
        }
    }

    public class VirtualDevice2Type : CustomElementBase
    {
        /// <summary>
        /// The element name VirtualDevice is shared with VirtualDevice1Type and VirtualDeviceType.
        /// ClassNameEnumeration.VirtualDevice2Type is what identifies this class.
        /// </summary>
        public VirtualDevice2Type()
            : base("", "VirtualDevice", "", ClassNameEnumeration.VirtualDevice2Type)
        {
            _attributeList = new VirtualDevice2TypeAttributeList(this);
        }

        public VirtualDevice2Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.VirtualDevice2Type)
        {
            _attributeList = new VirtualDevice2TypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        public XmlAttribString Value { get { return (XmlAttribString)_value; } }

        public VirtualDevice2TypeAttributeList Attributes
        {
            get { return (VirtualDevice2TypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
    }
}
