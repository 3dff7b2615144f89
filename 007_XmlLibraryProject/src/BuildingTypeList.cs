/*
 * Typed list of Building elements: the constructor registers a single element info tagged
 * BuildingType with fixed bounds of 1 and 1, and the accessors and creators cast what the untyped
 * ListBase returns to BuildingType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class BuildingTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;
        
        public BuildingTypeList(string sPrefix, string sElementName, 
        string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
        ElementBase parent, int minOccurs, int maxOccurs) 
        : base(parent, minOccurs, maxOccurs)
        {
            // The caller's prefix, name, namespace, default value and usage go into the info,
            // while its bounds stay 1 and 1 whatever minOccurs and maxOccurs were passed to the
            // list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.BuildingType,
            sPrefix, sElementName, sNamespaceURI, typeof(BuildingType), 
            sDefaultValue, elementUsage, 1, 1);
            AddElementInfo(_listElementInfo);
        }
        
        public BuildingType First
        {
            get
            {
                return (BuildingType)_list[0];
            }
        }
        
        public BuildingType this[int i]
        {
            get
            {
                return (BuildingType) _list[i];
            }
        }
        
        public BuildingType AddNewBuilding()
        {
            return (BuildingType)base.AddNewObject(_listElementInfo.ElementName);
        }
        
        public BuildingType NewBuilding()
        {
            return (BuildingType) base.NewObject(_listElementInfo.ElementName);
        }
    }
}
