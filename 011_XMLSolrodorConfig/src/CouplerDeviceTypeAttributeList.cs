/*
 * Declares the five attributes of a coupler device element and places them in a five-entry list in
 * this order: mandatory Id (xs:ID) and Name, optional Enabled defaulting to "true", and mandatory
 * SerialNumber and GTIN. Each attribute is bound to the owning element.
 */
using System.Collections.Generic;
using XmlLib;

namespace XMLSolrodorConfig
{
    public class CouplerDeviceTypeAttributeList : AttributeList
    {
        private XmlAttribId _attrId;
        private XmlAttribString _attrName;
        private XmlAttribBoolean _attrEnabled;
        private XmlAttribString _attrSerialNumber;
        private XmlAttribString _attrGTIN;
        
		public CouplerDeviceTypeAttributeList( ElementBase parent)
		:base( parent)
		{
			
			_attrId = new XmlAttribId( parent, "Id", "", 
				XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString( parent, "Name", "", 
				XmlElementUsage.xuRequired, "xs:string");
			_attrEnabled = new XmlAttribBoolean( parent, "Enabled", "true", 
				XmlElementUsage.xuOptional, "xs:boolean");
			// Unlike on a ballast, SerialNumber is mandatory here, not recommended.
			_attrSerialNumber = new XmlAttribString( parent, "SerialNumber", "", 
				XmlElementUsage.xuRequired, "xs:string");
			// GTIN is mandatory here with an empty schema type string, whereas the ballast
			// attribute list makes it recommended with xs:string.
			_attrGTIN = new XmlAttribString( parent, "GTIN", "", 
				XmlElementUsage.xuRequired, "");
			
			ListOfAttributes = new List<XmlAttribBase>(5);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrEnabled);
			ListOfAttributes.Add(_attrSerialNumber);
			ListOfAttributes.Add(_attrGTIN);
			
		}
        /// <summary>
        /// The properties return the attribute objects; a setter replaces only the field, not the
        /// entry already in ListOfAttributes.
        /// </summary>
        public XmlAttribId Id { get { return _attrId; } set { _attrId = value; } }
        public XmlAttribString Name { get { return _attrName; } set { _attrName = value; } }
        public XmlAttribBoolean Enabled { get { return _attrEnabled; } set { _attrEnabled = value; } }
        public XmlAttribString SerialNumber { get { return _attrSerialNumber; } set { _attrSerialNumber = value; } }
        public XmlAttribString GTIN { get { return _attrGTIN; } set { _attrGTIN = value; } }
    }
}
