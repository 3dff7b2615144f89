/*
 * Typed list of DeviceState elements whose registered info, tagged DeviceStateType, has minOccurs
 * 1 and maxOccurs 1; First, the indexer, AddNewDeviceState and NewDeviceState cast base list
 * entries to DeviceStateType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class DeviceStateTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;
        
        public DeviceStateTypeList(string sPrefix, string sElementName, 
        string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
        ElementBase parent, int minOccurs, int maxOccurs) 
        : base(parent, minOccurs, maxOccurs)
        {
            // The info bounds are fixed at 1 and 1 whatever minOccurs and maxOccurs this list's
            // constructor receives, since those go only to the base.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceStateType,
            sPrefix, sElementName, sNamespaceURI, typeof(DeviceStateType), 
            sDefaultValue, elementUsage, 1, 1);
            AddElementInfo(_listElementInfo);
        }
        
        public DeviceStateType First
        {
            get
            {
                return (DeviceStateType)_list[0];
            }
        }
        
        public DeviceStateType this[int i]
        {
            get
            {
                return (DeviceStateType) _list[i];
            }
        }
        
        public DeviceStateType AddNewDeviceState()
        {
            return (DeviceStateType)base.AddNewObject(_listElementInfo.ElementName);
        }
        
        public DeviceStateType NewDeviceState()
        {
            // NewDeviceState uses NewObject, whereas AddNewDeviceState uses AddNewObject.
            return (DeviceStateType) base.NewObject(_listElementInfo.ElementName);
        }
    }
}
