/*
 * Defines a single point's X and Y as required xs:double attributes with empty defaults, kept in X
 * then Y order; the layout matches Point1TypeAttributeList.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class PointTypeAttributeList : AttributeList
    {
        #region Declarations

        private XmlAttribDouble _attrX;
        private XmlAttribDouble _attrY;

        #endregion Declarations

        public PointTypeAttributeList(ElementBase parent)
            : base(parent)
        {
            #region Init Attributes
            // Both attributes are bound to parent, the owning PointType, not to this list.
            _attrX = new XmlAttribDouble(parent, "X", "", XmlElementUsage.xuRequired, "xs:double");
            _attrY = new XmlAttribDouble(parent, "Y", "", XmlElementUsage.xuRequired, "xs:double");

            #endregion Init Attributes


            // The setters below swap the field only, so ListOfAttributes keeps holding the objects
            // created here.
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
