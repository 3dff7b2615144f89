/*
 * Defines the four XML attributes of a Role element, Id, Name, Description and Priority, each
 * bound to the owning element and tagged with its schema type name. Each attribute sits both in a
 * typed field behind a wrapper property and, in declaration order, in the inherited
 * ListOfAttributes.
 */
using System;
using System.Collections.Generic;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class RoleTypeAttributeList : AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
		private XmlAttribInteger _attrPriority;
		/// <summary>
		/// Initializes a new instance of the <see cref="RoleTypeAttributeList"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public RoleTypeAttributeList(ElementBase parent): base(parent)
		{
			// create all attributes 
			_attrId = new XmlAttribId(parent, "Id", "", (XmlElementUsage)1, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", (XmlElementUsage)1, "xs:string");
			_attrDescription = new XmlAttribString(parent, "Description", "", (XmlElementUsage)0, "xs:string");
			_attrPriority = new XmlAttribInteger(parent, "Priority", "", (XmlElementUsage)1, "xs:int");
			// create the list
			ListOfAttributes = new List<XmlAttribBase>(4);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrDescription);
			ListOfAttributes.Add(_attrPriority);
		}

		#region Attribute wrapper
		public XmlAttribId Id
		{
			get { return _attrId; }
			// A setter swaps only the field; the instance added to ListOfAttributes in the
			// constructor stays there, so after a set the two can differ.
			set { _attrId = value; }
		}
		public XmlAttribString Name
		{
			get { return _attrName; }
			set { _attrName = value; }
		}
		public XmlAttribString Description
		{
			get { return _attrDescription; }
			set { _attrDescription = value; }
		}
		public XmlAttribInteger Priority
		{
			get { return _attrPriority; }
			set { _attrPriority = value; }
		}
		#endregion
	}
}
