/*
 * Typed list of VirtualDeviceGroup elements. Its element info is fixed at bounds 1 and
 * int.MaxValue, while the minOccurs and maxOccurs given by the caller (1 and 1 from the container)
 * go to the base list.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceGroupTypeList : CustomListBase
    {
		private readonly CustomListElementInfos _listElementInfo;

		
		public VirtualDeviceGroupTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs):base( parent, minOccurs, maxOccurs)
		{
			// Adds its own Element-Info into the Element-Info-List.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.VirtualDeviceGroupType, sPrefix, sElementName, sNamespaceURI, typeof(VirtualDeviceGroupType), sDefaultValue, elementUsage, 1, int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Index 0 is read unchecked, so the list must not be empty.
		/// </summary>
		public VirtualDeviceGroupType First
		{
			get { return (VirtualDeviceGroupType)_list[0]; }
		}

		public VirtualDeviceGroupType this[int i]
		{
			get { return (VirtualDeviceGroupType)_list[i]; }
		}

		public VirtualDeviceGroupType AddNewVirtualDeviceGroup()
		{
			return (VirtualDeviceGroupType)AddNewObject(_listElementInfo.ElementName);
		}
        /// <summary>
        /// Uses NewObject rather than AddNewObject, with the same registered element name.
        /// </summary>
        public VirtualDeviceGroupType NewVirtualDeviceGroup()
        {
            return (VirtualDeviceGroupType)NewObject(_listElementInfo.ElementName);
        }
	}
}
