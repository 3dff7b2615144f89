/*
 * Declares the XML attributes of a ballast element and collects them in a fixed-order list. Each
 * attribute is bound to the owning element and carries its attribute name, default text, usage
 * level and schema type. The constructor creates every attribute object, and the properties hand
 * out those same objects, so callers read and write values through them. A property setter
 * replaces only the field; the entry already placed in ListOfAttributes keeps pointing at the
 * object created here.
 */
using System.Collections.Generic;
using XmlLib;

namespace XMLSolrodorConfig
{
    public class BallastTypeAttributeList : AttributeList
    {
        /// <summary>
        /// Mandatory identifier of schema type xs:ID; BallastType.ID reads its Value.
        /// </summary>
        private XmlAttribId _attrId;
        private XmlAttribString _attrName;
        private XmlAttribInteger _attrDaliVersion;
        private XmlAttribInteger _attrVersionMajor;
        private XmlAttribInteger _attrVersionMinor;
        /// <summary>
        /// Address is mandatory but is given an empty schema type string, like the five level
        /// attributes further down.
        /// </summary>
        private XmlAttribInteger _attrAddress;
        private XmlAttribString _attrRandomAddress;
        private XmlAttribFloat _attrCurrent;
        private XmlAttribString _attrSerialNumber;
        private XmlAttribString _attrDeviceTypeInfo;
        private XmlAttribString _attrGTIN;
        /// <summary>
        /// Enabled and Found are the only attributes here with a non-empty default, the text
        /// "true", and both are optional.
        /// </summary>
        private XmlAttribBoolean _attrEnabled;
        private XmlAttribBoolean _attrFound;
        private XmlAttribInteger _attrRelaisNumber;
        /// <summary>
        /// The level attributes (LevelMin, LevelMax, SystemFailureLevel, LevelPowerOn,
        /// LevelPhysMin) are all mandatory integers with no schema type string.
        /// </summary>
        private XmlAttribInteger _attrLevelMin;
        private XmlAttribInteger _attrLevelMax;
        private XmlAttribInteger _attrSystemFailureLevel;
        private XmlAttribInteger _attrLevelPowerOn;
        private XmlAttribInteger _attrLevelPhysMin;
        
