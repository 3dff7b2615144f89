/*
 * Base for every typed element: it wraps ElementBase and records which ClassNameEnumeration value
 * the object was built as, through either the name-based or the list-info-based constructor.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class CustomElementBase : ElementBase
    {
        private ClassNameEnumeration _className;
        
        public CustomElementBase(string sPrefix, string sElementName, string sNamespaceURI, 
        ClassNameEnumeration tClassNameEnum) : base(sPrefix, sElementName, sNamespaceURI)
        {
            _className = tClassNameEnum;
        }
        
        /// <summary>
        /// Used on the list factory path; the tag comes from the subclass, not from the info.
        /// </summary>
        public CustomElementBase(ListElementInfos elementInfos, ClassNameEnumeration tClassNameEnum)
        : base(elementInfos)
        {
            _className = tClassNameEnum;
        }
        
        public ClassNameEnumeration ClassName
        {
            get
            {
                return _className;
            }
            set
            {
                _className = value;
            }
        }
    }
}
