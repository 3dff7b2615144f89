/*
 * Defines the six XML attributes of a StubClass element: Id, the MinStubs, MaxStubs and MaxBundles
 * integers, Name and Description. Each is bound to the owning element, tagged with its schema type
 * name, and kept both in a typed field behind a wrapper property and, in declaration order, in the
 * inherited ListOfAttributes. StubClassType reads its count limits through the wrappers.
 */
using System;
using System.Collections.Generic;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class StubClassTypeAttributeList : AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribInteger _attrMinStubs;
		private XmlAttribInteger _attrMaxStubs;
		private XmlAttribInteger _attrMaxBundles;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
		/// <summary>
		/// Initializes a new instance of the <see cref="StubClassTypeAttributeList"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public StubClassTypeAttributeList(ElementBase parent): base(parent)
		{
			// create all attributes 
			_attrId = new XmlAttribId(parent, "Id", "", (XmlElementUsage)1, "xs:ID");
			_attrMinStubs = new XmlAttribInteger(parent, "MinStubs", "", (XmlElementUsage)1, "xs:int");
			_attrMaxStubs = new XmlAttribInteger(parent, "MaxStubs", "", (XmlElementUsage)1, "xs:int");
			// MaxBundles has the same usage value as Description rather than the one MinStubs and
			// MaxStubs share.
			_attrMaxBundles = new XmlAttribInteger(parent, "MaxBundles", "", (XmlElementUsage)0, "xs:int");
			_attrName = new XmlAttribString(parent, "Name", "", (XmlElementUsage)1, "xs:string");
			_attrDescription = new XmlAttribString(parent, "Description", "", (XmlElementUsage)0, "xs:string");
			// create the list
			ListOfAttributes = new List<XmlAttribBase>(6);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrMinStubs);
			ListOfAttributes.Add(_attrMaxStubs);
			ListOfAttributes.Add(_attrMaxBundles);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrDescription);
		}

		#region Attribute wrapper
		public XmlAttribId Id
		{
			get { return _attrId; }
			// Setting a wrapper replaces only the field; the instance already in ListOfAttributes
			// stays, so the two may then differ.
			set { _attrId = value; }
		}
		public XmlAttribInteger MinStubs
		{
			get { return _attrMinStubs; }
			set { _attrMinStubs = value; }
		}
		public XmlAttribInteger MaxStubs
		{
			get { return _attrMaxStubs; }
			set { _attrMaxStubs = value; }
		}
		public XmlAttribInteger MaxBundles
		{
			get { return _attrMaxBundles; }
			set { _attrMaxBundles = value; }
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
