/*
 * Typed list for the VirtualDeviceTemplates element, registered with fixed element info bounds 0
 * and 1 and typeof(VirtualDeviceTemplatesType). The caller's minOccurs and maxOccurs go only to
 * the base list, and all accessors cast stored objects to that type.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceTemplatesTypeList : CustomListBase
    {
		private readonly CustomListElementInfos _listElementInfo;

		
		public VirtualDeviceTemplatesTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs):base( parent, minOccurs, maxOccurs)
		{
			// Adds its own Element-Info into the Element-Info-List.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.VirtualDeviceTemplatesType, sPrefix, sElementName, sNamespaceURI, typeof(VirtualDeviceTemplatesType), sDefaultValue, elementUsage, 0, 1);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Index 0 is read without a count check, so a templates element must be present.
		/// </summary>
		public VirtualDeviceTemplatesType First
		{
			get { return (VirtualDeviceTemplatesType)_list[0]; }
		}

		public VirtualDeviceTemplatesType this[int i]
		{
			get { return (VirtualDeviceTemplatesType)_list[i]; }
		}

		public VirtualDeviceTemplatesType AddNewVirtualDeviceTemplates()
		{
			return (VirtualDeviceTemplatesType)AddNewObject(_listElementInfo.ElementName);
		}

        /// <summary>
        /// Uses the same registered name as AddNewVirtualDeviceTemplates, but calls NewObject.
        /// </summary>
        public VirtualDeviceTemplatesType NewVirtualDeviceTemplates()
        {
            return (VirtualDeviceTemplatesType)NewObject(_listElementInfo.ElementName);
        }
	}
}
