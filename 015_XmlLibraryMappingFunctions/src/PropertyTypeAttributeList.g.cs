using System.Collections.Generic;
using System.Xml.Schema;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class PropertyTypeAttributeList : AttributeList
	{
		XmlAttribString _attrKey;
		XmlAttribString _attrValue;

		public PropertyTypeAttributeList(ElementBase parent) : base(parent)
		{
			_attrKey = new XmlAttribString(parent, "Key", "", XmlElementUsage.xuOptional, "xs:string");
			_attrValue = new XmlAttribString(parent, "Value", "", XmlElementUsage.xuOptional, "xs:string");
			ListOfAttributes = new List<XmlAttribBase>(2);
			ListOfAttributes.Add(_attrKey);
			ListOfAttributes.Add(_attrValue);
		}  
		/// <summary>
		/// accessor methods
		/// </summary>
		public XmlAttribString Key
		{
			get { return _attrKey; }
			set { _attrKey = value; }
		}

		public XmlAttribString Value
		{
			get { return _attrValue; }
			set { _attrValue = value; }
		}

	}
}
