/*
 * Models a coupler element that carries only an IdRef attribute and has no child lists. The
 * ListElementInfos constructor also builds a value attribute from the info's default and usage.
 */
using System.Xml.Serialization;

using XmlLib;

namespace XMLSolrodorConfig
{
    public class Coupler1Type : CustomElementBase
    {
        public Coupler1Type()
            : base("", "Coupler", "", ClassNameEnumeration.Coupler1Type)
        {
            _attributeList = new Coupler1TypeAttributeList(this);
        }

        public Coupler1Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.Coupler1Type)
        {
            _attributeList = new Coupler1TypeAttributeList(this);
            // The value attribute takes its default text and usage from the element info, not from
            // fixed strings.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        public XmlAttribString Value
        {
            get
            {
                return _value as XmlAttribString;
            }
        }

        /// <summary>
        /// Casts back to Coupler1TypeAttributeList, giving access to IdRef; the as cast yields null
        /// on any other type.
        /// </summary>
        public Coupler1TypeAttributeList Attributes
        {
            get
            {
                return _attributeList as Coupler1TypeAttributeList;
            }
            set
            {
                _attributeList = value;
            }
        }
    }
}
