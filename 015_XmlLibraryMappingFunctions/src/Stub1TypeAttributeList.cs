/*
 * Defines the nine XML attributes of a Stub element: the Id, the MinConnections and MaxConnections
 * integers, the Name, SortText, SymbolId and two tooltip texts, and a Description. Each attribute
 * is bound to the owning element, tagged with its schema type name, and kept both in a typed field
 * behind a wrapper property and, in declaration order, in the inherited ListOfAttributes.
 * Stub1Type reads these through its Attributes property to answer its interface members.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class Stub1TypeAttributeList : AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribInteger _attrMinConnections;
		private XmlAttribInteger _attrMaxConnections;
		private XmlAttribString _attrName;
		private XmlAttribString _attrSortText;
		private XmlAttribString _attrSymbolId;
		private XmlAttribString _attrDescription;
		private XmlAttribString _attrTooltipTitle;
		private XmlAttribString _attrTooltip;
		/// <summary>
		/// Initializes a new instance of the <see cref="Stub1TypeAttributeList"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public Stub1TypeAttributeList(ElementBase parent): base(parent)
		{
			// create all attributes 
			_attrId = new XmlAttribId(parent, "Id", "", (XmlElementUsage)1, "xs:ID");
			_attrMinConnections = new XmlAttribInteger(parent, "MinConnections", "", (XmlElementUsage)1, "xs:int");
			_attrMaxConnections = new XmlAttribInteger(parent, "MaxConnections", "", (XmlElementUsage)1, "xs:int");
			// Name, SortText, SymbolId and the two tooltip attributes carry the
			// LanguageDependentString_t type name, while Description keeps xs:string.
			_attrName = new XmlAttribString(parent, "Name", "", (XmlElementUsage)1, "LanguageDependentString_t");
			_attrSortText = new XmlAttribString(parent, "SortText", "", (XmlElementUsage)1, "LanguageDependentString_t");
			_attrSymbolId = new XmlAttribString(parent, "SymbolId", "", (XmlElementUsage)1, "LanguageDependentString_t");
			_attrDescription = new XmlAttribString(parent, "Description", "", (XmlElementUsage)0, "xs:string");
			// TooltipTitle and Tooltip are the only attributes here with non-empty default texts,
			// each holding one placeholder, and they share a usage value that none of the others
			// use.
			_attrTooltipTitle = new XmlAttribString(parent, "TooltipTitle", "TooltipTitle {1}", (XmlElementUsage)2, "LanguageDependentString_t");
			_attrTooltip = new XmlAttribString(parent, "Tooltip", "Tooltip {0}", (XmlElementUsage)2, "LanguageDependentString_t");
			// create the list
			ListOfAttributes = new List<XmlAttribBase>(9);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrMinConnections);
			ListOfAttributes.Add(_attrMaxConnections);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrSortText);
			ListOfAttributes.Add(_attrSymbolId);
			ListOfAttributes.Add(_attrDescription);
			ListOfAttributes.Add(_attrTooltipTitle);
			ListOfAttributes.Add(_attrTooltip);
		}

		#region Attribute wrapper
		public XmlAttribId Id
		{
			get { return _attrId; }
			// Setters replace only the field; the instance placed in ListOfAttributes by the
			// constructor is not swapped, so after a set the two may differ.
			set { _attrId = value; }
		}
		public XmlAttribInteger MinConnections
		{
			get { return _attrMinConnections; }
			set { _attrMinConnections = value; }
		}
		public XmlAttribInteger MaxConnections
		{
			get { return _attrMaxConnections; }
			set { _attrMaxConnections = value; }
		}
		public XmlAttribString Name
		{
			get { return _attrName; }
			set { _attrName = value; }
		}
		public XmlAttribString SortText
		{
			get { return _attrSortText; }
			set { _attrSortText = value; }
		}
		public XmlAttribString SymbolId
		{
			get { return _attrSymbolId; }
			set { _attrSymbolId = value; }
		}
		public XmlAttribString Description
		{
			get { return _attrDescription; }
			set { _attrDescription = value; }
		}
		public XmlAttribString TooltipTitle
		{
			get { return _attrTooltipTitle; }
			set { _attrTooltipTitle = value; }
		}
		public XmlAttribString Tooltip
		{
			get { return _attrTooltip; }
			set { _attrTooltip = value; }
		}
		#endregion
	}
}
