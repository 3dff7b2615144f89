/*
 * Typed list of full VirtualDevice elements backed by VirtualDeviceType. The constructor registers
 * one element description for the supplied name, and the accessors and factory methods cast the
 * base list's objects to VirtualDeviceType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class VirtualDeviceTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;

        public VirtualDeviceTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue,
            XmlElementUsage elementUsage, ElementBase parent,
            int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The VirtualDeviceType tag separates this list's entries from the reference-only
            // classes that also use the name VirtualDevice. The bounds here are fixed at 0 and
            // int.MaxValue.
            _listElementInfo = new CustomListElementInfos(
                ClassNameEnumeration.VirtualDeviceType, sPrefix, sElementName, sNamespaceURI,
                typeof(VirtualDeviceType),
                sDefaultValue, elementUsage,
                0, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        public VirtualDeviceType First
        {
            // Assumes at least one entry exists.
            get { return (VirtualDeviceType)_list[0]; }
        }

        public VirtualDeviceType this[int i]
        {
            get { return (VirtualDeviceType)_list[i]; }
        }


        public VirtualDeviceType AddNewVirtualDevice()
        {
            return (VirtualDeviceType)AddNewObject(_listElementInfo.ElementName);
        }
        public VirtualDeviceType NewVirtualDevice()
        {
            return (VirtualDeviceType)NewObject(_listElementInfo.ElementName);
        }
    }
}
