/*
 * Gives a Device element a single optional IdRef attribute, typed xs:IDREF, and registers it as
 * the only entry of ListOfAttributes.
 */
using System.Collections.Generic;
using XmlLib;

namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the attribute lists for the DeviceType object.
	/// </summary>
	public class DeviceTypeAttributeList : XmlLib.AttributeList {
		#region private vars
		private XmlLib.XmlAttribRefId _attrIdRef;               // IdRef
		#endregion
		#region Constructors

		/// <summary>Constructor</summary>
		/// <param name="parent">Parent element</param>
		public DeviceTypeAttributeList(XmlLib.ElementBase parent) : base(parent) {
			#region Constructor ListOfAttributes
			_attrIdRef = new XmlLib.XmlAttribRefId(parent, "IdRef", "", XmlLib.XmlElementUsage.xuOptional, "xs:IDREF");
			// The capacity of one matches the single attribute.
			ListOfAttributes = new List<XmlLib.XmlAttribBase>(1);
			ListOfAttributes.Add(_attrIdRef);
			#endregion
		}

		#endregion
		#region public variable accessor methods
		/// <summary>
		/// Gets or sets the XmlAttribRefId.
		/// </summary>
		/// <value>The XmlAttribRefId.</value>
		public XmlLib.XmlAttribRefId IdRef {
			// The setter changes only the field. ListOfAttributes keeps the instance created in
			// the constructor.
			get { return _attrIdRef; }
			set { _attrIdRef = value; }
		}
		#endregion
	}
}
