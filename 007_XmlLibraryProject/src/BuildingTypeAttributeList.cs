/*
 * Holds the three required attributes of a Building element, Id, Name and DisplayId, each created
 * against the owning element with its XML schema type, and exposes them through typed properties.
 * ListOfAttributes carries the same three objects for the untyped AttributeList base.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject 
{
    public class BuildingTypeAttributeList : AttributeList
    {
        private XmlAttribId _attrId;
        private XmlAttribString _attrName;
        private XmlAttribInteger _attrDisplayId;
        
        public BuildingTypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
            _attrDisplayId = new XmlAttribInteger(parent, "DisplayId", "", XmlElementUsage.xuRequired, "xs:int");
        
            // Capacity 3 matches the three entries, which are added in declaration order.
            ListOfAttributes = new List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrName);
            ListOfAttributes.Add(_attrDisplayId);
        }
        
        public XmlAttribId Id
        {
            get
            {
                return _attrId;
            }
            // The setter replaces only the field, and ListOfAttributes still holds the object
            // added in the constructor.
            set
            {
                _attrId = value;
            }
        }
        
        public XmlAttribString Name
        {
            get
            {
                return _attrName;
            }
            set
            {
                _attrName = value;
            }
        }
        
        public XmlAttribInteger DisplayId
        {
            get
            {
                return _attrDisplayId;
            }
            set
            {
                _attrDisplayId = value;
            }
        }
    }
}
