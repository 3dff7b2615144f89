/*
 * Typed list of VirtualDeviceConnection elements. The constructor registers an element description
 * that binds the supplied prefix, name and namespace to VirtualDeviceConnectionType, and every
 * accessor casts the stored objects to that type.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class VirtualDeviceConnectionTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;

        public VirtualDeviceConnectionTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue,
            XmlElementUsage elementUsage, ElementBase parent,
            int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            _listElementInfo = new CustomListElementInfos(
                ClassNameEnumeration.VirtualDeviceConnectionType, sPrefix, sElementName, sNamespaceURI,
                typeof(VirtualDeviceConnectionType),
                sDefaultValue, elementUsage,
                0, int.MaxValue);
            // The factory methods below pass _listElementInfo.ElementName, so new objects are
            // requested under the name given to this constructor.
            AddElementInfo(_listElementInfo);
        }

        public VirtualDeviceConnectionType First
        {
            // Index 0 is read directly, so call this only when the list is not empty.
            get { return (VirtualDeviceConnectionType)_list[0]; }
        }

        public VirtualDeviceConnectionType this[int i]
        {
            get { return (VirtualDeviceConnectionType)_list[i]; }
        }


        public VirtualDeviceConnectionType AddNewVirtualDeviceConnection()
        {
            return (VirtualDeviceConnectionType)AddNewObject(_listElementInfo.ElementName);
        }
        public VirtualDeviceConnectionType NewVirtualDeviceConnection()
        {
            return (VirtualDeviceConnectionType)NewObject(_listElementInfo.ElementName);
        }
    }
}
