/*
 * Holds the two required XML attributes of a ConnectionPoint5Type element. Both are identifier
 * references stored as text with schema type IDREF_t and empty default, and they are added to
 * ListOfAttributes in declaration order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	#region ConnectionPoint5TypeAttributeList class
	public class ConnectionPoint5TypeAttributeList : AttributeList
	{
		private XmlAttribString _attrRoleConnectionIdRef;
		private XmlAttribString _attrConnectionLinkIdRef;
		public ConnectionPoint5TypeAttributeList (ElementBase parent):
			base (parent)
		{
			_attrRoleConnectionIdRef = new XmlAttribString (parent, "RoleConnectionIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
			_attrConnectionLinkIdRef = new XmlAttribString (parent, "ConnectionLinkIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");

			// ConnectionPoint5Type uses both texts as keys into IdDictionary; a property setter
			// later replaces the field only, not the list entry.
			ListOfAttributes = new List<XmlAttribBase> (2);
			ListOfAttributes.Add (_attrRoleConnectionIdRef);
			ListOfAttributes.Add (_attrConnectionLinkIdRef);
		}

		#region Properties
		public XmlAttribString RoleConnectionIdRef {
			get { return _attrRoleConnectionIdRef;}
			set { _attrRoleConnectionIdRef = value; }
		}
		
		public XmlAttribString ConnectionLinkIdRef {
			get { return _attrConnectionLinkIdRef;}
			set { _attrConnectionLinkIdRef = value; }
		}
		#endregion Properties
	}
	#endregion ConnectionPoint5TypeAttributeList class
}
