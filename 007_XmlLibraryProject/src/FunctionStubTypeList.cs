/*
 * Typed list of FunctionStubType elements. It registers one element description with the base list
 * and casts base results back to FunctionStubType.
 */
using XmlLib;
namespace XmlLibraryProject
{
	public class FunctionStubTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;
		public FunctionStubTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
			ElementBase parent, int minOccurs, int maxOccurs)
				: base(parent, minOccurs, maxOccurs)
		{
				// Unlike the FunctionConnection list, this description allows 1 to int.MaxValue
				// entries, independent of the minOccurs and maxOccurs given to the base.
				_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionStubType, sPrefix, sElementName, sNamespaceURI,
					typeof(FunctionStubType), sDefaultValue, elementUsage, 1, int.MaxValue);
				base.AddElementInfo(_listElementInfo);
		}

		public FunctionStubType First
		{
			get	{ return (FunctionStubType)_list[0];}
		}

		public FunctionStubType this[int i]
		{
			get	{ return (FunctionStubType)_list[i]; }
		}

		public FunctionStubType AddNewFunctionStub()
		{
			// The cast throws if the base returns an object of another type.
			return (FunctionStubType)base.AddNewObject(_listElementInfo.ElementName);
		}

		public FunctionStubType NewFunctionStub()
		{
			return (FunctionStubType)base.NewObject(_listElementInfo.ElementName);
		}

	}
}
