/*
 * Holds the four required attributes R, G, B and A of a Color, each typed xs:unsignedByte, whose
 * schema range is 0 to 255. It exposes them as typed properties, while ListOfAttributes lists the
 * same four objects.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject 
{
    public class ColorTypeAttributeList : AttributeList
    {
        private XmlAttribUnsignedByte _attrR;
        private XmlAttribUnsignedByte _attrG;
        private XmlAttribUnsignedByte _attrB;
        private XmlAttribUnsignedByte _attrA;
        
        public ColorTypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrR = new XmlAttribUnsignedByte(parent, "R", "", XmlElementUsage.xuRequired, "xs:unsignedByte");
            _attrG = new XmlAttribUnsignedByte(parent, "G", "", XmlElementUsage.xuRequired, "xs:unsignedByte");
            _attrB = new XmlAttribUnsignedByte(parent, "B", "", XmlElementUsage.xuRequired, "xs:unsignedByte");
            // All four use XmlElementUsage.xuRequired, A included, so none of them is optional.
            _attrA = new XmlAttribUnsignedByte(parent, "A", "", XmlElementUsage.xuRequired, "xs:unsignedByte");
        
            // Capacity 4 matches the four entries, which are added in R, G, B, A order.
            ListOfAttributes = new List<XmlAttribBase>(4);
            ListOfAttributes.Add(_attrR);
            ListOfAttributes.Add(_attrG);
            ListOfAttributes.Add(_attrB);
            ListOfAttributes.Add(_attrA);
        }
        
        public XmlAttribUnsignedByte R
        {
            get
            {
                return _attrR;
            }
            // As with the other setters, assignment replaces the field only, not the entry in
            // ListOfAttributes.
            set
            {
                _attrR = value;
            }
        }
        
        public XmlAttribUnsignedByte G
        {
            get
            {
                return _attrG;
            }
            set
            {
                _attrG = value;
            }
        }
        
        public XmlAttribUnsignedByte B
        {
            get
            {
                return _attrB;
            }
            set
            {
                _attrB = value;
            }
        }
        
        public XmlAttribUnsignedByte A
        {
            get
            {
                return _attrA;
            }
            set
            {
                _attrA = value;
            }
        }
    }
}
