/*
 * Typed list wrapper over CustomListBase for DeviceType7 elements. One CustomListElementInfos
 * links the element name with DeviceType7Type and its class enumeration, and every accessor casts
 * the base list's entries to that type.
 */
using System.Collections.Generic;
using System.Linq;
using XmlLib;

namespace XMLSolrodorConfig {
	public class DeviceType7TypeList : CustomListBase {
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
		public DeviceType7TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage,
			XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs) {

			// The bounds in the element info are fixed at 0 and 1. The constructor's own minOccurs
			// and maxOccurs only reach the base list.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceType7Type, sPrefix, sElementName, sNamespaceURI, typeof(DeviceType7Type), sDefaultValue, elementUsage, 0, 1);
			AddElementInfo(_listElementInfo);
		}
		#region List access methods
		/// <summary>
		/// Gets the first element from a list.
		/// </summary>
		/// <value>The first element of a list.</value>
		public DeviceType7Type First {
			// Zero entries are allowed, so check the count before reading First, which indexes
			// position 0 directly.
			get { return (DeviceType7Type)_list[0]; }
		}

		/// <summary>Read-only access to the specified element of a list.</summary>
		/// <param name="i">list index</param>
		/// <value>The i-th element of a list.</value>
		public DeviceType7Type this[int i] {
			// An out-of-range i is not checked here, so its outcome is whatever the inherited
			// _list does.
			get { return (DeviceType7Type)_list[i]; }
		}
		#endregion
		#region self-defined public methods
		/// <summary>
		/// Adds a new object of type DeviceType7Type.
		/// </summary>
		/// <returns>The newly created DeviceType7Type object.</returns>
		public DeviceType7Type AddNewDeviceType7() {
			// Both factory methods hand the stored element name to the base and cast the result.
			// AddNewDeviceType7 uses AddNewObject, and NewDeviceType7 uses NewObject.
			return (DeviceType7Type)base.AddNewObject(this._listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a new DeviceType7Type object.
		/// </summary>
		/// <returns>The newly created DeviceType7Type object.</returns>
		public DeviceType7Type NewDeviceType7() {
			return (DeviceType7Type)base.NewObject(this._listElementInfo.ElementName);
		}

		#endregion
	}
}
