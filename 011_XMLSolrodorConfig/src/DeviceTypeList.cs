/*
 * Two typed list wrappers over CustomListBase: DevicesTypeList for Devices elements and
 * DeviceTypeList for Device elements. Each builds one CustomListElementInfos that ties its element
 * name to a class enumeration and a CLR type, and registers it with AddElementInfo. First and the
 * indexer cast entries of the inherited _list. The AddNew and New methods ask the base for an
 * object by that element name and cast it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XmlLib;

namespace XMLSolrodorConfig {
	public class DevicesTypeList : CustomListBase {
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
		public DevicesTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage,
			XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs) {

			// The element info always gets a minimum of 1 and a maximum of 1, whatever minOccurs
			// and maxOccurs were passed. Those two arguments reach only the base list constructor.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DevicesType, sPrefix, sElementName, sNamespaceURI, typeof(DevicesType), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo(_listElementInfo);
		}
		#region List access methods
		/// <summary>
		/// Gets the first element from a list.
		/// </summary>
		/// <value>The first element of a list.</value>
		public DevicesType First {
			// Reads index 0 without checking the count, so test that the list is not empty before
			// using First.
			get { return (DevicesType)_list[0]; }
		}

		/// <summary>Read-only access to the specified element of a list.</summary>
		/// <param name="i">list index</param>
		/// <value>The i-th element of a list.</value>
		public DevicesType this[int i] {
			get { return (DevicesType)_list[i]; }
		}
		#endregion
		#region self-defined public methods
		/// <summary>
		/// Adds a new object of type DevicesType.
		/// </summary>
		/// <returns>The newly created DevicesType object.</returns>
		public DevicesType AddNewDevices() {
			// base.AddNewObject is called with the element name stored in the element info, and
			// its result is cast to DevicesType, matching the CLR type registered in the
			// constructor.
			return (DevicesType)base.AddNewObject(this._listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a new DevicesType object.
		/// </summary>
		/// <returns>The newly created DevicesType object.</returns>
		public DevicesType NewDevices() {
			// Uses base.NewObject instead of AddNewObject, with the same name lookup and cast.
			return (DevicesType)base.NewObject(this._listElementInfo.ElementName);
		}

		#endregion
	}

	public class DeviceTypeList : CustomListBase {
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
		public DeviceTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage,
			XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs) {

			// Device entries get bounds of 1 to Int32.MaxValue in their element info, so at least
			// one Device is described and there is no practical upper limit.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceType, sPrefix, sElementName, sNamespaceURI, typeof(DeviceType), sDefaultValue, elementUsage, 1, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}
		#region List access methods
		/// <summary>
		/// Gets the first element from a list.
		/// </summary>
		/// <value>The first element of a list.</value>
		public DeviceType First {
			get { return (DeviceType)_list[0]; }
		}

		/// <summary>Read-only access to the specified element of a list.</summary>
		/// <param name="i">list index</param>
		/// <value>The i-th element of a list.</value>
		public DeviceType this[int i] {
			// The cast assumes every entry was created through this list's element info.
			get { return (DeviceType)_list[i]; }
		}
		#endregion
		#region self-defined public methods
		/// <summary>
		/// Adds a new object of type DeviceType.
		/// </summary>
		/// <returns>The newly created DeviceType object.</returns>
		public DeviceType AddNewDevice() {
			return (DeviceType)base.AddNewObject(this._listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a new DeviceType object.
		/// </summary>
		/// <returns>The newly created DeviceType object.</returns>
		public DeviceType NewDevice() {
			return (DeviceType)base.NewObject(this._listElementInfo.ElementName);
		}

		#endregion
	}
}
