/*
 * Holds the nine XML attributes of a ConnectionPoint4Type element: two required identifier
 * references, six enable flags and an optional communication direction. Each is built against the
 * owning element and added to ListOfAttributes in declaration order. The element has no Id
 * attribute of its own; ConnectionPoint4Type uses the two references to look up other elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	#region ConnectionPoint4TypeAttributeList class
	public class ConnectionPoint4TypeAttributeList : AttributeList
	{
		private XmlAttribString _attrRoleCPIdRef;
		private XmlAttribString _attrConnectionPointSetCPIdRef;
		private XmlAttribEnable_tEnum _attrReadFlag;
		private XmlAttribEnable_tEnum _attrWriteFlag;
		private XmlAttribEnable_tEnum _attrCommunicationFlag;
		private XmlAttribEnable_tEnum _attrTransmitFlag;
		private XmlAttribEnable_tEnum _attrUpdateFlag;
		private XmlAttribEnable_tEnum _attrReadOnInitFlag;
		private XmlAttribCommunicationDirection_tEnum _attrCommunicationDirection;
		public ConnectionPoint4TypeAttributeList (ElementBase parent):
			base (parent)
		{
			// RoleCPIdRef and ConnectionPointSetCPIdRef are stored as plain text with schema type
			// IDREF_t. ConnectionPoint4Type.RoleCP and ConnectionPointSetCP use these texts as
			// keys into IdDictionary, so each must match the Id of an element held there.
			_attrRoleCPIdRef = new XmlAttribString (parent, "RoleCPIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
			_attrConnectionPointSetCPIdRef = new XmlAttribString (parent, "ConnectionPointSetCPIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
			// All six flags share one pattern: schema type Enable_t, usage Default and default
			// text Disabled. ConnectionPoint4Type.Convert accepts only the Enabled and Disabled
			// enumeration values when it turns a flag into a CommunicationFlag.
			_attrReadFlag = new XmlAttribEnable_tEnum (parent, "ReadFlag", "Disabled", XmlElementUsage.xuOptionalWithDefaultValue, "Enable_t");
			_attrWriteFlag = new XmlAttribEnable_tEnum (parent, "WriteFlag", "Disabled", XmlElementUsage.xuOptionalWithDefaultValue, "Enable_t");
			_attrCommunicationFlag = new XmlAttribEnable_tEnum (parent, "CommunicationFlag", "Disabled", XmlElementUsage.xuOptionalWithDefaultValue, "Enable_t");
			_attrTransmitFlag = new XmlAttribEnable_tEnum (parent, "TransmitFlag", "Disabled", XmlElementUsage.xuOptionalWithDefaultValue, "Enable_t");
			_attrUpdateFlag = new XmlAttribEnable_tEnum (parent, "UpdateFlag", "Disabled", XmlElementUsage.xuOptionalWithDefaultValue, "Enable_t");
			_attrReadOnInitFlag = new XmlAttribEnable_tEnum (parent, "ReadOnInitFlag", "Disabled", XmlElementUsage.xuOptionalWithDefaultValue, "Enable_t");
			// Unlike the flags, this attribute is Optional with empty default text.
			// ConnectionPoint4Type exposes no converted property for it, so callers reach it only
			// through this list.
			_attrCommunicationDirection = new XmlAttribCommunicationDirection_tEnum (parent, "CommunicationDirection", "", XmlElementUsage.xuOptional, "CommunicationDirection_t");

			// Capacity 9 matches the nine adds below. The list holds the same objects as the
			// fields, so replacing an attribute through a property setter updates the field only,
			// and code that walks ListOfAttributes still sees the attribute created here.
			ListOfAttributes = new List<XmlAttribBase> (9);
			ListOfAttributes.Add (_attrRoleCPIdRef);
			ListOfAttributes.Add (_attrConnectionPointSetCPIdRef);
			ListOfAttributes.Add (_attrReadFlag);
			ListOfAttributes.Add (_attrWriteFlag);
			ListOfAttributes.Add (_attrCommunicationFlag);
			ListOfAttributes.Add (_attrTransmitFlag);
			ListOfAttributes.Add (_attrUpdateFlag);
			ListOfAttributes.Add (_attrReadOnInitFlag);
			ListOfAttributes.Add (_attrCommunicationDirection);
		}

		#region Properties
		public XmlAttribString RoleCPIdRef {
			get { return _attrRoleCPIdRef;}
			set { _attrRoleCPIdRef = value; }
		}
		
		public XmlAttribString ConnectionPointSetCPIdRef {
			get { return _attrConnectionPointSetCPIdRef;}
			set { _attrConnectionPointSetCPIdRef = value; }
		}
		
		public XmlAttribEnable_tEnum ReadFlag {
			get { return _attrReadFlag;}
			set { _attrReadFlag = value; }
		}
		
		public XmlAttribEnable_tEnum WriteFlag {
			get { return _attrWriteFlag;}
			set { _attrWriteFlag = value; }
		}
		
		public XmlAttribEnable_tEnum CommunicationFlag {
			get { return _attrCommunicationFlag;}
			set { _attrCommunicationFlag = value; }
		}
		
		public XmlAttribEnable_tEnum TransmitFlag {
			get { return _attrTransmitFlag;}
			set { _attrTransmitFlag = value; }
		}
		
		public XmlAttribEnable_tEnum UpdateFlag {
			get { return _attrUpdateFlag;}
			set { _attrUpdateFlag = value; }
		}
		
		public XmlAttribEnable_tEnum ReadOnInitFlag {
			get { return _attrReadOnInitFlag;}
			set { _attrReadOnInitFlag = value; }
		}
		
		public XmlAttribCommunicationDirection_tEnum CommunicationDirection {
			get { return _attrCommunicationDirection;}
			set { _attrCommunicationDirection = value; }
		}
		#endregion Properties
	}
	#endregion ConnectionPoint4TypeAttributeList class
}
