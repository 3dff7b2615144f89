/*
 * Typed list of VirtualDeviceParameter elements. The constructor registers one element info for
 * VirtualDeviceParameterType with fixed bounds 0 and int.MaxValue, independent of the minOccurs
 * and maxOccurs passed on to the base list.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceParameterTypeList : CustomListBase
    {
		private readonly CustomListElementInfos _listElementInfo;

		
		public VirtualDeviceParameterTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs):base( parent, minOccurs, maxOccurs)
		{
			// Adds its own Element-Info into the Element-Info-List.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.VirtualDeviceParameterType, sPrefix, sElementName, sNamespaceURI, typeof(VirtualDeviceParameterType), sDefaultValue, elementUsage, 0, int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Reads index 0 with no count check, so callers must ensure the list holds a parameter.
		/// </summary>
		public VirtualDeviceParameterType First
		{
			get { return (VirtualDeviceParameterType)_list[0]; }
		}

		public VirtualDeviceParameterType this[int i]
		{
			get { return (VirtualDeviceParameterType)_list[i]; }
		}

		public VirtualDeviceParameterType AddNewVirtualDeviceParameter()
		{
			return (VirtualDeviceParameterType)AddNewObject(_listElementInfo.ElementName);
		}

        /// <summary>
        /// Uses the same element-name lookup as AddNewVirtualDeviceParameter, but through NewObject
        /// instead of AddNewObject.
        /// </summary>
        public VirtualDeviceParameterType NewVirtualDeviceParameter()
        {
            return (VirtualDeviceParameterType)NewObject(_listElementInfo.ElementName);
        }
	}
}
