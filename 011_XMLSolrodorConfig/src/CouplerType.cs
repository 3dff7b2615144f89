/*
 * Models one Coupler element. Both constructors attach a CouplerTypeAttributeList bound to this
 * element, and the elementInfos constructor also creates the string value from the supplied
 * default and usage. The element has no child lists, and SolrodorConfigType and ID derive their
 * strings purely from the attributes.
 */
using XmlLib;

namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the coupler element.
	/// </summary>
	public class CouplerType : CustomElementBase {
		#region Constructors

		/// <summary>Constructor</summary>
		public CouplerType() : base("", "Coupler", "", ClassNameEnumeration.CouplerType) {
			_attributeList = new CouplerTypeAttributeList(this);
		}

		/// <summary>Constructor</summary>
		/// <param name="elementInfos"></param>
		public CouplerType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.CouplerType) {
			_attributeList = new CouplerTypeAttributeList(this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#endregion
		#region self-defined public methods
		/// <summary>
		/// Gets or sets the XmlAttribString.
		/// </summary>
		/// <value>The XmlAttribString.</value>
		public XmlAttribString Value {
			get { return (XmlAttribString)_value; }
		}

		/// <summary>
		/// Gets or sets the CouplerTypeAttributeList.
		/// </summary>
		/// <value>The CouplerTypeAttributeList.</value>
		public CouplerTypeAttributeList Attributes {
			get { return (CouplerTypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>The type, built from the coupler type, device index and channel index.</value>
		public string SolrodorConfigType {
			// Concatenates "Coupler", the Type value, DeviceIndex and ChannelIndex, with hyphens
			// between the last three parts but no separator before Type. If Type renders as T,
			// DeviceIndex is 3 and ChannelIndex is 1, the result is "CouplerT-3-1".
			get { return  "Coupler" + Attributes.Type.Value + "-" + Attributes.DeviceIndex.Value + "-" + Attributes.ChannelIndex.Value; }
		}
		/// <summary>
		/// Gets the ID.
		/// </summary>
		/// <value>The unique identifier.</value>
		public string ID {
			get { return Attributes.Id.Value; }
		}

		#endregion
		#region public variable accessor methods

		// CouplerType does not have any child elements

		#endregion
	}
}
