/*
 * Holds the required DefaultText and Text string attributes of a UiData element and lists them, in
 * that order, for the element framework.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class UiDataTypeAttributeList : AttributeList
    {
		private XmlAttribString _attrDefaultText;
		private XmlAttribString _attrText;
		
		
		public UiDataTypeAttributeList(ElementBase parent) : base(parent)
        {
			_attrDefaultText = new XmlAttribString(parent, "DefaultText", "", XmlElementUsage.xuRequired, "xs:string");
			_attrText = new XmlAttribString(parent, "Text", "", XmlElementUsage.xuRequired, "xs:string");

			// The list and the fields share the same objects; a property setter swaps only the
			// field.
			ListOfAttributes = new List<XmlAttribBase>(2);
			ListOfAttributes.Add(_attrDefaultText);
			ListOfAttributes.Add(_attrText);
        }
		
		public XmlAttribString DefaultText { get { return _attrDefaultText; } set { _attrDefaultText = value; } }
		public XmlAttribString Text { get { return _attrText; } set { _attrText = value; } }
	}
}
