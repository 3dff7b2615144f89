/*
 * Translation element. Both constructors attach the AttributeName/Text attribute list. Only the
 * import constructor, which takes list element infos, also creates a string value from their
 * default value and usage.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class TranslationType : CustomElementBase
	{
        public TranslationType() : base("", "Translation", "", ClassNameEnumeration.TranslationType)
        {
			_attributeList = new TranslationTypeAttributeList(this);
		}
		
		public TranslationType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.TranslationType)
		{
			_attributeList = new TranslationTypeAttributeList(this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}
		
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }
		public TranslationTypeAttributeList Attributes { get { return (TranslationTypeAttributeList)_attributeList; } set { _attributeList = value; } }
	}
}
