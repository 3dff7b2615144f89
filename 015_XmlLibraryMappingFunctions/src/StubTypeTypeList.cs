/*
 * Collection for StubType child elements that registers one element description with its base list
 * and creates typed items from it. The constructor builds that description, with occurrence bounds
 * of 0 to Int32.MaxValue, and passes it to AddElementInfo. The creation methods and indexers then
 * read the stored element name and cast the results to StubTypeType.
 */
namespace XmlLibraryMappingFunctions
{
	using System;

	using Log;

	using XmlLib;

	/// <summary>
	/// Collection class: StubTypeTypeList
	/// </summary>
	public class StubTypeTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public StubTypeTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
		{
			// The element info fixes its own bounds at 0 to Int32.MaxValue; the minOccurs and
			// maxOccurs arguments go only to the base constructor.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.StubTypeType, sPrefix, sElementName, sNamespaceURI, typeof(StubTypeType), sDefaultValue, elementUsage, 0, Int32.MaxValue);

			base.AddElementInfo(_listElementInfo);
		}

		public StubTypeType First
		{
			// Reads index 0 with no count check of its own, so it needs a non-empty list; as
			// yields null if that item is another type.
			get { return _list[0] as StubTypeType; }
		}

		public StubTypeType this[int i]
		{
			get { return _list[i] as StubTypeType; }
		}

		// IntroductionList Class Methods

		# region Item Manipulations

		/// <summary>
		/// Introductionlist method: StubType
		/// </summary>
		public StubTypeType AddNewStubType()
		{
			// Creates the item through AddNewObject, keyed by the element name stored in the
			// element info, and casts it; the result is null if the created object is not a
			// StubTypeType.
			return this.AddNewObject(_listElementInfo.ElementName) as StubTypeType;
		}

		/// <summary>
		/// Introductionlist method: StubType
		/// </summary>
		public StubTypeType NewStubType()
		{
			// Does the same name lookup as AddNewStubType but calls NewObject instead of
			// AddNewObject.
			return this.NewObject(_listElementInfo.ElementName) as StubTypeType;
		}

		#endregion

	}// END CLASS DEFINITION StubTypeTypeList

}
