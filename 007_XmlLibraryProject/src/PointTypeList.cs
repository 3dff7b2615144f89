/*
 * Typed list of PointType children; it registers one element description and casts each item the
 * base returns to PointType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class PointTypeList : CustomListBase
    {
        #region Declaration
        private readonly CustomListElementInfos _listElementInfo;
        #endregion Declaration
        #region Constructors
        public PointTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue,
                                   XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // Unlike Point1TypeList, the element description here allows exactly one item (1..1);
            // the list's own bounds still come from the minOccurs and maxOccurs arguments.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.PointType, sPrefix, sElementName, sNamespaceURI, typeof(PointType),
                                                    sDefaultValue, elementUsage, 1, 1);
            AddElementInfo(_listElementInfo);
        }
        #endregion Constructors
        /// <summary>
        /// Indexes position 0 without first checking that an item exists.
        /// </summary>
        public PointType First
        {
            get { return (PointType)_list[0]; }
        }

        public PointType this[int i]
        {
            get { return (PointType)_list[i]; }
        }
        /// <summary>
        /// AddNewPoint goes through AddNewObject and NewPoint through NewObject, both keyed by the
        /// registered element name.
        /// </summary>
        public PointType AddNewPoint()
        {
            return (PointType)AddNewObject(_listElementInfo.ElementName);
        }

        public PointType NewPoint()
        {
            return (PointType)NewObject(_listElementInfo.ElementName);
        }
    }
}
