/*
 * Typed list of DaliDevice elements whose registered info, tagged DaliDeviceType, has minOccurs 0
 * and maxOccurs 1; First, the indexer and the two creators cast base list entries to
 * DaliDeviceType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class DaliDeviceTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;
        
        public DaliDeviceTypeList(string sPrefix, string sElementName, 
        string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
        ElementBase parent, int minOccurs, int maxOccurs) 
        : base(parent, minOccurs, maxOccurs)
        {
            // These bounds of 0 and 1 belong to the info and are fixed, while the list's own
            // minOccurs and maxOccurs arrive separately through the base constructor.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DaliDeviceType,
            sPrefix, sElementName, sNamespaceURI, typeof(DaliDeviceType), 
            sDefaultValue, elementUsage, 0, 1);
            AddElementInfo(_listElementInfo);
        }
        
        public DaliDeviceType First
        {
            get
            {
                return (DaliDeviceType)_list[0];
            }
        }
        
        public DaliDeviceType this[int i]
        {
            get
            {
                // The indexer passes i straight to _list with no range check of its own.
                return (DaliDeviceType) _list[i];
            }
        }
        
        public DaliDeviceType AddNewDaliDevice()
        {
            return (DaliDeviceType)base.AddNewObject(_listElementInfo.ElementName);
        }
        
        public DaliDeviceType NewDaliDevice()
        {
            return (DaliDeviceType) base.NewObject(_listElementInfo.ElementName);
        }
    }
}
