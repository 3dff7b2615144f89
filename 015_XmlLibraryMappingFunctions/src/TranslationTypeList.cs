/*
 * Collection for TranslationType children whose element description allows 0 to Int32.MaxValue
 * occurrences. The constructor registers that description with the base list. AddNewTranslation
 * and NewTranslation build items from its element name, and First and the indexer return stored
 * items cast to TranslationType.
 */
namespace XmlLibraryMappingFunctions
{
	using System;

	using Log;

	using XmlLib;

	/// <summary>
	/// Collection class: TranslationTypeList
	/// </summary>
	public class TranslationTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public TranslationTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
		{
			// The description's own bounds of 0 to Int32.MaxValue allow any number of
			// translations, independent of the minOccurs and maxOccurs given to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.TranslationType, sPrefix, sElementName, sNamespaceURI, typeof(TranslationType), sDefaultValue, elementUsage, 0, Int32.MaxValue);

			base.AddElementInfo(_listElementInfo);
		}

		public TranslationType First
		{
			// Reads index 0 with no count check, so at least one translation must exist; as gives
			// null for an item of another type.
			get { return _list[0] as TranslationType; }
		}

		public TranslationType this[int i]
		{
			get { return _list[i] as TranslationType; }
		}

		// IntroductionList Class Methods

		# region Item Manipulations

		/// <summary>
		/// Introductionlist method: Translation
		/// </summary>
		public TranslationType AddNewTranslation()
		{
			// Creates the item through AddNewObject under the stored element name and casts it;
			// the result is null if the created object is not a TranslationType.
			return this.AddNewObject(_listElementInfo.ElementName) as TranslationType;
		}

		/// <summary>
		/// Introductionlist method: Translation
		/// </summary>
		public TranslationType NewTranslation()
		{
			// Uses the same element name as AddNewTranslation but calls NewObject instead of
			// AddNewObject.
			return this.NewObject(_listElementInfo.ElementName) as TranslationType;
		}

		#endregion

	}// END CLASS DEFINITION TranslationTypeList

}
