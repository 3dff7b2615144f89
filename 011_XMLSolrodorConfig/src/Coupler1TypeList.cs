/*
 * Holds a typed list of Coupler1Type children under a parent element. The constructor registers
 * one element info with the child's class, XML name, namespace, default and usage. The accessors
 * cast stored items back to Coupler1Type.
 */
using System.Xml.Serialization;

using XmlLib;

namespace XMLSolrodorConfig
{
    public class Coupler1TypeList : CustomListBase
    {
        /// <summary>
        /// The info's own bounds of 0 and int.MaxValue are separate from the minOccurs and
        /// maxOccurs passed to the base.
        /// </summary>
        readonly CustomListElementInfos _listElementInfo;

        public Coupler1TypeList(string sPrefix,
            string sElementName,
            string sNamespaceURI,
            string sDefaultValue,
            XmlElementUsage elementUsage,
            ElementBase parent,
            int minOccurs,
            int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            _listElementInfo =
                new CustomListElementInfos(ClassNameEnumeration.Coupler1Type,
                    sPrefix,
                    sElementName,
                    sNamespaceURI,
                    typeof(Coupler1Type),
                    sDefaultValue,
                    elementUsage,
                    0,
                    int.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        public Coupler1Type First
        {
            // First and the indexer return null when the stored item is not a Coupler1Type.
            get { return _list[0] as Coupler1Type; }
        }

        public Coupler1Type this[int i]
        {
            get { return _list[i] as Coupler1Type; }
        }

        /// <summary>
        /// AddNewCoupler goes through AddNewObject and NewCoupler goes through NewObject, both
        /// keyed by the element name registered in the constructor.
        /// </summary>
        public Coupler1Type AddNewCoupler()
        {
            return AddNewObject(_listElementInfo.ElementName) as Coupler1Type;
        }

        public Coupler1Type NewCoupler()
        {
            return NewObject(_listElementInfo.ElementName) as Coupler1Type;
        }

    }
}
