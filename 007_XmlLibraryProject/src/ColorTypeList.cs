/*
 * Typed list of Color elements whose registered info, tagged ColorType, has minOccurs 0 and
 * maxOccurs 1, unlike the 1 and 1 of the Building and Circle lists; the accessors cast base list
 * entries to ColorType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class ColorTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;
        
        public ColorTypeList(string sPrefix, string sElementName, 
        string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
        ElementBase parent, int minOccurs, int maxOccurs) 
        : base(parent, minOccurs, maxOccurs)
        {
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ColorType,
            sPrefix, sElementName, sNamespaceURI, typeof(ColorType), 
            sDefaultValue, elementUsage, 0, 1);
            AddElementInfo(_listElementInfo);
        }
        
        public ColorType First
        {
            get
            {
                // With minOccurs 0 the list can be empty, and First reads index 0 without checking
                // the count.
                return (ColorType)_list[0];
            }
        }
        
        public ColorType this[int i]
        {
            get
            {
                return (ColorType) _list[i];
            }
        }
        
        public ColorType AddNewColor()
        {
            return (ColorType)base.AddNewObject(_listElementInfo.ElementName);
        }
        
        /// <summary>
        /// NewColor calls the base NewObject rather than AddNewObject, and casts the result the
        /// same way.
        /// </summary>
        public ColorType NewColor()
        {
            return (ColorType) base.NewObject(_listElementInfo.ElementName);
        }
    }
}
