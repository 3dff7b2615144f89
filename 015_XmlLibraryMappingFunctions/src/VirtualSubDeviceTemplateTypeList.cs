/*
 * A typed list that holds VirtualSubDeviceTemplateType children of a parent element. The
 * constructor registers one element-info entry tying the given element name to
 * VirtualSubDeviceTemplateType with 0 to int.MaxValue occurrences. The accessors cast entries of
 * the base _list to that type.
 */
using XmlLib;
using XmlLibraryMappingFunctions.interfaces;
using XmlLibraryMappingFunctions;

namespace XmlLibraryMappingFunctions
{
    public class VirtualSubDeviceTemplateTypeList : CustomListBase
    {
        private CustomListElementInfos _listElementInfo;

        public VirtualSubDeviceTemplateTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
        {
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.VirtualSubDeviceTemplateType, sPrefix, sElementName, sNamespaceURI, typeof(VirtualSubDeviceTemplateType), sDefaultValue, elementUsage, 0, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        public VirtualSubDeviceTemplateType First
        {
            get { return (VirtualSubDeviceTemplateType)_list[0]; }
        }

        public VirtualSubDeviceTemplateType this[int i]
        {
            get { return (VirtualSubDeviceTemplateType)_list[i]; }
        }

        /// <summary>
        /// Both creation methods ask the base list for an object by the registered element name, so
        /// they depend on the name passed in as sElementName.
        /// </summary>
        public VirtualSubDeviceTemplateType AddNewVirtualSubDeviceTemplate ()
        {
            return (VirtualSubDeviceTemplateType)AddNewObject(_listElementInfo.ElementName);
        }

        public VirtualSubDeviceTemplateType NewVirtualSubDeviceTemplate ()
        {
            return (VirtualSubDeviceTemplateType)NewObject(_listElementInfo.ElementName);
        }
    }
}
