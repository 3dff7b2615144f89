/*
 * Element named ConnectionPointSet whose only attribute is IdRef; it implements no interface, so
 * nothing in this class resolves that reference.
 */
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class ConnectionPointSet1Type: CustomElementBase
	{
		public ConnectionPointSet1Type (): base ("", "ConnectionPointSet", "", ClassNameEnumeration.ConnectionPointSet1Type)
		{	_attributeList = new ConnectionPointSet1TypeAttributeList (this);	}

		public ConnectionPointSet1Type (ListElementInfos elementInfos):
		base (elementInfos, ClassNameEnumeration.ConnectionPointSet1Type)
		{
			_attributeList = new ConnectionPointSet1TypeAttributeList (this);
			// Only the list-description constructor creates the value attribute; the parameterless
			// one leaves _value as the base sets it, and Value casts whatever that is.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#region Properties
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }

		public new ConnectionPointSet1TypeAttributeList Attributes {
			get { return (ConnectionPointSet1TypeAttributeList) _attributeList; }
			set { _attributeList = value;}
		}
		#endregion
	}
}
