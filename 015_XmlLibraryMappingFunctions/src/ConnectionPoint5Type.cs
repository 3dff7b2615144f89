/*
 * Element named ConnectionPoint that implements IFunctionTemplateRoleConnectionPoint by resolving
 * its two references through IdDictionary on every read.
 */
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class ConnectionPoint5Type: CustomElementBase, IFunctionTemplateRoleConnectionPoint
	{
		public ConnectionPoint5Type (): base ("", "ConnectionPoint", "", ClassNameEnumeration.ConnectionPoint5Type)
		{	_attributeList = new ConnectionPoint5TypeAttributeList (this);	}

		public ConnectionPoint5Type (ListElementInfos elementInfos):
		base (elementInfos, ClassNameEnumeration.ConnectionPoint5Type)
		{
			_attributeList = new ConnectionPoint5TypeAttributeList (this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#region Properties
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }

		public new ConnectionPoint5TypeAttributeList Attributes {
			get { return (ConnectionPoint5TypeAttributeList) _attributeList; }
			set { _attributeList = value;}
		}
		#endregion

		#region IFunctionTemplateRoleConnectionPoint implementation
		public IRoleTemplateConnectionPoint RoleConnectionPoint {
			// Uses the RoleConnectionIdRef text as the key and casts the entry to
			// IRoleTemplateConnectionPoint. The reference must therefore name an element of such a
			// type, for example a ConnectionPoint3Type; any other type makes the cast throw
			// InvalidCastException.
			get { return (IRoleTemplateConnectionPoint) IdDictionary [Attributes.RoleConnectionIdRef.Value]; }
		}
		public IFunctionTemplateConnectionLink ConnectionLink {
			// Follows the same pattern for ConnectionLinkIdRef, casting the entry to
			// IFunctionTemplateConnectionLink.
			get { return (IFunctionTemplateConnectionLink) IdDictionary [Attributes.ConnectionLinkIdRef.Value]; }
		}
		#endregion
	}
}
