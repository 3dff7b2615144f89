/*
 * Declares the nine attributes of a StubType element, each tied to the owning element and carrying
 * its name, default text, usage kind and schema type name. The constructor creates every attribute
 * and then fills ListOfAttributes in a fixed order, which is the sequence the base AttributeList
 * works with. The properties expose the individual attribute objects by name for typed access.
 */
namespace XmlLibraryMappingFunctions
{
	using System;
	using System.Collections.Generic;

	using Log;

	using XmlLib;

	/// <summary>
	///  Attribute class: StubTypeTypeAttributeList
	/// </summary>
	public class StubTypeTypeAttributeList : AttributeList
	{
		#region Fields

		/// <summary>
		/// Id is the only attribute held as XmlAttribId; the other eight are string or boolean
		/// attribute objects.
		/// </summary>
		private XmlAttribId _attrId;
		private XmlAttribString _attrStubClassIdRef;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
		private XmlAttribString _attrSymbolId;
		private XmlAttribString _attrSortText;
		private XmlAttribBoolean _attrVisibleInTree;
		private XmlAttribString _attrTooltipTitle;
		private XmlAttribString _attrTooltip;

		#endregion

		// Constructor
		public StubTypeTypeAttributeList(ElementBase parent) : base(parent)
		{
			// Attribute initialisation
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			// StubClassIdRef is a required reference typed IDREF_t; StubTypeType.StubClass uses
			// its value as a key in the id dictionary.
			_attrStubClassIdRef = new XmlAttribString(parent, "StubClassIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
			// Name, SymbolId and SortText are required and typed LanguageDependentString_t;
			// Description is the only attribute left NOT_SET, and it is typed xs:string.
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
			_attrSymbolId = new XmlAttribString(parent, "SymbolId", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrSortText = new XmlAttribString(parent, "SortText", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
			// VisibleInTree, TooltipTitle and Tooltip are PREDEFINED_FIXED, each with a fixed
			// default text given here.
			_attrVisibleInTree = new XmlAttribBoolean(parent, "VisibleInTree", "true", XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");
			_attrTooltipTitle = new XmlAttribString(parent, "TooltipTitle", "{1}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");
			_attrTooltip = new XmlAttribString(parent, "Tooltip", "{0}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");

			// Add attributes to list
			base.ListOfAttributes = new List<XmlAttribBase>(9);
			// Insertion order Id, StubClassIdRef, Name, Description, SymbolId, SortText,
			// VisibleInTree, TooltipTitle, Tooltip fixes the sequence seen through
			// ListOfAttributes; capacity 9 matches these nine adds.
			base.ListOfAttributes.Add(_attrId as XmlAttribBase);
			base.ListOfAttributes.Add(_attrStubClassIdRef as XmlAttribBase);
			base.ListOfAttributes.Add(_attrName as XmlAttribBase);
			base.ListOfAttributes.Add(_attrDescription as XmlAttribBase);
			base.ListOfAttributes.Add(_attrSymbolId as XmlAttribBase);
			base.ListOfAttributes.Add(_attrSortText as XmlAttribBase);
			base.ListOfAttributes.Add(_attrVisibleInTree as XmlAttribBase);
			base.ListOfAttributes.Add(_attrTooltipTitle as XmlAttribBase);
			base.ListOfAttributes.Add(_attrTooltip as XmlAttribBase);
		}

		/// <summary>
		/// Attribute Id
		/// </summary>
		public XmlAttribId Id
		{
			get { return _attrId; }
			// The setter replaces only the field, and the same holds for every setter below:
			// ListOfAttributes keeps the object added in the constructor, so code walking that
			// list still sees the original attribute.
			set { _attrId = value; }
		} 

		/// <summary>
		/// Attribute StubClassIdRef
		/// </summary>
		public XmlAttribString StubClassIdRef
		{
			get { return _attrStubClassIdRef; }
			set { _attrStubClassIdRef = value; }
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
		/// Attribute SymbolId
		/// </summary>
		public XmlAttribString SymbolId
		{
			get { return _attrSymbolId; }
			set { _attrSymbolId = value; }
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
		/// Attribute VisibleInTree
		/// </summary>
		public XmlAttribBoolean VisibleInTree
		{
			get { return _attrVisibleInTree; }
			set { _attrVisibleInTree = value; }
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
