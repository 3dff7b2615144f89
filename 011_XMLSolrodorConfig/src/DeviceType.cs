/*
 * Models a Device element that carries only an IdRef attribute and, when built from element infos,
 * a string value. It has no child lists.
 */
using XmlLib;

namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the Device element.
	/// </summary>
	public class DeviceType : CustomElementBase {
		#region Constructors

		/// <summary>Constructor</summary>
		public DeviceType() : base("", "Device", "", ClassNameEnumeration.DeviceType) {
			_attributeList = new DeviceTypeAttributeList(this);
		}

		/// <summary>Constructor</summary>
		/// <param name="elementInfos">Contains the element's name, namespace URI, etc.</param>
		public DeviceType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.DeviceType) {
			// This constructor creates the attribute list before _value. The parameterless
			// constructor creates only the attribute list.
			_attributeList = new DeviceTypeAttributeList(this);
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#endregion
		#region public variable accessor methods
		/// <summary>
		/// Gets or sets the XmlAttribString.
		/// </summary>
		/// <value>The XmlAttribString.</value>
		public XmlLib.XmlAttribString Value {
			// The cast assumes _value is an XmlAttribString, which the elementInfos constructor
			// ensures by creating one.
			get { return (XmlLib.XmlAttribString)_value; }
		}

		/// <summary>
		/// Gets or sets the DeviceTypeAttributeList.
		/// </summary>
		/// <value>The DeviceTypeAttributeList.</value>
		public DeviceTypeAttributeList Attributes {
			get { return (DeviceTypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		#endregion
	}
}
