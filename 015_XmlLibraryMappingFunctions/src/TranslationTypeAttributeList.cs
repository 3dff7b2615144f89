/*
 * Holds the two required string attributes of a translation element, AttributeName and Text, and
 * registers them in the shared attribute list.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class TranslationTypeAttributeList : AttributeList
    {
		private XmlAttribString _attrAttributeName;
		private XmlAttribString _attrText;
		
		
		public TranslationTypeAttributeList(ElementBase parent) : base(parent)
        {
			_attrAttributeName = new XmlAttribString(parent, "AttributeName", "", XmlElementUsage.xuRequired, "xs:string");
			_attrText = new XmlAttribString(parent, "Text", "", XmlElementUsage.xuRequired, "xs:string");

			// The list and the fields refer to the same attribute objects, both created against
			// the owning element. A property setter replaces only the field, so the list entry
			// stays unchanged.
			ListOfAttributes = new List<XmlAttribBase>(2);
			ListOfAttributes.Add(_attrAttributeName);
			ListOfAttributes.Add(_attrText);
        }
		
		public XmlAttribString AttributeName { get { return _attrAttributeName; } set { _attrAttributeName = value; } }
		public XmlAttribString Text { get { return _attrText; } set { _attrText = value; } }
	}
}
