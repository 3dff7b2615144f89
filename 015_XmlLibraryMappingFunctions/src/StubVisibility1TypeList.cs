/*
 * Collection for StubVisibility1Type children. It registers an element description whose own
 * bounds are exactly one occurrence, then creates and indexes typed items. The constructor stores
 * the description and hands it to the base with AddElementInfo. Later creation calls reuse the
 * description's element name to build items, which are cast to StubVisibility1Type.
 */
namespace XmlLibraryMappingFunctions
{
	using Log;

	using XmlLib;

	/// <summary>
	/// Collection class: StubVisibility1TypeList
	/// </summary>
	public class StubVisibility1TypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public StubVisibility1TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
		{
			// The bounds 1 and 1 passed to the element info require exactly one occurrence, unlike
			// StubVisibilityTypeList, which allows 0 to 1.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.StubVisibility1Type, sPrefix, sElementName, sNamespaceURI, typeof(StubVisibility1Type), sDefaultValue, elementUsage, 1, 1);

			base.AddElementInfo(_listElementInfo);
		}

		public StubVisibility1Type First
		{
			// Reads index 0 without checking the count, so the list must already contain its item;
			// as gives null for an item of another type.
			get { return _list[0] as StubVisibility1Type; }
		}

		public StubVisibility1Type this[int i]
		{
			get { return _list[i] as StubVisibility1Type; }
		}

		// IntroductionList Class Methods

		# region Item Manipulations

		/// <summary>
		/// Introductionlist method: StubVisibility
		/// </summary>
		public StubVisibility1Type AddNewStubVisibility()
		{
			// Creates the item through AddNewObject under the stored element name and casts it;
			// the result is null if the created object is not a StubVisibility1Type.
			return this.AddNewObject(_listElementInfo.ElementName) as StubVisibility1Type;
		}

		/// <summary>
		/// Introductionlist method: StubVisibility
		/// </summary>
		public StubVisibility1Type NewStubVisibility()
		{
			// Uses the same element name as AddNewStubVisibility but calls NewObject instead of
			// AddNewObject.
			return this.NewObject(_listElementInfo.ElementName) as StubVisibility1Type;
		}

		#endregion

	}// END CLASS DEFINITION StubVisibility1TypeList

}
