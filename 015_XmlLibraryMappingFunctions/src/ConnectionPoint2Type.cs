/*
 * Element named ConnectionPoint that exposes its attributes through IConnectionPointTemplate and
 * IIdRo as plain values. Because it implements IConnectionPointTemplate, the cast in
 * ConnectionPoint4Type.ConnectionPointSetCP succeeds for it.
 */
using System;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class ConnectionPoint2Type: CustomElementBase, IConnectionPointTemplate, IIdRo
	{
		public ConnectionPoint2Type (): base ("", "ConnectionPoint", "", ClassNameEnumeration.ConnectionPoint2Type)
		{	_attributeList = new ConnectionPoint2TypeAttributeList (this);	}

		public ConnectionPoint2Type (ListElementInfos elementInfos):
		base (elementInfos, ClassNameEnumeration.ConnectionPoint2Type)
		{
			_attributeList = new ConnectionPoint2TypeAttributeList (this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#region Properties
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }

		public new ConnectionPoint2TypeAttributeList Attributes {
			get { return (ConnectionPoint2TypeAttributeList) _attributeList; }
			set { _attributeList = value;}
		}
		#endregion
		#region IConnectionPointTemplate implementation
		/// <summary>
		/// Each interface property reads the current Value of the typed attribute on every call, so
		/// a replaced Attributes list or attribute is seen at once.
		/// </summary>
		public string Id {
			get {	return Attributes.Id.Value;	}
		}
		public string Name {
			get {	return Attributes.Name.Value;	}
		}
		public int Size {
			get {	return Attributes.Size.Value;	}
		}
		public Boolean OverallCP {
			get {	return Attributes.OverallCP.Value;	}
		}
		#endregion
	}
}
