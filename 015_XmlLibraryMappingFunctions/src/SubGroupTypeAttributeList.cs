/*
 * Declares the seven attributes of a SubGroup element: an Id, four descriptive strings and two
 * fixed tooltip texts. The constructor creates each one bound to the owning element and appends
 * them to ListOfAttributes in a fixed order. SubGroupType reads these values for its template and
 * tooltip properties.
 */
namespace XmlLibraryMappingFunctions
{
	using System;
	using System.Collections.Generic;

	using Log;

	using XmlLib;

	/// <summary>
	///  Attribute class: SubGroupTypeAttributeList
	/// </summary>
	public class SubGroupTypeAttributeList : AttributeList
	{
		#region Fields

		/// <summary>
		/// Id is held as XmlAttribId and the other six are XmlAttribString; unlike
		/// StubTypeTypeAttributeList, there is no StubClassIdRef or VisibleInTree here.
		/// </summary>
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
		private XmlAttribString _attrSortText;
		private XmlAttribString _attrSymbolId;
		private XmlAttribString _attrTooltipTitle;
		private XmlAttribString _attrTooltip;

		#endregion

		// Constructor
		public SubGroupTypeAttributeList(ElementBase parent) : base(parent)
		{
			// Attribute initialisation
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			// Name, SortText and SymbolId are REQUIRED and typed LanguageDependentString_t, while
			// Description is NOT_SET and typed xs:string.
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
			_attrSortText = new XmlAttribString(parent, "SortText", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrSymbolId = new XmlAttribString(parent, "SymbolId", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			// TooltipTitle and Tooltip are PREDEFINED_FIXED, and their fixed default texts differ
			// from the ones StubTypeTypeAttributeList sets.
			_attrTooltipTitle = new XmlAttribString(parent, "TooltipTitle", "TooltipTitle  {1}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");
			_attrTooltip = new XmlAttribString(parent, "Tooltip", "Tooltip {0}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");

			// Add attributes to list
			base.ListOfAttributes = new List<XmlAttribBase>(7);
			// The order Id, Name, Description, SortText, SymbolId, TooltipTitle, Tooltip is the
			// order ListOfAttributes holds; SortText comes before SymbolId here, the reverse of
			// StubTypeTypeAttributeList, and capacity 7 matches the seven adds.
			base.ListOfAttributes.Add(_attrId as XmlAttribBase);
			base.ListOfAttributes.Add(_attrName as XmlAttribBase);
			base.ListOfAttributes.Add(_attrDescription as XmlAttribBase);
			base.ListOfAttributes.Add(_attrSortText as XmlAttribBase);
			base.ListOfAttributes.Add(_attrSymbolId as XmlAttribBase);
			base.ListOfAttributes.Add(_attrTooltipTitle as XmlAttribBase);
			base.ListOfAttributes.Add(_attrTooltip as XmlAttribBase);
		}

		/// <summary>
		/// Attribute Id
		/// </summary>
		public XmlAttribId Id
		{
			get { return _attrId; }
			// Every setter here replaces only its field and leaves the entry in ListOfAttributes
			// unchanged.
			set { _attrId = value; }
		} 

		/// <summary>
		/// Attribute Name
		/// </summary>
		public XmlAttribString Name
		{
			get { return _attrName; }
			set { _attrName = value; }
		} 

		/// <summary>
		/// Attribute Description
		/// </summary>
		public XmlAttribString Description
		{
			get { return _attrDescription; }
			set { _attrDescription = value; }
		} 

		/// <summary>
		/// Attribute SortText
		/// </summary>
		public XmlAttribString SortText
		{
			get { return _attrSortText; }
			set { _attrSortText = value; }
		} 

		/// <summary>
		/// Attribute SymbolId
		/// </summary>
		public XmlAttribString SymbolId
		{
			get { return _attrSymbolId; }
			set { _attrSymbolId = value; }
		} 

		/// <summary>
		/// Attribute TooltipTitle
		/// </summary>
		public XmlAttribString TooltipTitle
		{
			get { return _attrTooltipTitle; }
			set { _attrTooltipTitle = value; }
		} 

		/// <summary>
		/// Attribute Tooltip
		/// </summary>
		public XmlAttribString Tooltip
		{
			get { return _attrTooltip; }
			set { _attrTooltip = value; }
		} 
	}

}
