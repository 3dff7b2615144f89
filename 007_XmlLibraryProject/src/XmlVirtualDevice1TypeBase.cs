/*
 * Describes a VirtualDevice element that only refers to another element. Its attribute list holds
 * a single required IdRef attribute of schema type IDREF. VirtualDevice1Type attaches that list
 * and, when it is built from list element information, also a string value attribute.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class VirtualDevice1TypeAttributeList : AttributeList
    {
        XmlAttribRefId _attrIdRef ;

        public VirtualDevice1TypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrIdRef = new XmlAttribRefId(parent,"IdRef","",XmlElementUsage.xuRequired,"IDREF");
            ListOfAttributes = new List<XmlAttribBase>(1); ;
            ListOfAttributes.Add(_attrIdRef);
        }

        public XmlAttribRefId IdRef
        {
            get { return _attrIdRef; }
            // Replacing the attribute here leaves ListOfAttributes holding the original object.
            set { _attrIdRef = value; }
        }
    }

    public class VirtualDevice1Type : CustomElementBase
    {
        /// <summary>
        /// VirtualDevice2Type and VirtualDeviceType use the same element name, VirtualDevice. Only
        /// the class name enumeration value tells them apart.
        /// </summary>
        public VirtualDevice1Type()
            : base("", "VirtualDevice", "", ClassNameEnumeration.VirtualDevice1Type)
        {
            _attributeList = new VirtualDevice1TypeAttributeList(this);
        }

        public VirtualDevice1Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.VirtualDevice1Type)
        {
            _attributeList = new VirtualDevice1TypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        public XmlAttribString Value { get { return (XmlAttribString)_value; } }

        public VirtualDevice1TypeAttributeList Attributes
        {
            get { return (VirtualDevice1TypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
    }
}
