/*
 * Provides the repeating container for ParameterDefines elements. It holds one element description
 * bound to ClassNameEnumeration.ParameterDefines1Type and typeof(ParameterDefines1Type), and
 * offers typed access and creation methods over the base list.
 */
using System;                                     // Need for exception handling & Int16
using System.Collections.Generic;                 // Need for List class
using XmlLib;

namespace XmlLibraryMappingFunctions {
    /// <summary>
    /// Definition of one item of custom list.
    /// Element list will defined in scheme file and will created via command "StartupList".
    /// </summary>
    public class ParameterDefines1TypeList : CustomListBase {
        private readonly CustomListElementInfos _listElementInfo;

        public ParameterDefines1TypeList(string sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs) {
            // The element description always uses bounds 0 and Int32.MaxValue; the caller's
            // minOccurs and maxOccurs go only to the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterDefines1Type, sPrefix, sElementName, sNamespaceURI, typeof(ParameterDefines1Type), sDefaultValue, elementUsage, 0, Int32.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        #region Properties

        public ParameterDefines1Type First {
            // Reads index 0 directly, so at least one item must be present.
            get { return (ParameterDefines1Type)_list[0]; }
        }

        public ParameterDefines1Type this[int i] {
            get { return (ParameterDefines1Type)_list[i]; }
        }

        #endregion

        #region Methods

        public ParameterDefines1Type AddNewParameterDefines() {
            // The stored ElementName selects the element for the base call, and the result is cast
            // to ParameterDefines1Type.
            return (ParameterDefines1Type)AddNewObject(_listElementInfo.ElementName);
        }

        public ParameterDefines1Type NewParameterDefines() {
            return (ParameterDefines1Type)NewObject(_listElementInfo.ElementName);
        }

        #endregion
    } // End of class

}
