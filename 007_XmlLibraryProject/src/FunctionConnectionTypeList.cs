/*
 * Typed list of FunctionConnectionType elements. The constructor registers one element description
 * with the base list, and the accessors and factory methods cast what the base returns back to
 * FunctionConnectionType.
 */
using XmlLib;
namespace XmlLibraryProject
{
	public class FunctionConnectionTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;
		public FunctionConnectionTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
			ElementBase parent, int minOccurs, int maxOccurs)
				: base(parent, minOccurs, maxOccurs)
		{
				// The trailing 1, 1 are fixed here and do not follow minOccurs and maxOccurs,
				// which go only to the base.
				_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionConnectionType, sPrefix, sElementName, sNamespaceURI,
					typeof(FunctionConnectionType), sDefaultValue, elementUsage, 1, 1);
				base.AddElementInfo(_listElementInfo);
		}

		public FunctionConnectionType First
		{
			// Reads index 0, so it assumes the list holds at least one entry.
			get	{ return (FunctionConnectionType)_list[0];}
		}

		public FunctionConnectionType this[int i]
		{
			get	{ return (FunctionConnectionType)_list[i]; }
		}

		public FunctionConnectionType AddNewFunctionConnection()
		{
			return (FunctionConnectionType)base.AddNewObject(_listElementInfo.ElementName);
		}

		public FunctionConnectionType NewFunctionConnection()
		{
			return (FunctionConnectionType)base.NewObject(_listElementInfo.ElementName);
		}

	}
}
