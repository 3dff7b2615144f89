/*
 * Gives a Function element two attributes, an optional Id typed xs:ID and a required Name typed
 * xs:string, and registers them in that order in ListOfAttributes.
 */
using System.Collections.Generic;
using XmlLib;

namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the attribute lists for the FunctionType object.
	/// </summary>
	public class FunctionTypeAttributeList : XmlLib.AttributeList {
		#region private vars
		private XmlLib.XmlAttribId _attrId;                             // id
		private XmlLib.XmlAttribString _attrName;                       // Name
		#endregion

		#region Constructors

		/// <summary>Constructor</summary>
		/// <param name="parent">Parent element</param>
		public FunctionTypeAttributeList(XmlLib.ElementBase parent) : base(parent) {
			#region Constructor ListOfAttributes
			_attrId = new XmlLib.XmlAttribId(parent, "Id", "", XmlLib.XmlElementUsage.xuOptional, "xs:ID");
			// Name is required here, whereas the coupler's Name attribute is optional. A
			// Function's only required attribute is its Name.
			_attrName = new XmlLib.XmlAttribString(parent, "Name", "", XmlLib.XmlElementUsage.xuRequired, "xs:string");
			// The capacity of 2 matches the two attributes added next.
			ListOfAttributes = new List<XmlLib.XmlAttribBase>(2);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			#endregion
		}

		#endregion
		#region public variable accessor methods
		/// <summary>
		/// Gets or sets the XmlAttribId.
		/// </summary>
		/// <value>The XmlAttribId.</value>
		public XmlLib.XmlAttribId Id {
			// The setter changes only the field. ListOfAttributes keeps the Id created in the
			// constructor, and the Name setter behaves the same way.
			get { return _attrId; }
			set { _attrId = value; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribString.
		/// </summary>
		/// <value>The XmlAttribString.</value>
		public XmlLib.XmlAttribString Name {
			get { return _attrName; }
			set { _attrName = value; }
		}
		#endregion
	}
}
