/*
 * Models a StubVisibility element, held in StubTypeType's StubVisibility list, as a class
 * reference built from its ClassName, AssemblyPath and Parameter attributes. CompareTo orders
 * against any IClassReference by AssemblyPath, then ClassName, then Parameter. Equals means
 * CompareTo returns 0, and the hash XORs those same three strings.
 */
namespace XmlLibraryMappingFunctions
{
	using System;

	using Log;

	using XmlLib;

	//StubVisibilityType
	public class StubVisibilityType : CustomElementBase, IClassReference, IComparable
	{
		// Default constructor
		public StubVisibilityType() : base("", "StubVisibility", "", ClassNameEnumeration.StubVisibilityType)
		{
			_attributeList = new StubVisibilityTypeAttributeList(this as ElementBase);
		}

		// Constuctor with element info param
		public StubVisibilityType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.StubVisibilityType)
		{
			_attributeList = new StubVisibilityTypeAttributeList(this as ElementBase);
			// The text value is typed ClassReference_t; only this constructor creates it, using
			// the element info's default and usage.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");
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
		public StubVisibilityTypeAttributeList Attributes
		{
			get { return _attributeList as StubVisibilityTypeAttributeList; }
			set { _attributeList = value as StubVisibilityTypeAttributeList; }
		}

		#endregion


		#region IClassReference Members

		/// <summary>
		/// Explicit implementations make ClassName and AssemblyPath reachable only through
		/// IClassReference, while Parameter is public.
		/// </summary>
		string IClassReference.ClassName
		{
			get { return Attributes.ClassName.Value; }
		}

		string IClassReference.AssemblyPath
		{
			get { return Attributes.AssemblyPath.Value; }
		}

		public string Parameter
		{
			get { return Attributes.Parameter.Value; }
		}
		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			// Starts at -1, so a null argument or any object that is not an IClassReference
			// compares as less and is never Equal.
			int retVal = -1;
			IClassReference classRef = obj as IClassReference;
			if (classRef!=null)
			{
				// The comparison is lexicographic over three culture-sensitive string comparisons.
				// For example, if both paths are b.dll and both class names are Z, Parameter p1
				// against p2 decides the result.
				retVal = this.Attributes.AssemblyPath.Value.CompareTo(classRef.AssemblyPath);
				if (retVal == 0)
				{
					// ClassName is reached only when the assembly paths tie.
					retVal = this.Attributes.ClassName.Value.CompareTo(classRef.ClassName);
					if (retVal == 0)
					{
						// Parameter breaks the tie only after AssemblyPath and ClassName both
						// compare equal.
						retVal = this.Attributes.Parameter.Value.CompareTo(classRef.Parameter);
					}
				}
			}
			return retVal;
		}
		#endregion

		public override bool Equals(object obj)
		{
			// Equality follows CompareTo, so it depends on all three string values.
			return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			// Combines the three attribute strings with XOR; these are the same values that
			// equality compares.
			return this.Attributes.ClassName.Value.GetHashCode() ^ this.Attributes.AssemblyPath.Value.GetHashCode() ^ this.Attributes.Parameter.Value.GetHashCode();
		}
	}// END CLASS DEFINITION StubVisibilityType
}
