/*
 * Typed list wrapper over CustomListBase for DeviceType0 elements. The constructor registers one
 * CustomListElementInfos that maps the element name to DeviceType0Type. The accessors and factory
 * methods cast what the base list returns to that type.
 */
using System.Collections.Generic;
using System.Linq;
using XmlLib;

namespace XMLSolrodorConfig {
	public class DeviceType0TypeList : CustomListBase {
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
		public DeviceType0TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage,
			XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs) {

			// The element info fixes the bounds at 0 and 1, and the minOccurs and maxOccurs
			// arguments are only passed to the base. At most one DeviceType0 entry is described.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceType0Type, sPrefix, sElementName, sNamespaceURI, typeof(DeviceType0Type), sDefaultValue, elementUsage, 0, 1);
			AddElementInfo(_listElementInfo);
		}
		#region List access methods
		/// <summary>
		/// Gets the first element from a list.
		/// </summary>
		/// <value>The first element of a list.</value>
		public DeviceType0Type First {
			// With a minimum of 0 the list may be empty, and this getter reads index 0 without
			// checking the count.
			get { return (DeviceType0Type)_list[0]; }
		}

		/// <summary>Read-only access to the specified element of a list.</summary>
		/// <param name="i">list index</param>
		/// <value>The i-th element of a list.</value>
		public DeviceType0Type this[int i] {
			get { return (DeviceType0Type)_list[i]; }
		}
		#endregion
		#region self-defined public methods
		/// <summary>
		/// Adds a new object of type DeviceType0Type.
		/// </summary>
		/// <returns>The newly created DeviceType0Type object.</returns>
		public DeviceType0Type AddNewDeviceType0() {
			// The element name from the info is the key handed to AddNewObject, and the result is
			// cast to DeviceType0Type.
			return (DeviceType0Type)base.AddNewObject(this._listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a new DeviceType0Type object.
		/// </summary>
		/// <returns>The newly created DeviceType0Type object.</returns>
		public DeviceType0Type NewDeviceType0() {
			return (DeviceType0Type)base.NewObject(this._listElementInfo.ElementName);
		}

		#endregion
	}
}
