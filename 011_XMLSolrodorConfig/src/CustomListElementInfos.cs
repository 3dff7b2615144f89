/*
 * Extends XmlLib's ListElementInfos with a ClassNameEnumeration value. Each list in this model can
 * then describe its element by prefix, name, namespace, CLR type, default, usage and occurrence
 * bounds, and also by its class enumeration.
 */
using System;
using XmlLib;

namespace XMLSolrodorConfig {
	public class CustomListElementInfos : ListElementInfos {
		private ClassNameEnumeration _cneClass;     // class enumeration

		/// <summary>Constructor</summary>
		/// <param name="cneClass">Implemented class enumeration</param>
		/// <param name="sPrefix">Prefix</param>
		/// <param name="sElementName">Name of element</param>
		/// <param name="sNamespaceURI">namespace URI</param>
		/// <param name="sysType">System.Type</param>
		/// <param name="sDefaultValue">Default Value</param>
		/// <param name="useElement">Usage</param>
		/// <param name="minOccurs">Minimum</param>
		/// <param name="maxOccurs">Maximum</param>
		public CustomListElementInfos(ClassNameEnumeration cneClass, string sPrefix, string sElementName, string sNamespaceURI, System.Type sysType,
			string sDefaultValue, XmlLib.XmlElementUsage useElement, int minOccurs, int maxOccurs)
			: base(sPrefix, sElementName, sNamespaceURI, sysType, sDefaultValue, useElement, minOccurs, maxOccurs) {
			// All other arguments are forwarded unchanged to the base constructor. Only the class
			// enumeration is stored here, and the setter below can replace it later.
			_cneClass = cneClass;
		}
	
		/// <summary>
		/// Gets or sets the ClassNameEnumeration.
		/// </summary>
		/// <value>The ClassNameEnumeration.</value>
		public ClassNameEnumeration ClassNameEnumeration {
			get { return _cneClass; }
			set { _cneClass = value; }
		}
	} // CustomListElementInfos
}