		/// <summary>
		/// The same parent is passed to the base and to every attribute, so all nineteen attributes
		/// belong to one element.
		/// </summary>
		public BallastTypeAttributeList( ElementBase parent)
		:base( parent)
		{
			
			_attrId = new XmlAttribId( parent, "Id", "", 
				XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString( parent, "Name", "", 
				XmlElementUsage.xuRequired, "xs:string");
			_attrDaliVersion = new XmlAttribInteger( parent, "DaliVersion", "", 
				XmlElementUsage.xuOptional, "xs:int");
			_attrVersionMajor = new XmlAttribInteger( parent, "VersionMajor", "", 
				XmlElementUsage.xuRequired, "xs:int");
			_attrVersionMinor = new XmlAttribInteger( parent, "VersionMinor", "", 
				XmlElementUsage.xuRequired, "xs:int");
			_attrAddress = new XmlAttribInteger( parent, "Address", "", 
				XmlElementUsage.xuRequired, "");
			_attrRandomAddress = new XmlAttribString( parent, "RandomAddress", "", 
				XmlElementUsage.xuRequired, "xs:string");
			_attrCurrent = new XmlAttribFloat( parent, "Current", "", 
				XmlElementUsage.xuRequired, "xs:float");
			_attrSerialNumber = new XmlAttribString( parent, "SerialNumber", "", 
				XmlElementUsage.xuOptional, "xs:string");
			_attrDeviceTypeInfo = new XmlAttribString( parent, "DeviceTypeInfo", "", 
				XmlElementUsage.xuOptional, "xs:string");
			_attrGTIN = new XmlAttribString( parent, "GTIN", "", 
				XmlElementUsage.xuOptional, "xs:string");
			_attrEnabled = new XmlAttribBoolean( parent, "Enabled", "true", 
				XmlElementUsage.xuOptional, "xs:boolean");
			_attrFound = new XmlAttribBoolean( parent, "Found", "true", 
				XmlElementUsage.xuOptional, "xs:boolean");
			_attrRelaisNumber = new XmlAttribInteger( parent, "RelaisNumber", "", 
				XmlElementUsage.xuOptional, "xs:int");
			_attrLevelMin = new XmlAttribInteger( parent, "LevelMin", "", 
				XmlElementUsage.xuRequired, "");
			_attrLevelMax = new XmlAttribInteger( parent, "LevelMax", "", 
				XmlElementUsage.xuRequired, "");
			_attrSystemFailureLevel = new XmlAttribInteger( parent, "SystemFailureLevel", "", 
				XmlElementUsage.xuRequired, "");
			_attrLevelPowerOn = new XmlAttribInteger( parent, "LevelPowerOn", "", 
				XmlElementUsage.xuRequired, "");
			_attrLevelPhysMin = new XmlAttribInteger( parent, "LevelPhysMin", "", 
				XmlElementUsage.xuRequired, "");
			
			// The capacity of 19 equals the number of Add calls below; the order of those calls is
			// the order the list keeps.
			ListOfAttributes = new List<XmlAttribBase>(19);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrDaliVersion);
			ListOfAttributes.Add(_attrVersionMajor);
			ListOfAttributes.Add(_attrVersionMinor);
			ListOfAttributes.Add(_attrAddress);
			ListOfAttributes.Add(_attrRandomAddress);
			ListOfAttributes.Add(_attrCurrent);
			ListOfAttributes.Add(_attrSerialNumber);
			ListOfAttributes.Add(_attrDeviceTypeInfo);
			ListOfAttributes.Add(_attrGTIN);
			ListOfAttributes.Add(_attrEnabled);
			ListOfAttributes.Add(_attrFound);
			ListOfAttributes.Add(_attrRelaisNumber);
			ListOfAttributes.Add(_attrLevelMin);
			ListOfAttributes.Add(_attrLevelMax);
			ListOfAttributes.Add(_attrSystemFailureLevel);
			ListOfAttributes.Add(_attrLevelPowerOn);
			ListOfAttributes.Add(_attrLevelPhysMin);
			
		}
        /// <summary>
        /// Each property returns the attribute object itself, not its value; read or change the
        /// data through its Value, as BallastType.ID does with Id.Value.
        /// </summary>
        public XmlAttribId Id { get { return _attrId; } set { _attrId = value; } }
        public XmlAttribString Name { get { return _attrName; } set { _attrName = value; } }
        public XmlAttribInteger DaliVersion { get { return _attrDaliVersion; } set { _attrDaliVersion = value; } }
        public XmlAttribInteger VersionMajor { get { return _attrVersionMajor; } set { _attrVersionMajor = value; } }
        public XmlAttribInteger VersionMinor { get { return _attrVersionMinor; } set { _attrVersionMinor = value; } }
        public XmlAttribInteger Address { get { return _attrAddress; } set { _attrAddress = value; } }
        public XmlAttribString RandomAddress { get { return _attrRandomAddress; } set { _attrRandomAddress = value; } }
        public XmlAttribFloat Current { get { return _attrCurrent; } set { _attrCurrent = value; } }
        public XmlAttribString SerialNumber { get { return _attrSerialNumber; } set { _attrSerialNumber = value; } }
        public XmlAttribString DeviceTypeInfo { get { return _attrDeviceTypeInfo; } set { _attrDeviceTypeInfo = value; } }
        public XmlAttribString GTIN { get { return _attrGTIN; } set { _attrGTIN = value; } }
        public XmlAttribBoolean Enabled { get { return _attrEnabled; } set { _attrEnabled = value; } }
        public XmlAttribBoolean Found { get { return _attrFound; } set { _attrFound = value; } }
        public XmlAttribInteger RelaisNumber { get { return _attrRelaisNumber; } set { _attrRelaisNumber = value; } }
        public XmlAttribInteger LevelMin { get { return _attrLevelMin; } set { _attrLevelMin = value; } }
        public XmlAttribInteger LevelMax { get { return _attrLevelMax; } set { _attrLevelMax = value; } }
        public XmlAttribInteger SystemFailureLevel { get { return _attrSystemFailureLevel; } set { _attrSystemFailureLevel = value; } }
        public XmlAttribInteger LevelPowerOn { get { return _attrLevelPowerOn; } set { _attrLevelPowerOn = value; } }
        public XmlAttribInteger LevelPhysMin { get { return _attrLevelPhysMin; } set { _attrLevelPhysMin = value; } }
    }
}
