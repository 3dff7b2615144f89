/*
 * Describes a Stub element. StubTypeAttributeList creates two required attributes, Id as an xs:ID
 * and StubTypeTemplateId as a string, and registers them in ListOfAttributes. StubType attaches
 * that list to the element it builds.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class StubTypeAttributeList : AttributeList
    {
        XmlAttribId _attrId ;
        XmlAttribString _attrStubTypeTemplateId ;

        public StubTypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrId = new XmlAttribId(parent,"Id","",XmlElementUsage.xuRequired,"xs:ID");
            _attrStubTypeTemplateId = new XmlAttribString(parent,"StubTypeTemplateId","",XmlElementUsage.xuRequired,"xs:string");
            ListOfAttributes = new List<XmlAttribBase>(2); ;
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrStubTypeTemplateId);
        }

        public XmlAttribId Id
        {
            get { return _attrId; }
            // Assigning a new attribute here replaces only the field. ListOfAttributes keeps the
            // object that was added in the constructor.
            set { _attrId = value; }
        }
        public XmlAttribString StubTypeTemplateId
        {
            get { return _attrStubTypeTemplateId; }
            set { _attrStubTypeTemplateId = value; }
        }
    }

    public class StubType : CustomElementBase
    {
        /// <summary>
        /// Used outside a list: the element name is fixed to Stub, and this constructor does not
        /// set _value.
        /// </summary>
        public StubType()
            : base("", "Stub", "", ClassNameEnumeration.StubType)
        {
            _attributeList = new StubTypeAttributeList(this);
        }

        public StubType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.StubType)
        {
            _attributeList = new StubTypeAttributeList(this);
            // The element's text content is held as a string attribute whose default and usage
            // come from the list's element description.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        public XmlAttribString Value { get { return (XmlAttribString)_value; } }

        public StubTypeAttributeList Attributes
        {
            get { return (StubTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
    }
}
