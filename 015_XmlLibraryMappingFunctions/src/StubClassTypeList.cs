/*
 * Keeps StubClassType children as a typed list on CustomListBase. The constructor registers one
 * element description that binds the given element name to StubClassType with a range of zero to
 * int.MaxValue. The two factory methods hand that name back to the base, so they and the accessors
 * can cast their results to StubClassType.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class StubClassTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="StubClassTypeList"/> class.
		/// </summary>
		/// <param name="sPrefix">The prefix to use for this element</param>
		/// <param name="sElementName">Name of the element</param>
		/// <param name="sNamespaceURI">The namespace URI</param>
		/// <param name="sDefaultValue">The default value</param>
		/// <param name="elementUsage">The element usage <see cref="XmlElementUsage"/></param>
		/// <param name="parent">The parent element</param>
		/// <param name="minOccurs">The min number of elements to serialize</param>
		/// <param name="maxOccurs">The max number of elements to serialize</param>
		public StubClassTypeList (	string sPrefix,
						string sElementName,
						string sNamespaceURI,
						string sDefaultValue,
						XmlElementUsage elementUsage,
						ElementBase parent,
						int minOccurs,
						int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			// The 0 to int.MaxValue range lives in the description and is fixed here, whatever
			// minOccurs and maxOccurs the base receives.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.StubClassType, sPrefix, sElementName, sNamespaceURI, typeof(StubClassType),
				sDefaultValue, elementUsage, 0,int.MaxValue);
			base.AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Gets the first element of the list
		/// </summary>
		/// <value>The <see cref="StubClassType"/></value>
		public StubClassType First
		{
			// Index 0 is read with no count check, so an empty list must be excluded first.
			get{ return (StubClassType)_list[0];}
		}

		/// <summary>
		/// Gets the indexed element of the list
		/// </summary>
		/// <value>The <see cref="StubClassType"/></value>
		public StubClassType this[int i]
		{
			get{ return (StubClassType)_list[i];}
		}

		/// <summary>
		/// Adds a new <see cref="StubClassType"/> to the list.
		/// </summary>
		/// <returns>The new <see cref="StubClassType"/></returns>
		public StubClassType AddNewStubClass()
		{
			return (StubClassType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a <see cref="StubClassType"/> which is not added to the list.
		/// </summary>
		/// <returns>The new <see cref="StubClassType"/></returns>
		public StubClassType NewStubClass()
		{
			// Shares the registered name with AddNewStubClass, so both return the same type; this
			// one leaves the list unchanged.
			return (StubClassType) base.NewObject(_listElementInfo.ElementName);
		}
	}
}
