/*
 * Defines the nine attributes of a virtual device group element and collects them in a fixed order
 * in the shared attribute list. Each attribute is bound to the owning element with a name, default
 * text, usage and schema type string. The typed properties give direct access to each attribute
 * object.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceGroupTypeAttributeList : AttributeList
    {
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
        private XmlAttribString _attrSortText;
		private XmlAttribString _attrSymbolId;
		private XmlAttribInteger _attrMaxDevices;
		private XmlAttribString _attrTooltipTitle;
		private XmlAttribString _attrTooltip;
		private XmlAttribBoolean _attrVisible;

		
		public VirtualDeviceGroupTypeAttributeList(ElementBase parent) : base(parent)
        {
			// Id is the only XmlAttribId here, with schema type xs:ID. Name, SortText and SymbolId
			// use LanguageDependentString_t, and Description is the only optional attribute.
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
			_attrSortText = new XmlAttribString(parent, "SortText", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrSymbolId = new XmlAttribString(parent, "SymbolId", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			// MaxDevices is required and has no default text.
			_attrMaxDevices = new XmlAttribInteger(parent, "MaxDevices", "", XmlElementUsage.xuRequired, "xs:int");
			// The tooltip defaults keep a literal {0} placeholder; nothing in this class fills it
			// in.
			_attrTooltipTitle = new XmlAttribString(parent, "TooltipTitle", @"TooltipTitle {0}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");
			_attrTooltip = new XmlAttribString(parent, "Tooltip", @"Tooltip {0}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");
			_attrVisible = new XmlAttribBoolean(parent, "Visible", "true", XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");

			// Capacity 9 matches the nine Add calls. The list holds the same objects as the
			// fields, and a property setter replaces only the field, leaving the list entry
			// unchanged.
			ListOfAttributes = new List<XmlAttribBase>(9);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrDescription);
			ListOfAttributes.Add(_attrSortText);
			ListOfAttributes.Add(_attrSymbolId);
			ListOfAttributes.Add(_attrMaxDevices);
			ListOfAttributes.Add(_attrTooltipTitle);
			ListOfAttributes.Add(_attrTooltip);
			ListOfAttributes.Add(_attrVisible);
        }
		
		public XmlAttribId Id { get { return _attrId; } set { _attrId = value; } }
		public XmlAttribString Name { get { return _attrName; } set { _attrName = value; } }
		public XmlAttribString Description { get { return _attrDescription; } set { _attrDescription = value; } }
		public XmlAttribString SortText { get { return _attrSortText; } set { _attrSortText = value; } }
		public XmlAttribString SymbolId { get { return _attrSymbolId; } set { _attrSymbolId = value; } }
		public XmlAttribInteger MaxDevices { get { return _attrMaxDevices; } set { _attrMaxDevices = value; } }
		public XmlAttribString TooltipTitle { get { return _attrTooltipTitle; } set { _attrTooltipTitle = value; } }
		public XmlAttribString Tooltip { get { return _attrTooltip; } set { _attrTooltip = value; } }
		public XmlAttribBoolean Visible { get { return _attrVisible; } set { _attrVisible = value; } }
	}
}
