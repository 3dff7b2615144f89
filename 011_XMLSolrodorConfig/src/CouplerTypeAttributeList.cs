/*
 * Declares the seventeen attributes a Coupler element can carry and registers them, in a fixed
 * order, in the ListOfAttributes collection inherited from XmlLib.AttributeList. Each attribute
 * object is built against the parent element passed to the constructor, with its XML name, an
 * empty or "true" default, a usage flag and a schema type string. CouplerType creates one instance
 * in each of its constructors and reads the values through the typed properties here.
 * ListOfAttributes gives generic code the same objects as a single sequence.
 */
namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the attribute lists for the Coupler object.
	/// </summary>
	public class CouplerTypeAttributeList : XmlLib.AttributeList {
		#region private vars
		/// <summary>
		/// Each field holds the attribute object itself, not a plain value, and the properties
		/// below hand out these same object references rather than copies of their values.
		/// </summary>
		XmlLib.XmlAttribId _attrId;                                 // id
		XmlLib.XmlAttribString _attrName;                           // Name
		XmlLib.XmlAttribInteger _attrDaliVersion;                   // DaliVersion
		XmlLib.XmlAttribInteger _attrVersionMajor;                  // VersionMajor
		XmlLib.XmlAttribInteger _attrVersionMinor;                  // VersionMinor
		XmlLib.XmlAttribInteger _attrAddress;                       // Address
		XmlLib.XmlAttribString _attrRandomAddress;                  // RandomAddress
		XmlLib.XmlAttribFloat _attrCurrent;                         // Current
		XmlLib.XmlAttribBoolean _attrEnabled;                       // Enabled
		/// <summary>
		/// Type is the only attribute built from XmlAttribTypeEnum, which is declared in this
		/// model's namespace rather than in XmlLib. CouplerType.SolrodorConfigType puts its value at
		/// the start of the type string.
		/// </summary>
		XmlAttribTypeEnum _attrType;                                // Type
		XmlLib.XmlAttribInteger _attrLockTime;                      // LockTime
		XmlLib.XmlAttribInteger _attrDeviceIndex;                   // DeviceIndex
		XmlLib.XmlAttribInteger _attrResolution;                    // Resolution
		XmlLib.XmlAttribInteger _attrConfigurationId;               // ConfigurationId
		XmlLib.XmlAttribInteger _attrChannelIndex;                  // ChannelIndex
		XmlLib.XmlAttribBoolean _attrFound;                         // Found
		XmlLib.XmlAttribInteger _attrFeatureId;                     // FeatureId
		#endregion

		/// <summary>Constructor</summary>
		/// <param name="parent">Parent element</param>
		public CouplerTypeAttributeList(XmlLib.ElementBase parent) : base(parent) {
			#region Constructor ListOfAttributes
			// Every attribute receives the parent element, not this list, so each is tied to the
			// Coupler element that owns the list. The last argument is the schema type string,
			// here "xs:ID" for the identifier.
			_attrId = new XmlLib.XmlAttribId(parent, "Id", "", XmlLib.XmlElementUsage.xuOptional, "xs:ID");
			_attrName = new XmlLib.XmlAttribString(parent, "Name", "", XmlLib.XmlElementUsage.xuOptional, "xs:string");
			// DaliVersion and FeatureId are the only two attributes created with the required
			// usage. All the others are optional, except Enabled and Found.
			_attrDaliVersion = new XmlLib.XmlAttribInteger(parent, "DaliVersion", "", XmlLib.XmlElementUsage.xuRequired, "xs:int");
			_attrVersionMajor = new XmlLib.XmlAttribInteger(parent, "VersionMajor", "", XmlLib.XmlElementUsage.xuOptional, "xs:int");
			_attrVersionMinor = new XmlLib.XmlAttribInteger(parent, "VersionMinor", "", XmlLib.XmlElementUsage.xuOptional, "xs:int");
			_attrAddress = new XmlLib.XmlAttribInteger(parent, "Address", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrRandomAddress = new XmlLib.XmlAttribString(parent, "RandomAddress", "", XmlLib.XmlElementUsage.xuOptional, "xs:string");
			_attrCurrent = new XmlLib.XmlAttribFloat(parent, "Current", "", XmlLib.XmlElementUsage.xuOptional, "xs:float");
			// Enabled and Found are the only attributes with the default_ usage and a default
			// string of "true". Every other attribute starts from an empty default.
			_attrEnabled = new XmlLib.XmlAttribBoolean(parent, "Enabled", "true", XmlLib.XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");
			_attrType = new XmlAttribTypeEnum(parent, "Type", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrLockTime = new XmlLib.XmlAttribInteger(parent, "LockTime", "", XmlLib.XmlElementUsage.xuOptional, "xs:int");
			_attrDeviceIndex = new XmlLib.XmlAttribInteger(parent, "DeviceIndex", "", XmlLib.XmlElementUsage.xuOptional, "xs:int");
			_attrResolution = new XmlLib.XmlAttribInteger(parent, "Resolution", "", XmlLib.XmlElementUsage.xuOptional, "xs:int");
			_attrConfigurationId = new XmlLib.XmlAttribInteger(parent, "ConfigurationId", "", XmlLib.XmlElementUsage.xuOptional, "xs:int");
			_attrChannelIndex = new XmlLib.XmlAttribInteger(parent, "ChannelIndex", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrFound = new XmlLib.XmlAttribBoolean(parent, "Found", "true", XmlLib.XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");
			_attrFeatureId = new XmlLib.XmlAttribInteger(parent, "FeatureId", "", XmlLib.XmlElementUsage.xuRequired, "xs:int");
			// The capacity of 17 equals the number of Add calls below, so the list fills without
			// growing. Keep the two in step when adding an attribute, although a higher count
			// would only make the list grow.
			ListOfAttributes = new System.Collections.Generic.List<XmlLib.XmlAttribBase>(17);
			// Attributes are appended in field order, so ListOfAttributes presents Id first and
			// FeatureId last. Any code that walks the list sees them in this order.
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrDaliVersion);
			ListOfAttributes.Add(_attrVersionMajor);
			ListOfAttributes.Add(_attrVersionMinor);
			ListOfAttributes.Add(_attrAddress);
			ListOfAttributes.Add(_attrRandomAddress);
			ListOfAttributes.Add(_attrCurrent);
			ListOfAttributes.Add(_attrEnabled);
			ListOfAttributes.Add(_attrType);
			ListOfAttributes.Add(_attrLockTime);
			ListOfAttributes.Add(_attrDeviceIndex);
			ListOfAttributes.Add(_attrResolution);
			ListOfAttributes.Add(_attrConfigurationId);
			ListOfAttributes.Add(_attrChannelIndex);
			ListOfAttributes.Add(_attrFound);
			ListOfAttributes.Add(_attrFeatureId);
			#endregion
		}

		#region Public variable accessor methods

		/// <summary>
		/// Gets or sets the XmlAttribId.
		/// </summary>
		/// <value>The XmlAttribId.</value>
		public XmlLib.XmlAttribId Id {
			// The setter changes only this field. ListOfAttributes keeps the instance added in the
			// constructor, so code that walks that list still sees the earlier object. Every
			// setter in this class works the same way.
			get { return _attrId; }
			set { _attrId = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribString.
		/// </summary>
		/// <value>The XmlAttribString.</value>
		public XmlLib.XmlAttribString Name {
			get { return _attrName; }
			set { _attrName = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger DaliVersion {
			get { return _attrDaliVersion; }
			set { _attrDaliVersion = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger VersionMajor {
			get { return _attrVersionMajor; }
			set { _attrVersionMajor = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger VersionMinor {
			get { return _attrVersionMinor; }
			set { _attrVersionMinor = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger Address {
			// Address is held as an integer attribute, whereas RandomAddress below is held as a
			// string attribute.
			get { return _attrAddress; }
			set { _attrAddress = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribString.
		/// </summary>
		/// <value>The XmlAttribString.</value>
		public XmlLib.XmlAttribString RandomAddress {
			get { return _attrRandomAddress; }
			set { _attrRandomAddress = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribFloat.
		/// </summary>
		/// <value>The XmlAttribFloat.</value>
		public XmlLib.XmlAttribFloat Current {
			get { return _attrCurrent; }
			set { _attrCurrent = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribBoolean.
		/// </summary>
		/// <value>The XmlAttribBoolean.</value>
		public XmlLib.XmlAttribBoolean Enabled {
			get { return _attrEnabled; }
			set { _attrEnabled = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribTypeEnum.
		/// </summary>
		/// <value>The XmlAttribTypeEnum.</value>
		public XmlAttribTypeEnum Type {
			// Returns the model's own enum attribute type, whose value forms the first variable
			// part of CouplerType.SolrodorConfigType.
			get { return _attrType; }
			set { _attrType = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger LockTime {
			get { return _attrLockTime; }
			set { _attrLockTime = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger DeviceIndex {
			get { return _attrDeviceIndex; }
			set { _attrDeviceIndex = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger Resolution {
			get { return _attrResolution; }
			set { _attrResolution = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger ConfigurationId {
			get { return _attrConfigurationId; }
			set { _attrConfigurationId = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger ChannelIndex {
			get { return _attrChannelIndex; }
			set { _attrChannelIndex = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribBoolean.
		/// </summary>
		/// <value>The XmlAttribBoolean.</value>
		public XmlLib.XmlAttribBoolean Found {
			// Found defaults to "true", just as Enabled does.
			get { return _attrFound; }
			set { _attrFound = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger FeatureId {
			// FeatureId is required, like DaliVersion, and is the last entry in ListOfAttributes.
			get { return _attrFeatureId; }
			set { _attrFeatureId = value; }
		}

		#endregion
	}
}
