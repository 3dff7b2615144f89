/*
 * Element named ConnectionPoint that exposes its Id and Name through IRoleTemplateConnectionPoint
 * and IIdRo. ConnectionPoint4Type.RoleCP and ConnectionPoint5Type.RoleConnectionPoint cast their
 * dictionary lookups to that interface.
 */
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class ConnectionPoint3Type: CustomElementBase, IRoleTemplateConnectionPoint, IIdRo
	{
		public ConnectionPoint3Type (): base ("", "ConnectionPoint", "", ClassNameEnumeration.ConnectionPoint3Type)
		{	_attributeList = new ConnectionPoint3TypeAttributeList (this);	}

		public ConnectionPoint3Type (ListElementInfos elementInfos):
		base (elementInfos, ClassNameEnumeration.ConnectionPoint3Type)
		{
			_attributeList = new ConnectionPoint3TypeAttributeList (this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#region Properties
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }

		public new ConnectionPoint3TypeAttributeList Attributes {
			get { return (ConnectionPoint3TypeAttributeList) _attributeList; }
			set { _attributeList = value;}
		}
		#endregion
		#region IRoleTemplateConnectionPoint implementation
		/// <summary>
		/// These read-only views return the current attribute values; Description stays in the
		/// attribute list and is not exposed through the interface.
		/// </summary>
		public string Id {
			get {	return Attributes.Id.Value;	}
		}
		public string Name {
			get {	return Attributes.Name.Value;	}
		}
		#endregion
	}
}
