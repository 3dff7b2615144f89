/*
 * Holds the five XML attributes of a ConnectionPoint1Type element. Each attribute is built against
 * the owning element with its name, empty default text, usage and schema type name, then added to
 * ListOfAttributes in declaration order. Id, Name, ComObjectIdRef and ConnectionPointSetCPIdRef
 * are required, and Description is optional.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	#region ConnectionPoint1TypeAttributeList class
	public class ConnectionPoint1TypeAttributeList : AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
		private XmlAttribString _attrComObjectIdRef;
		private XmlAttribString _attrConnectionPointSetCPIdRef;
		public ConnectionPoint1TypeAttributeList (ElementBase parent):
			base (parent)
		{
			_attrId = new XmlAttribId (parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString (parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
			_attrDescription = new XmlAttribString (parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
			_attrComObjectIdRef = new XmlAttribString (parent, "ComObjectIdRef", "", XmlElementUsage.xuRequired, "");
			// Holds an identifier reference as plain text; nothing in this class or in
			// ConnectionPoint1Type resolves it.
			_attrConnectionPointSetCPIdRef = new XmlAttribString (parent, "ConnectionPointSetCPIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");

			// Capacity 5 matches the five adds below. The list and the fields share the same
			// objects, so setting a property later replaces only the field, and ListOfAttributes
			// keeps the attribute it got here.
			ListOfAttributes = new List<XmlAttribBase> (5);
			ListOfAttributes.Add (_attrId);
			ListOfAttributes.Add (_attrName);
			ListOfAttributes.Add (_attrDescription);
			ListOfAttributes.Add (_attrComObjectIdRef);
			ListOfAttributes.Add (_attrConnectionPointSetCPIdRef);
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
		
		public XmlAttribString ComObjectIdRef {
			get { return _attrComObjectIdRef;}
			set { _attrComObjectIdRef = value; }
		}
		
		public XmlAttribString ConnectionPointSetCPIdRef {
			get { return _attrConnectionPointSetCPIdRef;}
			set { _attrConnectionPointSetCPIdRef = value; }
		}
		#endregion Properties
	}
	#endregion ConnectionPoint1TypeAttributeList class
}
