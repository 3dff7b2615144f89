/*
 * Holds a typed list of CouplerDeviceType children under a parent element. The constructor
 * registers one element info whose own bounds are 0 to 64 entries. The accessors cast stored items
 * back to CouplerDeviceType, and both creation methods are keyed by the registered element name.
 */
using System.Xml.Serialization;

using XmlLib;

namespace XMLSolrodorConfig
{
    public class CouplerDeviceTypeList : CustomListBase
    {
        readonly CustomListElementInfos _listElementInfo;

        public CouplerDeviceTypeList(string sPrefix,
            string sElementName,
            string sNamespaceURI,
            string sDefaultValue,
            XmlElementUsage elementUsage,
            ElementBase parent,
            int minOccurs,
            int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The info bounds 0 and 64 are set here regardless of the minOccurs and maxOccurs
            // arguments, which go only to the base.
            _listElementInfo =
                new CustomListElementInfos(ClassNameEnumeration.CouplerDeviceType,
                    sPrefix,
                    sElementName,
                    sNamespaceURI,
                    typeof(CouplerDeviceType),
                    sDefaultValue,
                    elementUsage,
                    0,
                    64);
            AddElementInfo(_listElementInfo);
        }

        /// <summary>
        /// First reads index 0 directly, with no check for an empty list; it and the indexer return
        /// null when the item is not a CouplerDeviceType.
        /// </summary>
        public CouplerDeviceType First
        {
            get { return _list[0] as CouplerDeviceType; }
        }

        public CouplerDeviceType this[int i]
        {
            get { return _list[i] as CouplerDeviceType; }
        }

        /// <summary>
        /// Creation goes through the base's AddNewObject, while NewCouplerDevice below uses
        /// NewObject; both are looked up by the element name stored in _listElementInfo.
        /// </summary>
        public CouplerDeviceType AddNewCouplerDevice()
        {
            return AddNewObject(_listElementInfo.ElementName) as CouplerDeviceType;
        }

        public CouplerDeviceType NewCouplerDevice()
        {
            return NewObject(_listElementInfo.ElementName) as CouplerDeviceType;
        }

    }
}
