/*
 * Holds the required X, Y and Radius attributes of a Circle, each an xs:double bound to the owning
 * element, and exposes them as typed properties while ListOfAttributes lists the same three
 * objects for the AttributeList base.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject 
{
    public class CircleTypeAttributeList : AttributeList
    {
        private XmlAttribDouble _attrX;
        private XmlAttribDouble _attrY;
        private XmlAttribDouble _attrRadius;
        
        public CircleTypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrX = new XmlAttribDouble(parent, "X", "", XmlElementUsage.xuRequired, "xs:double");
            _attrY = new XmlAttribDouble(parent, "Y", "", XmlElementUsage.xuRequired, "xs:double");
            _attrRadius = new XmlAttribDouble(parent, "Radius", "", XmlElementUsage.xuRequired, "xs:double");
        
            // The list is built after the fields so it holds these exact instances, in X, Y,
            // Radius order.
            ListOfAttributes = new List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrX);
            ListOfAttributes.Add(_attrY);
            ListOfAttributes.Add(_attrRadius);
        }
        
        public XmlAttribDouble X
        {
            get
            {
                return _attrX;
            }
            // Assigning here changes only what X returns, and ListOfAttributes keeps the original
            // instance.
            set
            {
                _attrX = value;
            }
        }
        
        public XmlAttribDouble Y
        {
            get
            {
                return _attrY;
            }
            set
            {
                _attrY = value;
            }
        }
        
        public XmlAttribDouble Radius
        {
            get
            {
                return _attrRadius;
            }
            set
            {
                _attrRadius = value;
            }
        }
    }
}
