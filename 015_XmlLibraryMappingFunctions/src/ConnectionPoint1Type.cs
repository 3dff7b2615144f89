/*
 * Element named ConnectionPoint whose attributes come from ConnectionPoint1TypeAttributeList;
 * unlike the other connection-point types here, it implements no interface, so this class never
 * resolves its identifier references.
 */
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class ConnectionPoint1Type: CustomElementBase
	{
		public ConnectionPoint1Type (): base ("", "ConnectionPoint", "", ClassNameEnumeration.ConnectionPoint1Type)
		{	_attributeList = new ConnectionPoint1TypeAttributeList (this);	}

		public ConnectionPoint1Type (ListElementInfos elementInfos):
		base (elementInfos, ClassNameEnumeration.ConnectionPoint1Type)
		{
			_attributeList = new ConnectionPoint1TypeAttributeList (this);
			// Only this constructor creates the value attribute, using the default text and usage
			// taken from the list description.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#region Properties
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }

		public new ConnectionPoint1TypeAttributeList Attributes {
			get { return (ConnectionPoint1TypeAttributeList) _attributeList; }
			set { _attributeList = value;}
		}
		#endregion
	}
}
