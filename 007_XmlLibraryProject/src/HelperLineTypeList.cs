/*
 * Typed list of HelperLineType elements. It registers one element description with the base list
 * and casts base results back to HelperLineType.
 */
using XmlLib;
namespace XmlLibraryProject
{
	public class HelperLineTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;
		public HelperLineTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
			ElementBase parent, int minOccurs, int maxOccurs)
				: base(parent, minOccurs, maxOccurs)
		{
				// The description allows 0 to int.MaxValue entries, independent of the minOccurs
				// and maxOccurs handed to the base.
				_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.HelperLineType, sPrefix, sElementName, sNamespaceURI,
					typeof(HelperLineType), sDefaultValue, elementUsage, 0, int.MaxValue);
				base.AddElementInfo(_listElementInfo);
		}

		public HelperLineType First
		{
			// Reads index 0, so it assumes at least one entry.
			get	{ return (HelperLineType)_list[0];}
		}

		public HelperLineType this[int i]
		{
			get	{ return (HelperLineType)_list[i]; }
		}

		public HelperLineType AddNewHelperLine()
		{
			return (HelperLineType)base.AddNewObject(_listElementInfo.ElementName);
		}

		public HelperLineType NewHelperLine()
		{
			return (HelperLineType)base.NewObject(_listElementInfo.ElementName);
		}

	}
}
