/*
 * Typed list of UiData elements. The constructor registers one element info naming UiDataType, and
 * the accessors and factory methods cast the base list's objects to that type.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class UiDataTypeList : CustomListBase
    {
        private readonly CustomListElementInfos _listElementInfo;

        /// <summary>
        /// The caller's minOccurs and maxOccurs go to the base list, while the registered element
        /// info always gets the fixed bounds 0 and int.MaxValue.
        /// </summary>
        public UiDataTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs):base( parent, minOccurs, maxOccurs)
		{
			// Adds its own Element-Info into the Element-Info-List.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.UiDataType, sPrefix, sElementName, sNamespaceURI, typeof(UiDataType), sDefaultValue, elementUsage, 0, int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		public UiDataType First
		{
			get { return (UiDataType)_list[0]; }
		}

		public UiDataType this[int i]
		{
			get { return (UiDataType)_list[i]; }
		}

		public UiDataType AddNewUiData()
		{
			return (UiDataType)AddNewObject(_listElementInfo.ElementName);
		}

        public UiDataType NewUiData()
        {
            return (UiDataType)NewObject(_listElementInfo.ElementName);
        }
	}
}
