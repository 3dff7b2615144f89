/*
 * Typed list for the VirtualDeviceGroups container element, registered with fixed element info
 * bounds 0 and 1 and typeof(VirtualDeviceGroupsType). Its accessors and factories cast stored
 * objects to that type.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceGroupsTypeList : CustomListBase
    {
		private readonly CustomListElementInfos _listElementInfo;

		
		public VirtualDeviceGroupsTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs):base( parent, minOccurs, maxOccurs)
		{
			// Adds its own Element-Info into the Element-Info-List.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.VirtualDeviceGroupsType, sPrefix, sElementName, sNamespaceURI, typeof(VirtualDeviceGroupsType), sDefaultValue, elementUsage, 0, 1);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Reads index 0 without a count check, so at least one container must be present.
		/// </summary>
		public VirtualDeviceGroupsType First
		{
			get { return (VirtualDeviceGroupsType)_list[0]; }
		}

		public VirtualDeviceGroupsType this[int i]
		{
			get { return (VirtualDeviceGroupsType)_list[i]; }
		}

		public VirtualDeviceGroupsType AddNewVirtualDeviceGroups()
		{
			return (VirtualDeviceGroupsType)AddNewObject(_listElementInfo.ElementName);
		}

        /// <summary>
        /// Uses the same lookup by the registered element name as AddNewVirtualDeviceGroups, but
        /// calls NewObject instead of AddNewObject.
        /// </summary>
        public VirtualDeviceGroupsType NewVirtualDeviceGroups()
        {
            return (VirtualDeviceGroupsType)NewObject(_listElementInfo.ElementName);
        }
	}
}
