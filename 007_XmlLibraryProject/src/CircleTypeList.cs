/*
 * Typed list of Circle elements: the constructor registers one info tagged CircleType with bounds
 * 1 and 1, and First, the indexer, AddNewCircle and NewCircle cast the base list's objects to
 * CircleType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class CircleTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;
        
        public CircleTypeList(string sPrefix, string sElementName, 
        string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
        ElementBase parent, int minOccurs, int maxOccurs) 
        : base(parent, minOccurs, maxOccurs)
        {
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.CircleType,
            sPrefix, sElementName, sNamespaceURI, typeof(CircleType), 
            sDefaultValue, elementUsage, 1, 1);
            AddElementInfo(_listElementInfo);
        }
        
        public CircleType First
        {
            get
            {
                // First reads index 0 with no count check, so it needs at least one circle in the
                // list.
                return (CircleType)_list[0];
            }
        }
        
        public CircleType this[int i]
        {
            get
            {
                return (CircleType) _list[i];
            }
        }
        
        public CircleType AddNewCircle()
        {
            // AddNewObject's result is cast directly, so an object of another type would throw
            // InvalidCastException.
            return (CircleType)base.AddNewObject(_listElementInfo.ElementName);
        }
        
        public CircleType NewCircle()
        {
            return (CircleType) base.NewObject(_listElementInfo.ElementName);
        }
    }
}
