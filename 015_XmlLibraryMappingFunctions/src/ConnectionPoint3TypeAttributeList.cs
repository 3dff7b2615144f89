/*
 * Holds the three XML attributes of a ConnectionPoint3Type element: the required Id and Name and
 * the optional Description. Each is built against the owning element with empty default text and
 * added to ListOfAttributes in declaration order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	#region ConnectionPoint3TypeAttributeList class
	public class ConnectionPoint3TypeAttributeList : AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
		public ConnectionPoint3TypeAttributeList (ElementBase parent):
			base (parent)
		{
			_attrId = new XmlAttribId (parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString (parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
			_attrDescription = new XmlAttribString (parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");

			// Capacity 3 matches the adds below; a property setter later replaces the field only,
			// not the list entry.
			ListOfAttributes = new List<XmlAttribBase> (3);
			ListOfAttributes.Add (_attrId);
			ListOfAttributes.Add (_attrName);
			ListOfAttributes.Add (_attrDescription);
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
		
		public XmlAttribString Description {
			get { return _attrDescription;}
			set { _attrDescription = value; }
		}
		#endregion Properties
	}
	#endregion ConnectionPoint3TypeAttributeList class
}
