/*
 * Models a StubVisibility element as a class reference made of an assembly path, a class name and
 * a parameter, all read from its attribute list. CompareTo orders these references by
 * AssemblyPath, then ClassName, then Parameter, against any IClassReference. Equals is defined as
 * CompareTo returning 0, and GetHashCode combines the same three values.
 */
namespace XmlLibraryMappingFunctions
{
	using System;

	using Log;

	using XmlLib;

	//StubVisibility1Type
	public class StubVisibility1Type : CustomElementBase, IClassReference, IComparable
	{
		// Default constructor
		public StubVisibility1Type() : base("", "StubVisibility", "", ClassNameEnumeration.StubVisibility1Type)
		{
			_attributeList = new StubVisibility1TypeAttributeList(this as ElementBase);
		}

		// Constuctor with element info param
		public StubVisibility1Type(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.StubVisibility1Type)
		{
			_attributeList = new StubVisibility1TypeAttributeList(this as ElementBase);
			// The text value is typed ClassReference_t and takes its default and usage from the
			// element info; the default constructor leaves _value unset here.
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
		public StubVisibility1TypeAttributeList Attributes
		{
			get { return _attributeList as StubVisibility1TypeAttributeList; }
			set { _attributeList = value as StubVisibility1TypeAttributeList; }
		}

		#endregion


		#region IClassReference Members

		/// <summary>
		/// ClassName and AssemblyPath are explicit implementations, so they can be read only
		/// through IClassReference; Parameter below is public.
		/// </summary>
		string IClassReference.ClassName
		{
			get { return Attributes.ClassName.Value; }
		}

		string IClassReference.AssemblyPath
		{
			get { return Attributes.AssemblyPath.Value; }
		}

		/// <summary>
		/// Parameter is public and also serves as the IClassReference member of the same name.
		/// </summary>
		public string Parameter
		{
			get { return Attributes.Parameter.Value; }
		}
		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			// -1 stays the result when obj is null or not an IClassReference, so such objects
			// always sort after this one and are never Equal to it.
			int retVal = -1;
			IClassReference classRef = obj as IClassReference;
			if (classRef!=null)
			{
				// Compares in three steps, each used only when the previous one ties, with
				// culture-sensitive string comparison. For example, two references with
				// AssemblyPath a.dll tie there, and ClassName X against Y then yields a negative
				// result.
				retVal = this.Attributes.AssemblyPath.Value.CompareTo(classRef.AssemblyPath);
				if (retVal == 0)
				{
					// ClassName is compared only when the assembly paths tie.
					retVal = this.Attributes.ClassName.Value.CompareTo(classRef.ClassName);
					if (retVal == 0)
					{
						// Parameter decides the order only when both AssemblyPath and ClassName
						// tie.
						retVal = this.Attributes.Parameter.Value.CompareTo(classRef.Parameter);
					}
				}
			}
			return retVal;
		}
		#endregion

		public override bool Equals(object obj)
		{
			// Two references are equal when all three string comparisons return 0.
			return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			// XOR of the three string hashes; the inputs are the same three values that CompareTo,
			// and so Equals, use.
			return this.Attributes.ClassName.Value.GetHashCode() ^ this.Attributes.AssemblyPath.Value.GetHashCode() ^ this.Attributes.Parameter.Value.GetHashCode();
		}
	}// END CLASS DEFINITION StubVisibility1Type
}
