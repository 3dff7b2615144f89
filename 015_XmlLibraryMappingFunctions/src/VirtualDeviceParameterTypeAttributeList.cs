/*
 * Defines the six attributes of a virtual device parameter element and collects them in order in
 * the shared attribute list. Three of them are id references that VirtualDeviceParameterType
 * resolves through the id dictionary: the required parameter type and the optional minimum and
 * maximum parameters.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceParameterTypeAttributeList : AttributeList
    {
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrParameterTypeIdRef;
		private XmlAttribString _attrMaxParameterIdRef;
		private XmlAttribString _attrMinParameterIdRef;
		private XmlAttribBoolean _attrDeviceValueOverwrites;
		
		
		public VirtualDeviceParameterTypeAttributeList(ElementBase parent) : base(parent)
        {
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			// The three IdRef attributes hold the Id text of another element, with schema type
			// IDREF_t. An empty value in the optional Min and Max references makes their lookup
			// return null.
			_attrParameterTypeIdRef = new XmlAttribString(parent, "ParameterTypeIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
			_attrMaxParameterIdRef = new XmlAttribString(parent, "MaxParameterIdRef", "", XmlElementUsage.xuOptional, "IDREF_t");
			_attrMinParameterIdRef = new XmlAttribString(parent, "MinParameterIdRef", "", XmlElementUsage.xuOptional, "IDREF_t");
			// DeviceValueOverwrites has the default text "false" with Default usage.
			_attrDeviceValueOverwrites = new XmlAttribBoolean(parent, "DeviceValueOverwrites", "false", XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");

			// Capacity 6 matches the six Add calls; property setters replace only the field, not
			// the list entry.
			ListOfAttributes = new List<XmlAttribBase>(6);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrParameterTypeIdRef);
			ListOfAttributes.Add(_attrMaxParameterIdRef);
			ListOfAttributes.Add(_attrMinParameterIdRef);
			ListOfAttributes.Add(_attrDeviceValueOverwrites);
        }
		
		public XmlAttribId Id { get { return _attrId; } set { _attrId = value; } }
		public XmlAttribString Name { get { return _attrName; } set { _attrName = value; } }
		public XmlAttribString ParameterTypeIdRef { get { return _attrParameterTypeIdRef; } set { _attrParameterTypeIdRef = value; } }
		public XmlAttribString MaxParameterIdRef { get { return _attrMaxParameterIdRef; } set { _attrMaxParameterIdRef = value; } }
		public XmlAttribString MinParameterIdRef { get { return _attrMinParameterIdRef; } set { _attrMinParameterIdRef = value; } }
		public XmlAttribBoolean DeviceValueOverwrites { get { return _attrDeviceValueOverwrites; } set { _attrDeviceValueOverwrites = value; } }
	}
}
