/*
 * Models the Devices element, which holds a single child list of Port elements. Both constructors
 * build that PortTypeList with this element as parent, sequence usage and bounds of one, and
 * register it as the only entry of _alElementList. The elementInfos constructor also creates the
 * string value, and AddNewPort delegates to the list.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the Devices element.
	/// </summary>
	public class DevicesType : CustomElementBase {
		#region protected vars
		/// <summary>Represents the PortType elements.</summary>
		protected PortTypeList _listPortType;
		#endregion

		#region Constructors

		/// <summary>Constructor</summary>
		public DevicesType() : base("", "Devices", "", ClassNameEnumeration.DevicesType) {
			// _alElementList holds every child list of this element, and here that is only the
			// Port list.
			_listPortType = new PortTypeList("", "Port", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(1);
			_alElementList.Add(_listPortType);
		}


		/// <summary>Constructor</summary>
		/// <param name="elementInfos">Contains the element's name, namespace URI, etc.</param>
		public DevicesType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.DevicesType) {
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

			_listPortType = new PortTypeList("", "Port", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(1);
			_alElementList.Add(_listPortType);
		}

		#endregion
		#region self-defined public methods
		/// <summary>
		/// Adds a new object of type PortType.
		/// </summary>
		/// <returns>The newly created PortType object.</returns>
		public PortType AddNewPort() {
			return _listPortType.AddNewPort();
		}

		#endregion
		#region public variable accessor methods
		/// <summary>
		/// Gets the PortTypeList list.
		/// </summary>
		/// <value>The PortTypeList list.</value>
		public PortTypeList Port {
			get { return _listPortType; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribString.
		/// </summary>
		/// <value>The XmlAttribString.</value>
		public XmlLib.XmlAttribString Value {
			// Only the elementInfos constructor assigns _value here. After the parameterless
			// constructor, this cast applies to whatever the base left in _value.
			get { return (XmlLib.XmlAttribString)_value; }
		}

		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>The type.</value>
		public String SolrodorConfigType {
			// Returns the fixed string "DaliProfessional" whatever the element contains. ID below
			// returns the same constant.
			get { return "DaliProfessional"; }
		}

		/// <summary>
		/// Gets the ID.
		/// </summary>
		/// <value>The unique identifier.</value>
		public String ID {
			get { return "DaliProfessional"; }
		}
		#endregion
	}
}
