/*
 * Models a sub-device template element: a required reference to a virtual device template by id
 * plus an optional description. VirtualSubDeviceTemplateTypeAttributeList builds the two
 * attributes and registers them in ListOfAttributes. VirtualSubDeviceTemplateType installs that
 * list as its attribute list in both constructors and holds no child element lists.
 */
using System.Collections.Generic;
using XmlLib;
using XmlLibraryMappingFunctions.interfaces;
using XmlLibraryMappingFunctions;

namespace XmlLibraryMappingFunctions
{
    public class VirtualSubDeviceTemplateTypeAttributeList : AttributeList
    {
        XmlAttribString _attrVirtualDeviceTemplateIdRef;
        XmlAttribString _attrDescription;

        public VirtualSubDeviceTemplateTypeAttributeList (ElementBase parent): base(parent)
        {
            // VirtualDeviceTemplateIdRef is Required and typed IDREF_t, while Description is
            // Implied and typed xs:string. Both are added to ListOfAttributes in that order.
            _attrVirtualDeviceTemplateIdRef = new XmlAttribString(parent, "VirtualDeviceTemplateIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
            _attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");

            ListOfAttributes = new List<XmlAttribBase>(2);
            ListOfAttributes.Add(_attrVirtualDeviceTemplateIdRef);
            ListOfAttributes.Add(_attrDescription);
        }

        public XmlAttribString VirtualDeviceTemplateIdRef
        {
            get { return _attrVirtualDeviceTemplateIdRef; }
            set { _attrVirtualDeviceTemplateIdRef = value; }
        }

        public XmlAttribString Description
        {
            get { return _attrDescription; }
            set { _attrDescription = value; }
        }
    }

    public class VirtualSubDeviceTemplateType : CustomElementBase
    {
        public VirtualSubDeviceTemplateType() : base("", "VirtualSubDeviceTemplate", "", ClassNameEnumeration.VirtualSubDeviceTemplateType)
        {
            _attributeList = new VirtualSubDeviceTemplateTypeAttributeList(this);
        }

        /// <summary>
        /// Only this constructor creates _value, which holds the element text under the name value,
        /// with the default and usage taken from elementInfos.
        /// </summary>
        public VirtualSubDeviceTemplateType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.VirtualSubDeviceTemplateType)
        {
            _attributeList = new VirtualSubDeviceTemplateTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        public XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }

        /// <summary>
        /// The getter's cast holds because both constructors store a
        /// VirtualSubDeviceTemplateTypeAttributeList and the setter accepts only that type.
        /// </summary>
        public VirtualSubDeviceTemplateTypeAttributeList Attributes
        {
            get { return (VirtualSubDeviceTemplateTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
    }
}
