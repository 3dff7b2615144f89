/*
 * Defines three XML attributes, Id, Name and Description, each bound to the owning element and
 * tagged with its schema type name. They are held in typed fields behind wrapper properties and,
 * in that order, in the inherited ListOfAttributes.
 */
using System;
using System.Collections.Generic;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class StubTypeAttributeList : AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
		/// <summary>
		/// Initializes a new instance of the <see cref="StubTypeAttributeList"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public StubTypeAttributeList(ElementBase parent): base(parent)
		{
			// create all attributes 
			_attrId = new XmlAttribId(parent, "Id", "", (XmlElementUsage)1, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", (XmlElementUsage)1, "xs:string");
			_attrDescription = new XmlAttribString(parent, "Description", "", (XmlElementUsage)0, "xs:string");
			// create the list
			ListOfAttributes = new List<XmlAttribBase>(3);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrDescription);
		}

		#region Attribute wrapper
		public XmlAttribId Id
		{
			get { return _attrId; }
			// A setter swaps only the field; the instance put in ListOfAttributes by the
			// constructor is kept, so the two may differ afterwards.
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
		#endregion
	}
}
