/*
 * Element named ConnectionPoint that implements IRoleMappingConnectionPoint. It resolves its two
 * identifier references through IdDictionary and converts its six Enable_t flags to
 * CommunicationFlag values. Every property works from the current attribute values each time it is
 * read, so nothing is cached between reads.
 */
using System;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class ConnectionPoint4Type: CustomElementBase, IRoleMappingConnectionPoint
	{
		public ConnectionPoint4Type (): base ("", "ConnectionPoint", "", ClassNameEnumeration.ConnectionPoint4Type)
		{	_attributeList = new ConnectionPoint4TypeAttributeList (this);	}

		public ConnectionPoint4Type (ListElementInfos elementInfos):
		base (elementInfos, ClassNameEnumeration.ConnectionPoint4Type)
		{
			_attributeList = new ConnectionPoint4TypeAttributeList (this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#region Properties
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }

		public new ConnectionPoint4TypeAttributeList Attributes {
			get { return (ConnectionPoint4TypeAttributeList) _attributeList; }
			set { _attributeList = value;}
		}
		#endregion

		#region IRoleMappingConnectionPoint implementation
		public IRoleTemplateConnectionPoint RoleCP {
			// Looks up the RoleCPIdRef text in IdDictionary and casts the entry to
			// IRoleTemplateConnectionPoint, which ConnectionPoint3Type implements. An entry of any
			// other type makes the cast throw InvalidCastException.
			get { return (IRoleTemplateConnectionPoint) IdDictionary [Attributes.RoleCPIdRef.Value]; }
		}
		public IConnectionPointTemplate ConnectionPointSetCP {
			// Does the same lookup for the set reference and casts the entry to
			// IConnectionPointTemplate, which ConnectionPoint2Type implements.
			get { return (IConnectionPointTemplate) IdDictionary [Attributes.ConnectionPointSetCPIdRef.Value]; }
		}
		public CommunicationFlag ReadFlag {
			get	{ return Convert (Attributes.ReadFlag.Value); }
		}
		public CommunicationFlag WriteFlag {
			get	{ return Convert (Attributes.WriteFlag.Value); }
		}
		public CommunicationFlag CommunicationFlag {
			get	{ return Convert (Attributes.CommunicationFlag.Value); }
		}		
		public CommunicationFlag TransmitFlag {
			get	{ return Convert (Attributes.TransmitFlag.Value); }
		}
		public CommunicationFlag UpdateFlag {
			get	{ return Convert (Attributes.UpdateFlag.Value); }
		}
		public CommunicationFlag ReadOnInitFlag {
			get	{ return Convert (Attributes.ReadOnInitFlag.Value); }
		}
		#endregion
		#region "Private members"
		/// <summary>
		/// Maps Enabled to Enabled and Disabled to Disabled. Any other enumeration value, such as
		/// an undefined integer cast to the enum, throws ArgumentOutOfRangeException naming the
		/// parameter.
		/// </summary>
		private CommunicationFlag Convert (XmlAttribEnable_tEnum.Enable_tEnumeration enable_tEnumeration)
		{
			switch (enable_tEnumeration) {
				case XmlAttribEnable_tEnum.Enable_tEnumeration.Enabled:		return CommunicationFlag.Enabled;
				case XmlAttribEnable_tEnum.Enable_tEnumeration.Disabled:	return CommunicationFlag.Disabled;
				default:	throw new ArgumentOutOfRangeException ("enable_tEnumeration");
			}
		}
		#endregion
	}
}
