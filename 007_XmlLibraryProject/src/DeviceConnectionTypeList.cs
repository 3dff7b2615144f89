/*
 * Typed list of DeviceConnection elements whose registered info, tagged DeviceConnectionType, has
 * minOccurs 0 and maxOccurs 2147483647; the accessors and creators cast base list entries to
 * DeviceConnectionType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class DeviceConnectionTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;
        
        public DeviceConnectionTypeList(string sPrefix, string sElementName, 
        string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
        ElementBase parent, int minOccurs, int maxOccurs) 
        : base(parent, minOccurs, maxOccurs)
        {
            // int.MaxValue is the largest value the int maxOccurs parameter can
            // hold, and with minOccurs 0 the list may also be empty.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceConnectionType,
            sPrefix, sElementName, sNamespaceURI, typeof(DeviceConnectionType), 
            sDefaultValue, elementUsage, 0, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }
        
        public DeviceConnectionType First
        {
            get
            {
                // First does no count check, so callers test the list's size before using it when
                // it may hold no connections.
                return (DeviceConnectionType)_list[0];
            }
        }
        
        public DeviceConnectionType this[int i]
        {
            get
            {
                return (DeviceConnectionType) _list[i];
            }
        }
        
        public DeviceConnectionType AddNewDeviceConnection()
        {
            return (DeviceConnectionType)base.AddNewObject(_listElementInfo.ElementName);
        }
        
        public DeviceConnectionType NewDeviceConnection()
        {
            return (DeviceConnectionType) base.NewObject(_listElementInfo.ElementName);
        }
    }
}
