/*
 * Models the DeviceType0 element, which has no attributes of its own and no child lists. Only the
 * value created from element infos is modelled.
 */
using XmlLib;

namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the DeviceType0 element.
	/// </summary>
	public class DeviceType0Type : CustomElementBase {
		#region protected vars
		// DeviceType0Type does not have child elements.
		#endregion

		#region Constructors

		/// <summary>Constructor</summary>
		public DeviceType0Type() : base("", "DeviceType0", "", ClassNameEnumeration.DeviceType0Type) {
		}

		/// <summary>Constructor</summary>
		/// <param name="elementInfos">Contains the element's name, namespace URI, etc.</param>
		public DeviceType0Type(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.DeviceType0Type) {
			// Only this constructor creates _value, from the default value and usage stored in the
			// element infos. The parameterless constructor leaves both the value and the attribute
			// list to the base.
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#endregion
		#region public variable accessor methods
		/// <summary>
		/// Gets or sets the XmlAttribString.
		/// </summary>
		/// <value>The XmlAttribString.</value>
		public XmlLib.XmlAttribString Value {
			get { return (XmlLib.XmlAttribString)_value; }
		}
		#endregion
	}
}
