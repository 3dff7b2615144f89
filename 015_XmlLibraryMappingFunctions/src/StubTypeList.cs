/*
 * Keeps StubType children as a typed list on CustomListBase. The constructor registers one element
 * description that binds the element name to StubType with a range of zero to one. The factory
 * methods pass that name back to the base, so they and the accessors can cast their results to
 * StubType.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class StubTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="StubTypeList"/> class.
		/// </summary>
		/// <param name="sPrefix">The prefix to use for this element</param>
		/// <param name="sElementName">Name of the element</param>
		/// <param name="sNamespaceURI">The namespace URI</param>
		/// <param name="sDefaultValue">The default value</param>
		/// <param name="elementUsage">The element usage <see cref="XmlElementUsage"/></param>
		/// <param name="parent">The parent element</param>
		/// <param name="minOccurs">The min number of elements to serialize</param>
		/// <param name="maxOccurs">The max number of elements to serialize</param>
		public StubTypeList (	string sPrefix,
						string sElementName,
						string sNamespaceURI,
						string sDefaultValue,
						XmlElementUsage elementUsage,
						ElementBase parent,
						int minOccurs,
						int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			// The trailing 0 and 1 are fixed in the description here, separate from the minOccurs
			// and maxOccurs passed to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.StubType, sPrefix, sElementName, sNamespaceURI, typeof(StubType),
				sDefaultValue, elementUsage, 0,1);
			base.AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Gets the first element of the list
		/// </summary>
		/// <value>The <see cref="StubType"/></value>
		public StubType First
		{
			// Reads index 0 with no count check, so an empty list must be ruled out first.
			get{ return (StubType)_list[0];}
		}

		/// <summary>
		/// Gets the indexed element of the list
		/// </summary>
		/// <value>The <see cref="StubType"/></value>
		public StubType this[int i]
		{
			get{ return (StubType)_list[i];}
		}

		/// <summary>
		/// Adds a new <see cref="StubType"/> to the list.
		/// </summary>
		/// <returns>The new <see cref="StubType"/></returns>
		public StubType AddNewStub()
		{
			// The cast holds because the base builds from the description registered with
			// typeof(StubType) under this name.
			return (StubType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a <see cref="StubType"/> which is not added to the list.
		/// </summary>
		/// <returns>The new <see cref="StubType"/></returns>
		public StubType NewStub()
		{
			return (StubType) base.NewObject(_listElementInfo.ElementName);
		}
	}
}
