/*
 * Holds the single required attribute of a ConnectionPointSet1Type element, IdRef, stored as text
 * with schema type IDREF_t and empty default.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	#region ConnectionPointSet1TypeAttributeList class
	public class ConnectionPointSet1TypeAttributeList : AttributeList
	{
		private XmlAttribString _attrIdRef;
		public ConnectionPointSet1TypeAttributeList (ElementBase parent):
			base (parent)
		{
			_attrIdRef = new XmlAttribString (parent, "IdRef", "", XmlElementUsage.xuRequired, "IDREF_t");

			// A property setter later replaces the field only; ListOfAttributes keeps the object
			// added here.
			ListOfAttributes = new List<XmlAttribBase> (1);
			ListOfAttributes.Add (_attrIdRef);
		}

		#region Properties
		public XmlAttribString IdRef {
			get { return _attrIdRef;}
			set { _attrIdRef = value; }
		}
		#endregion Properties
	}
	#endregion ConnectionPointSet1TypeAttributeList class
}
