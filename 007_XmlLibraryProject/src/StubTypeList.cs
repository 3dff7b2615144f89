/*
 * Typed list of Stub child elements. The constructor registers one element description that binds
 * the given element name and namespace to StubType, and the accessors cast the base list's items
 * back to StubType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class StubTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;

        public StubTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue,
            XmlElementUsage elementUsage, ElementBase parent,
            int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The element description always gets bounds 0 and int.MaxValue. The minOccurs and
            // maxOccurs arguments reach only the base constructor.
            _listElementInfo = new CustomListElementInfos(
                ClassNameEnumeration.StubType, sPrefix, sElementName, sNamespaceURI,
                typeof(StubType),
                sDefaultValue, elementUsage,
                0, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        public StubType First
        {
            // Reads position 0 directly, so the list must hold at least one item.
            get { return (StubType)_list[0]; }
        }

        public StubType this[int i]
        {
            get { return (StubType)_list[i]; }
        }


        public StubType AddNewStub()
        {
            return (StubType)AddNewObject(_listElementInfo.ElementName);
        }
        public StubType NewStub()
        {
            return (StubType)NewObject(_listElementInfo.ElementName);
        }
    }
}
