/*
 * Models a SubGroup element that has attributes but no child lists, exposing them through the
 * group template and tooltip interfaces. Each constructor attaches a SubGroupTypeAttributeList
 * bound to this element, and each property reads the current attribute value with no caching.
 */
namespace XmlLibraryMappingFunctions
{
	using Log;

	using XmlLib;

	//SubGroupType
	public class SubGroupType : CustomElementBase, ISubGroupTemplate, IGroupTemplateCommon, IToolTipInfo
	{

		// Default constructor
		public SubGroupType() : base("", "SubGroup", "", ClassNameEnumeration.SubGroupType)
		{
			// The default constructor sets up only the attribute list; no _alElementList is built
			// because a subgroup has no child elements.
			_attributeList = new SubGroupTypeAttributeList(this as ElementBase);
		}

		// Constuctor with element info param
		public SubGroupType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.SubGroupType)
		{
			_attributeList = new SubGroupTypeAttributeList(this as ElementBase);
			// Only this constructor creates the text value, taking its default and usage from the
			// element info.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#region Value

		/// <summary>
		/// Element Value
		/// </summary>
		public XmlAttribString Value
		{
			get { return _value as XmlAttribString; }
		}

		#endregion

		#region Attributes

		/// <summary>
		/// Element Attributes
		/// </summary>
		public SubGroupTypeAttributeList Attributes
		{
			get { return _attributeList as SubGroupTypeAttributeList; }
			set { _attributeList = value as SubGroupTypeAttributeList; }
		}

		#endregion

		#region IGroupTemplateCommon Members

		/// <summary>
		/// SymbolId, SortText, Name and Id return the Value of the matching attribute on each read.
		/// </summary>
		public string SymbolId
		{
			get { return Attributes.SymbolId.Value; }
		}

		public string SortText
		{
			get { return Attributes.SortText.Value; }
		}

		public string Name
		{
			get { return Attributes.Name.Value; }
		}

		public string Id
		{
			get { return Attributes.Id.Value; }
		}
		#endregion

		#region IToolTipInfo Members

		/// <summary>
		/// ToolTip and ToolTipTitle return the Tooltip and TooltipTitle values, whose defaults are
		/// the fixed texts from SubGroupTypeAttributeList.
		/// </summary>
		public string ToolTip
		{
			get { return Attributes.Tooltip.Value; }
		}

		public string ToolTipTitle
		{
			get { return Attributes.TooltipTitle.Value; }
		}

		#endregion
	}// END CLASS DEFINITION SubGroupType
}
