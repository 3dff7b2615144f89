/*
 * Typed list of FunctionType elements. It registers one element description with the base list and
 * casts base results back to FunctionType.
 */
using XmlLib;
namespace XmlLibraryProject
{
	public class FunctionTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;
		public FunctionTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
			ElementBase parent, int minOccurs, int maxOccurs)
				: base(parent, minOccurs, maxOccurs)
		{
				// This description allows 0 to int.MaxValue entries, so it permits an empty list.
				// The given minOccurs and maxOccurs go to the base.
				_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionType, sPrefix, sElementName, sNamespaceURI,
					typeof(FunctionType), sDefaultValue, elementUsage, 0, int.MaxValue);
				base.AddElementInfo(_listElementInfo);
		}

		public FunctionType First
		{
			// Assumes the list holds at least one entry.
			get	{ return (FunctionType)_list[0];}
		}

		public FunctionType this[int i]
		{
			get	{ return (FunctionType)_list[i]; }
		}

		public FunctionType AddNewFunction()
		{
			return (FunctionType)base.AddNewObject(_listElementInfo.ElementName);
		}

		public FunctionType NewFunction()
		{
			return (FunctionType)base.NewObject(_listElementInfo.ElementName);
		}

	}
}
