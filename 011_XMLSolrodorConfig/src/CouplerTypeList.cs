/*
 * Holds a typed list of CouplerType children; CouplerDeviceType keeps its couplers in one of
 * these. The constructor registers an element info whose own bounds are 0 to 127 entries. The
 * accessors cast stored items back to CouplerType.
 */
using System.Xml.Serialization;

using XmlLib;

namespace XMLSolrodorConfig
{
    public class CouplerTypeList : CustomListBase
    {
        readonly CustomListElementInfos _listElementInfo;

        public CouplerTypeList(string sPrefix,
            string sElementName,
            string sNamespaceURI,
            string sDefaultValue,
            XmlElementUsage elementUsage,
            ElementBase parent,
            int minOccurs,
            int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The info bounds 0 and 127 are fixed here; the minOccurs and maxOccurs arguments go
            // only to the base.
            _listElementInfo =
                new CustomListElementInfos(ClassNameEnumeration.CouplerType,
                    sPrefix,
                    sElementName,
                    sNamespaceURI,
                    typeof(CouplerType),
                    sDefaultValue,
                    elementUsage,
                    0,
                    127);
            AddElementInfo(_listElementInfo);
        }

        /// <summary>
        /// Both accessors index _list directly and return null when the item is not a CouplerType.
        /// </summary>
        public CouplerType First
        {
            get { return _list[0] as CouplerType; }
        }

        public CouplerType this[int i]
        {
            get { return _list[i] as CouplerType; }
        }

        /// <summary>
        /// AddNewCoupler uses AddNewObject and NewCoupler uses NewObject, both keyed by the element
        /// name registered in the constructor.
        /// </summary>
        public CouplerType AddNewCoupler()
        {
            return AddNewObject(_listElementInfo.ElementName) as CouplerType;
        }

        public CouplerType NewCoupler()
        {
            return NewObject(_listElementInfo.ElementName) as CouplerType;
        }

    }
}
