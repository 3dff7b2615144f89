/*
 * Declares the ClassName, AssemblyPath and Parameter attributes for a StubVisibilityType class
 * reference. The constructor binds each one to the owning element with its usage and schema type
 * name, then adds them to ListOfAttributes in a fixed order. StubVisibilityType reads all three
 * for its comparison, equality and hashing.
 */
namespace XmlLibraryMappingFunctions
{
	using System;
	using System.Collections.Generic;

	using Log;

	using XmlLib;

	/// <summary>
	///  Attribute class: StubVisibilityTypeAttributeList
	/// </summary>
	public class StubVisibilityTypeAttributeList : AttributeList
	{
		#region Fields

		private XmlAttribString _attrClassName;
		private XmlAttribString _attrAssemblyPath;
		private XmlAttribString _attrParameter;

		#endregion

		// Constructor
		public StubVisibilityTypeAttributeList(ElementBase parent) : base(parent)
		{
			// Attribute initialisation
			_attrClassName = new XmlAttribString(parent, "ClassName", "", XmlElementUsage.xuRequired, "");
			// AssemblyPath, like ClassName, is REQUIRED with an empty default and an empty type
			// name; Parameter is NOT_SET and typed xs:string.
			_attrAssemblyPath = new XmlAttribString(parent, "AssemblyPath", "", XmlElementUsage.xuRequired, "");
			_attrParameter = new XmlAttribString(parent, "Parameter", "", XmlElementUsage.xuOptional, "xs:string");

			// Add attributes to list
			base.ListOfAttributes = new List<XmlAttribBase>(3);
			// The three adds fix the order ClassName, AssemblyPath, Parameter in ListOfAttributes,
			// and capacity 3 fits them exactly.
			base.ListOfAttributes.Add(_attrClassName as XmlAttribBase);
			base.ListOfAttributes.Add(_attrAssemblyPath as XmlAttribBase);
			base.ListOfAttributes.Add(_attrParameter as XmlAttribBase);
		}

		/// <summary>
		/// Attribute ClassName
		/// </summary>
		public XmlAttribString ClassName
		{
			get { return _attrClassName; }
			// A setter swaps only the field; the object in ListOfAttributes remains the one
			// created in the constructor.
			set { _attrClassName = value; }
		} 

		/// <summary>
		/// Attribute AssemblyPath
		/// </summary>
		public XmlAttribString AssemblyPath
		{
			get { return _attrAssemblyPath; }
			set { _attrAssemblyPath = value; }
		} 

		/// <summary>
		/// Attribute Parameter
		/// </summary>
		public XmlAttribString Parameter
		{
			get { return _attrParameter; }
			set { _attrParameter = value; }
		} 
	}

}
