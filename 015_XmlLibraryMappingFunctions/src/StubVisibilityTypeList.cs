/*
 * Collection for StubVisibilityType children whose own element description allows 0 to 1
 * occurrences. The constructor builds that description and registers it with the base list. The
 * creation methods look up the stored element name and cast what the base returns, and First and
 * the indexer read items by position.
 */
namespace XmlLibraryMappingFunctions
{
	using Log;

	using XmlLib;

	/// <summary>
	/// Collection class: StubVisibilityTypeList
	/// </summary>
	public class StubVisibilityTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public StubVisibilityTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
		{
			// The element info allows 0 to 1 occurrences, so an empty list is valid here, whereas
			// StubVisibility1TypeList requires exactly one.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.StubVisibilityType, sPrefix, sElementName, sNamespaceURI, typeof(StubVisibilityType), sDefaultValue, elementUsage, 0, 1);

			base.AddElementInfo(_listElementInfo);
		}

		public StubVisibilityType First
		{
			// Reads index 0 with no count check; because the list may be empty, check Count before
			// using First.
			get { return _list[0] as StubVisibilityType; }
		}

		public StubVisibilityType this[int i]
		{
			get { return _list[i] as StubVisibilityType; }
		}

		// IntroductionList Class Methods

		# region Item Manipulations

		/// <summary>
		/// Introductionlist method: StubVisibility
		/// </summary>
		public StubVisibilityType AddNewStubVisibility()
		{
			// Creates the item through AddNewObject under the stored element name; as yields null
			// if the created object is not a StubVisibilityType.
			return this.AddNewObject(_listElementInfo.ElementName) as StubVisibilityType;
		}

		/// <summary>
		/// Introductionlist method: StubVisibility
		/// </summary>
		public StubVisibilityType NewStubVisibility()
		{
			// Uses the same element name as AddNewStubVisibility but calls NewObject instead of
			// AddNewObject.
			return this.NewObject(_listElementInfo.ElementName) as StubVisibilityType;
		}

		#endregion

	}// END CLASS DEFINITION StubVisibilityTypeList

}
