/*
 * Holds the five XML attributes of a ConnectionPoint2Type element, each typed per its schema type:
 * Id as an identifier, Name and Description as strings, Size as an integer and OverallCP as a
 * boolean. Each attribute is built against the owning element and added to ListOfAttributes in
 * declaration order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	#region ConnectionPoint2TypeAttributeList class
	public class ConnectionPoint2TypeAttributeList : AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribInteger _attrSize;
		private XmlAttribString _attrDescription;
		private XmlAttribBoolean _attrOverallCP;
		public ConnectionPoint2TypeAttributeList (ElementBase parent):
			base (parent)
		{
			_attrId = new XmlAttribId (parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString (parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
			_attrSize = new XmlAttribInteger (parent, "Size", "", XmlElementUsage.xuRequired, "xs:int");
			_attrDescription = new XmlAttribString (parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
			// This is the only attribute here with non-empty default text: it uses usage Default
			// with text false, while the others use empty text.
			_attrOverallCP = new XmlAttribBoolean (parent, "OverallCP", "false", XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");

			// Capacity 5 matches the adds below; a property setter later swaps the field only, and
			// ListOfAttributes keeps the object added here.
			ListOfAttributes = new List<XmlAttribBase> (5);
			ListOfAttributes.Add (_attrId);
			ListOfAttributes.Add (_attrName);
			ListOfAttributes.Add (_attrSize);
			ListOfAttributes.Add (_attrDescription);
			ListOfAttributes.Add (_attrOverallCP);
		}

		#region Properties
		public XmlAttribId Id {
			get { return _attrId;}
			set { _attrId = value; }
		}
		
		public XmlAttribString Name {
			get { return _attrName;}
			set { _attrName = value; }
		}
		
		public XmlAttribInteger Size {
			get { return _attrSize;}
			set { _attrSize = value; }
		}
		
		public XmlAttribString Description {
			get { return _attrDescription;}
			set { _attrDescription = value; }
		}
		
		public XmlAttribBoolean OverallCP {
			get { return _attrOverallCP;}
			set { _attrOverallCP = value; }
		}
		#endregion Properties
	}
	#endregion ConnectionPoint2TypeAttributeList class
}
