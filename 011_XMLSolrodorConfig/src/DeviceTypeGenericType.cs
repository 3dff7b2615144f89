/*
 * Models the DeviceTypeGeneric element, which, like DeviceType0, has no attribute list of its own
 * and no child lists.
 */
using XmlLib;

namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the DeviceTypeGeneric element.
	/// </summary>
	public class DeviceTypeGenericType : CustomElementBase {
		#region protected vars
		// DeviceTypeGenericType does not have child elements.
		#endregion

		#region Constructors

		/// <summary>Constructor</summary>
		public DeviceTypeGenericType() : base("", "DeviceTypeGeneric", "", ClassNameEnumeration.DeviceTypeGenericType) {
		}

		/// <summary>Constructor</summary>
		/// <param name="elementInfos">Contains the element's name, namespace URI, etc.</param>
		public DeviceTypeGenericType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.DeviceTypeGenericType) {
			// Only this constructor creates _value, from the default and usage in the element
			// infos. The parameterless constructor has an empty body, so the Value getter's cast
			// depends on what the base assigned.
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
