/*
 * Typed list of PolygonType children; it registers one element description allowing exactly one
 * item (1..1) and casts what the base returns to PolygonType.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class PolygonTypeList : CustomListBase
    {
        #region Declaration
        private readonly CustomListElementInfos _listElementInfo;
        #endregion Declaration
        #region Constructors
        public PolygonTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue,
                                   XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // typeof(PolygonType) and the PolygonType class name tie this description to the class
            // that the casts below expect.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.PolygonType, sPrefix, sElementName, sNamespaceURI, typeof(PolygonType),
                                                    sDefaultValue, elementUsage, 1, 1);
            AddElementInfo(_listElementInfo);
        }
        #endregion Constructors
        /// <summary>
        /// First reads position 0 and the indexer reads position i, both without range checks of
        /// their own.
        /// </summary>
        public PolygonType First
        {
            get { return (PolygonType)_list[0]; }
        }

        public PolygonType this[int i]
        {
            get { return (PolygonType)_list[i]; }
        }
        public PolygonType AddNewPolygon()
        {
            return (PolygonType)AddNewObject(_listElementInfo.ElementName);
        }

        public PolygonType NewPolygon()
        {
            return (PolygonType)NewObject(_listElementInfo.ElementName);
        }
    }
}
