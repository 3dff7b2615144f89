/*
 * Gives a coupler reference element its single attribute, a mandatory IdRef of schema type
 * xs:IDREF. The attribute is bound to the owning element and kept in a one-entry attribute list.
 */
using System.Collections.Generic;
using XmlLib;

namespace XMLSolrodorConfig
{
    public class Coupler1TypeAttributeList : AttributeList
    {
        private XmlAttribRefId _attrIdRef;
        
		public Coupler1TypeAttributeList( ElementBase parent)
		:base( parent)
		{
			
			_attrIdRef = new XmlAttribRefId( parent, "IdRef", "", 
				XmlElementUsage.xuRequired, "xs:IDREF");
			
			ListOfAttributes = new List<XmlAttribBase>(1);
			ListOfAttributes.Add(_attrIdRef);
			
		}
        /// <summary>
        /// Returns the attribute object; the referenced identifier is read through its Value.
        /// </summary>
        public XmlAttribRefId IdRef { get { return _attrIdRef; } set { _attrIdRef = value; } }
    }
}
