/*
 * Typed list wrapper over CustomListBase for DeviceTypeGeneric elements, built the same way as the
 * other device-type lists. It has one element info tied to DeviceTypeGenericType, cast-based
 * accessors, and two factory methods keyed by the element name.
 */
using System.Collections.Generic;
using System.Linq;
using XmlLib;

namespace XMLSolrodorConfig {
	public class DeviceTypeGenericTypeList : CustomListBase {
		private readonly CustomListElementInfos _listElementInfo;

		/// <summary>Constructor</summary>
		/// <param name="sPrefix">Prefix</param>
		/// <param name="sElementName">Name of element</param>
		/// <param name="sNamespaceURI">namespace URI</param>
		/// <param name="sDefaultValue">Default Value</param>
		/// <param name="elementUsage">Usage</param>
		/// <param name="parent">Parent element</param>
		/// <param name="minOccurs">Minimum</param>
		/// <param name="maxOccurs">Maximum</param>
		public DeviceTypeGenericTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage,
			XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs) {

			// The info describes zero or one DeviceTypeGeneric entry. The enumeration value and
			// the CLR type both name DeviceTypeGenericType, and that CLR type is the one every
			// cast below assumes.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceTypeGenericType, sPrefix, sElementName, sNamespaceURI, typeof(DeviceTypeGenericType), sDefaultValue, elementUsage, 0, 1);
			AddElementInfo(_listElementInfo);
		}
		#region List access methods
		/// <summary>
		/// Gets the first element from a list.
		/// </summary>
		/// <value>The first element of a list.</value>
		public DeviceTypeGenericType First {
			// The list may be empty under a minimum of 0, and First reads index 0 without a count
			// check.
			get { return (DeviceTypeGenericType)_list[0]; }
		}

		/// <summary>Read-only access to the specified element of a list.</summary>
		/// <param name="i">list index</param>
		/// <value>The i-th element of a list.</value>
		public DeviceTypeGenericType this[int i] {
			get { return (DeviceTypeGenericType)_list[i]; }
		}
		#endregion
		#region self-defined public methods
		/// <summary>
		/// Adds a new object of type DeviceTypeGenericType.
		/// </summary>
		/// <returns>The newly created DeviceTypeGenericType object.</returns>
		public DeviceTypeGenericType AddNewDeviceTypeGeneric() {
			// Returns the object from AddNewObject after the cast, with no further setup done on
			// it here.
			return (DeviceTypeGenericType)base.AddNewObject(this._listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a new DeviceTypeGenericType object.
		/// </summary>
		/// <returns>The newly created DeviceTypeGenericType object.</returns>
		public DeviceTypeGenericType NewDeviceTypeGeneric() {
			// NewObject is called with the same element name as AddNewObject above, and its result
			// is cast the same way.
			return (DeviceTypeGenericType)base.NewObject(this._listElementInfo.ElementName);
		}

		#endregion
	}
}
