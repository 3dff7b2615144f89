/*
 * Typed list whose entries are VirtualDevice2Type objects. The constructor registers an element
 * description for the supplied name, and First, the indexer, AddNewVirtualDevice and
 * NewVirtualDevice cast what the base list creates or stores to VirtualDevice2Type.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class VirtualDevice2TypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;

        public VirtualDevice2TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue,
            XmlElementUsage elementUsage, ElementBase parent,
            int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The class tag VirtualDevice2Type picks the class behind the shared VirtualDevice
            // name. The entry bounds are fixed at 0 to int.MaxValue, separately from the base's
            // minOccurs and maxOccurs.
            _listElementInfo = new CustomListElementInfos(
                ClassNameEnumeration.VirtualDevice2Type, sPrefix, sElementName, sNamespaceURI,
                typeof(VirtualDevice2Type),
                sDefaultValue, elementUsage,
                0, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        public VirtualDevice2Type First
        {
            get { return (VirtualDevice2Type)_list[0]; }
        }

        public VirtualDevice2Type this[int i]
        {
            get { return (VirtualDevice2Type)_list[i]; }
        }


        public VirtualDevice2Type AddNewVirtualDevice()
        {
            return (VirtualDevice2Type)AddNewObject(_listElementInfo.ElementName);
        }
        public VirtualDevice2Type NewVirtualDevice()
        {
            return (VirtualDevice2Type)NewObject(_listElementInfo.ElementName);
        }
    }
}
