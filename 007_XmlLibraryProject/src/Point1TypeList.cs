/*
 * Typed list of Point1Type children, used by PolygonType for its vertices; it registers one
 * element description and casts every item the base hands back to Point1Type.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class Point1TypeList : CustomListBase
    {
        #region Declaration
        private readonly CustomListElementInfos _listElementInfo;
        #endregion Declaration
        #region Constructors
        public Point1TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue,
                                   XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The element description allows 1 to int.MaxValue items, unlike the 1..1 of
            // PointTypeList, while the list's own bounds come from the minOccurs and maxOccurs
            // passed by the parent.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Point1Type, sPrefix, sElementName, sNamespaceURI, typeof(Point1Type),
                                                    sDefaultValue, elementUsage, 1, int.MaxValue);
            AddElementInfo(_listElementInfo);
        }
        #endregion Constructors
        /// <summary>
        /// Reads position 0 without checking that the list has items.
        /// </summary>
        public Point1Type First
        {
            get { return (Point1Type)_list[0]; }
        }

        public Point1Type this[int i]
        {
            get { return (Point1Type)_list[i]; }
        }
        public Point1Type AddNewPoint()
        {
            return (Point1Type)AddNewObject(_listElementInfo.ElementName);
        }

        public Point1Type NewPoint()
        {
            return (Point1Type)NewObject(_listElementInfo.ElementName);
        }
    }
}
