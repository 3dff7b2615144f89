/*
 * A polygon element that owns one vertex list of Point1Type; vertices are added through
 * AddNewPoint and read back through the Point property. Neither constructor assigns an attribute
 * list, so the vertex list and the optional text value are its only content.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class PolygonType : CustomElementBase
    {
        #region Declaration
        protected Point1TypeList _listPoint1Type;
        #endregion Declaration
        #region Constructors

        /// <summary>
        /// PolygonType
        /// </summary>
        public PolygonType()
            : base("", "Polygon", "", ClassNameEnumeration.PolygonType)
        {
            // The vertex list's own bounds are 1..1 as passed here, while Point1TypeList's element
            // description allows up to int.MaxValue items.
            _listPoint1Type = new Point1TypeList("", "Point", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _alElementList = new List<ListBase>(1);
            _alElementList.Add(_listPoint1Type);
        }
        /// <summary>
        /// PolygonType
        /// </summary>
        public PolygonType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.PolygonType)
        {
            // _value exists only for polygons built from element infos.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

            _listPoint1Type = new Point1TypeList("", "Point", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _alElementList = new List<ListBase>(1);
            _alElementList.Add(_listPoint1Type);
        }
        #endregion Constructors

        #region ListElementMethods

        /// <summary>
        /// Forwards to the vertex list and returns the Point1Type it creates.
        /// </summary>
        public Point1Type AddNewPoint()
        {
            return _listPoint1Type.AddNewPoint();
        }

        #endregion ListElementMethods

        #region ListElementPropery
        public Point1TypeList Point
        {
            get { return _listPoint1Type; }
        }
        #endregion ListElementPropery

        #region AttributesProperties

        public XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }
        #endregion AttributesProperties
    }
}
