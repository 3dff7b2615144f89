/*
 * Defines the X and Y coordinates of a polygon vertex as required xs:double attributes, both with
 * an empty default, and lists them in X then Y order.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class Point1TypeAttributeList : AttributeList
    {
        #region Declarations

        private XmlAttribDouble _attrX;
        private XmlAttribDouble _attrY;

        #endregion Declarations

        public Point1TypeAttributeList(ElementBase parent)
            : base(parent)
        {
            #region Init Attributes
            _attrX = new XmlAttribDouble(parent, "X", "", XmlElementUsage.xuRequired, "xs:double");
            _attrY = new XmlAttribDouble(parent, "Y", "", XmlElementUsage.xuRequired, "xs:double");

            #endregion Init Attributes


            // Only attributes added to ListOfAttributes are part of the set; the setters below
            // replace the field but not the entry already held in this list.
            ListOfAttributes = new List<XmlAttribBase>(2);

            ListOfAttributes.Add(_attrX);
            ListOfAttributes.Add(_attrY);

        }

        #region Attributes
        public XmlAttribDouble X
        {
            get { return _attrX; }
            set { _attrX = value; }
        }
        public XmlAttribDouble Y
        {
            get { return _attrY; }
            set { _attrY = value; }
        }
        #endregion Attributes
    }
}
