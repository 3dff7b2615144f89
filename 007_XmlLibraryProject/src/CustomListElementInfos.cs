/*
 * Extends ListElementInfos with a ClassNameEnumeration tag, which CustomListBase.CreateObject
 * switches on to pick the class to build; all other arguments pass unchanged to the base.
 */
using System;
using XmlLib;

namespace XmlLibraryProject
{
    public class CustomListElementInfos : ListElementInfos
    {
        ClassNameEnumeration _cneClass;

        public CustomListElementInfos(ClassNameEnumeration cneClass, string sPrefix,
        string sElementName, string sNamespaceURI, Type sysType,
        string sDefaultValue, XmlElementUsage useElement,
        int minOccurs, int maxOccurs)
        : base(sPrefix, sElementName, sNamespaceURI, sysType, sDefaultValue,
        useElement, minOccurs, maxOccurs)
        {            
            _cneClass = cneClass;
        }

        public ClassNameEnumeration ClassNameEnumeration
        {
            get
            {
                return _cneClass;
            }
            // CreateObject reads only this tag, not sysType, so the two need to name the same
            // class.
            set
            {
                _cneClass = value;
            }
        }
    }
}
