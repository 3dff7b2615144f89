/*
 * Declares the eight integer attributes of a DeviceType7 element, from UpSwitchOnThreshold to
 * SwitchStatus, and registers them in ListOfAttributes in declaration order. All are optional,
 * start with an empty default and pass no schema type string. DeviceType7Type creates one instance
 * per element and exposes it through its Attributes property.
 */
namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the attribute lists for the DeviceType7 object.
	/// </summary>
	public class DeviceType7TypeAttributeList : XmlLib.AttributeList {
		#region private vars
		/// <summary>
		/// The four threshold fields are declared as up-on, up-off, down-off, down-on. The list
		/// below keeps exactly that order, so the down pair is reversed relative to the up pair.
		/// </summary>
		private XmlLib.XmlAttribInteger _attrUpSwitchOnThreshold;       // UpSwitchOnThreshold
		private XmlLib.XmlAttribInteger _attrUpSwitchOffThreshold;      // UpSwitchOffThreshold
		private XmlLib.XmlAttribInteger _attrDownSwitchOffThreshold;    // DownSwitchOffThreshold
		private XmlLib.XmlAttribInteger _attrDownSwitchOnThreshold;     // DownSwitchOnThreshold
		private XmlLib.XmlAttribInteger _attrErrorHoldOffTime;          // ErrorHoldOffTime
		private XmlLib.XmlAttribInteger _attrFeatures;                  // Features
		private XmlLib.XmlAttribInteger _attrGearType;                  // GearType
		private XmlLib.XmlAttribInteger _attrSwitchStatus;              // SwitchStatus
		#endregion

		/// <summary>Constructor</summary>
		/// <param name="parent">Parent element</param>
		public DeviceType7TypeAttributeList(XmlLib.ElementBase parent) : base(parent) {
			#region Constructor ListOfAttributes
			// Every attribute is bound to the parent element rather than to this list, uses the
			// optional usage flag and leaves the schema type string empty, so none carries an xs
			// type hint.
			_attrUpSwitchOnThreshold = new XmlLib.XmlAttribInteger(parent, "UpSwitchOnThreshold", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrUpSwitchOffThreshold = new XmlLib.XmlAttribInteger(parent, "UpSwitchOffThreshold", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrDownSwitchOffThreshold = new XmlLib.XmlAttribInteger(parent, "DownSwitchOffThreshold", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrDownSwitchOnThreshold = new XmlLib.XmlAttribInteger(parent, "DownSwitchOnThreshold", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrErrorHoldOffTime = new XmlLib.XmlAttribInteger(parent, "ErrorHoldOffTime", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrFeatures = new XmlLib.XmlAttribInteger(parent, "Features", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrGearType = new XmlLib.XmlAttribInteger(parent, "GearType", "", XmlLib.XmlElementUsage.xuOptional, "");
			_attrSwitchStatus = new XmlLib.XmlAttribInteger(parent, "SwitchStatus", "", XmlLib.XmlElementUsage.xuOptional, "");
			// The capacity of 8 equals the number of Add calls that follow.
			ListOfAttributes = new System.Collections.Generic.List<XmlLib.XmlAttribBase>(8);
			// Appending in field order makes UpSwitchOnThreshold index 0 and SwitchStatus index 7
			// of ListOfAttributes.
			ListOfAttributes.Add(_attrUpSwitchOnThreshold);
			ListOfAttributes.Add(_attrUpSwitchOffThreshold);
			ListOfAttributes.Add(_attrDownSwitchOffThreshold);
			ListOfAttributes.Add(_attrDownSwitchOnThreshold);
			ListOfAttributes.Add(_attrErrorHoldOffTime);
			ListOfAttributes.Add(_attrFeatures);
			ListOfAttributes.Add(_attrGearType);
			ListOfAttributes.Add(_attrSwitchStatus);
			#endregion
		}

		#region Public variable accessor methods

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger UpSwitchOnThreshold {
			// As with every setter here, replacing the object changes only the field.
			// ListOfAttributes still holds the instance added in the constructor.
			get { return _attrUpSwitchOnThreshold; }
			set { _attrUpSwitchOnThreshold = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger UpSwitchOffThreshold {
			get { return _attrUpSwitchOffThreshold; }
			set { _attrUpSwitchOffThreshold = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger DownSwitchOffThreshold {
			get { return _attrDownSwitchOffThreshold; }
			set { _attrDownSwitchOffThreshold = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger DownSwitchOnThreshold {
			get { return _attrDownSwitchOnThreshold; }
			set { _attrDownSwitchOnThreshold = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger ErrorHoldOffTime {
			// ErrorHoldOffTime is stored as a plain integer, and this class applies no unit or
			// range to it.
			get { return _attrErrorHoldOffTime; }
			set { _attrErrorHoldOffTime = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger Features {
			// Features is a single integer attribute, and this list does not split it into parts.
			get { return _attrFeatures; }
			set { _attrFeatures = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger GearType {
			// GearType is a plain integer attribute, not an enum attribute like the coupler's
			// Type.
			get { return _attrGearType; }
			set { _attrGearType = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribInteger.
		/// </summary>
		/// <value>The XmlAttribInteger.</value>
		public XmlLib.XmlAttribInteger SwitchStatus {
			get { return _attrSwitchStatus; }
			set { _attrSwitchStatus = value; }
		}
		#endregion
	}
}
