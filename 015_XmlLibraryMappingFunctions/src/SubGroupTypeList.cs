/*
 * Collection for SubGroupType children with an element description allowing 0 to Int32.MaxValue
 * occurrences. The constructor registers that description with the base list, and the creation
 * methods use its element name to build items cast to SubGroupType. First and the indexer read
 * stored items by position.
 */
namespace XmlLibraryMappingFunctions
{
	using System;

	using Log;

	using XmlLib;

	/// <summary>
	/// Collection class: SubGroupTypeList
	/// </summary>
	public class SubGroupTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public SubGroupTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
		{
			// The element info's own bounds of 0 to Int32.MaxValue leave the number of subgroups
			// open; the constructor's minOccurs and maxOccurs go only to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.SubGroupType, sPrefix, sElementName, sNamespaceURI, typeof(SubGroupType), sDefaultValue, elementUsage, 0, Int32.MaxValue);

			base.AddElementInfo(_listElementInfo);
		}

		public SubGroupType First
		{
			// Reads index 0 with no count check, so it needs at least one subgroup in the list.
			get { return _list[0] as SubGroupType; }
		}

		public SubGroupType this[int i]
		{
			get { return _list[i] as SubGroupType; }
		}

		// IntroductionList Class Methods

		# region Item Manipulations

		/// <summary>
		/// Introductionlist method: SubGroup
		/// </summary>
		public SubGroupType AddNewSubGroup()
		{
			// Creates the item through AddNewObject under the stored element name; as gives null
			// if the created object is not a SubGroupType.
			return this.AddNewObject(_listElementInfo.ElementName) as SubGroupType;
		}

		/// <summary>
		/// Introductionlist method: SubGroup
		/// </summary>
		public SubGroupType NewSubGroup()
		{
			// Uses the same element name as AddNewSubGroup but calls NewObject.
			return this.NewObject(_listElementInfo.ElementName) as SubGroupType;
		}

		#endregion

	}// END CLASS DEFINITION SubGroupTypeList

}
