/*
 * Models the DeviceType7 element. Both constructors attach a DeviceType7TypeAttributeList bound to
 * this element, and the elementInfos constructor also creates the string value. The element has no
 * child lists, so all its data lives in the eight integer attributes.
 */
using XmlLib;

namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the DeviceType7 element.
	/// </summary>
	public class DeviceType7Type : CustomElementBase {
		#region protected vars
		// DeviceType7Type does not have child elements.
		#endregion

		#region Constructors

		/// <summary>Constructor</summary>
		public DeviceType7Type() : base("", "DeviceType7", "", ClassNameEnumeration.DeviceType7Type) {
			_attributeList = new DeviceType7TypeAttributeList(this);
		}

		/// <summary>Constructor</summary>
		/// <param name="elementInfos">Contains the element's name, namespace URI, etc.</param>
		public DeviceType7Type(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.DeviceType7Type) {
			_attributeList = new DeviceType7TypeAttributeList(this);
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

		/// <summary>
		/// Gets or sets the DeviceType7TypeAttributeList.
		/// </summary>
		/// <value>The DeviceType7TypeAttributeList.</value>
		public DeviceType7TypeAttributeList Attributes {
			// The getter casts _attributeList back to DeviceType7TypeAttributeList. The setter
			// accepts only that type, so the cast holds as long as nothing else assigns the base
			// field.
			get { return (DeviceType7TypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		#endregion
	}
}
