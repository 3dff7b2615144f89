/*
 * Declares the three attributes of a StubVisibility1Type class reference: ClassName and
 * AssemblyPath, which are required and have empty defaults, and Parameter, which is optional. The
 * constructor creates them bound to the owning element and lists them in a fixed order.
 * StubVisibility1Type reads all three for its interface members, its ordering and its hash.
 */
namespace XmlLibraryMappingFunctions
{
	using System;
	using System.Collections.Generic;

	using Log;

	using XmlLib;

	/// <summary>
	///  Attribute class: StubVisibility1TypeAttributeList
	/// </summary>
	public class StubVisibility1TypeAttributeList : AttributeList
	{
		#region Fields

		private XmlAttribString _attrClassName;
		private XmlAttribString _attrAssemblyPath;
		private XmlAttribString _attrParameter;

		#endregion

		// Constructor
		public StubVisibility1TypeAttributeList(ElementBase parent) : base(parent)
		{
			// Attribute initialisation
			_attrClassName = new XmlAttribString(parent, "ClassName", "", XmlElementUsage.xuRequired, "");
			// ClassName and AssemblyPath are REQUIRED and have an empty schema type name, while
			// Parameter is NOT_SET and typed xs:string.
			_attrAssemblyPath = new XmlAttribString(parent, "AssemblyPath", "", XmlElementUsage.xuRequired, "");
			_attrParameter = new XmlAttribString(parent, "Parameter", "", XmlElementUsage.xuOptional, "xs:string");

			// Add attributes to list
			base.ListOfAttributes = new List<XmlAttribBase>(3);
			// The order ClassName, AssemblyPath, Parameter is the sequence ListOfAttributes holds;
			// capacity 3 matches the three adds.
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
			// Each setter here replaces only its field, and ListOfAttributes still holds the
			// attribute created in the constructor.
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
