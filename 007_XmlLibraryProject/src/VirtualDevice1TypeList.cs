/*
 * Typed list of VirtualDevice elements backed by VirtualDevice1Type. The constructor registers one
 * element description that maps the given name to that class, and the indexer, First and both
 * factory methods cast the base list's objects back to VirtualDevice1Type.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class VirtualDevice1TypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;

        public VirtualDevice1TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue,
            XmlElementUsage elementUsage, ElementBase parent,
            int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // Tagged VirtualDevice1Type so these entries stay distinct from other classes that
            // share the element name VirtualDevice. The bounds 0 and int.MaxValue are fixed here,
            // whatever minOccurs and maxOccurs are.
            _listElementInfo = new CustomListElementInfos(
                ClassNameEnumeration.VirtualDevice1Type, sPrefix, sElementName, sNamespaceURI,
                typeof(VirtualDevice1Type),
                sDefaultValue, elementUsage,
                0, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        public VirtualDevice1Type First
        {
            get { return (VirtualDevice1Type)_list[0]; }
        }

        public VirtualDevice1Type this[int i]
        {
            get { return (VirtualDevice1Type)_list[i]; }
        }


        public VirtualDevice1Type AddNewVirtualDevice()
        {
            return (VirtualDevice1Type)AddNewObject(_listElementInfo.ElementName);
        }
        public VirtualDevice1Type NewVirtualDevice()
        {
            return (VirtualDevice1Type)NewObject(_listElementInfo.ElementName);
        }
    }
}
