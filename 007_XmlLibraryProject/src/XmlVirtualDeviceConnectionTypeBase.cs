/*
 * Describes a VirtualDeviceConnection element that carries only a reference. Its attribute list
 * registers one required IdRef attribute of schema type IDREF. VirtualDeviceConnectionType
 * attaches that list, and when it is created from list element information it also adds a string
 * value attribute with that information's default and usage.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class VirtualDeviceConnectionTypeAttributeList : AttributeList
    {
        XmlAttribRefId _attrIdRef ;

        public VirtualDeviceConnectionTypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrIdRef = new XmlAttribRefId(parent,"IdRef","",XmlElementUsage.xuRequired,"IDREF");
            ListOfAttributes = new List<XmlAttribBase>(1); ;
            ListOfAttributes.Add(_attrIdRef);
        }

        public XmlAttribRefId IdRef
        {
            get { return _attrIdRef; }
            // Assigning here swaps the field only, while ListOfAttributes still contains the
            // attribute created in the constructor.
            set { _attrIdRef = value; }
        }
    }

    public class VirtualDeviceConnectionType : CustomElementBase
    {
        /// <summary>
        /// The parameterless form fixes the element name to VirtualDeviceConnection, uses empty
        /// prefix and namespace, and leaves _value unset.
        /// </summary>
        public VirtualDeviceConnectionType()
            : base("", "VirtualDeviceConnection", "", ClassNameEnumeration.VirtualDeviceConnectionType)
        {
            _attributeList = new VirtualDeviceConnectionTypeAttributeList(this);
        }

        public VirtualDeviceConnectionType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.VirtualDeviceConnectionType)
        {
            _attributeList = new VirtualDeviceConnectionTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        public XmlAttribString Value { get { return (XmlAttribString)_value; } }

        public VirtualDeviceConnectionTypeAttributeList Attributes
        {
            get { return (VirtualDeviceConnectionTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
    }
}
