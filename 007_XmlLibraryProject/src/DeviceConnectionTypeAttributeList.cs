/*
 * Holds the three required attributes of a DeviceConnection: Id, typed xs:ID, plus GroupAddress
 * and TemplateId, both XmlAttribRefId typed IDREF, which in XML Schema must match an ID declared
 * in the document. ListOfAttributes lists the same three objects.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject 
{
    public class DeviceConnectionTypeAttributeList : AttributeList
    {
        private XmlAttribId _attrId;
        private XmlAttribRefId _attrGroupAddress;
        private XmlAttribRefId _attrTemplateId;
        
        public DeviceConnectionTypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            // GroupAddress is declared IDREF, so its value is the ID of another element rather
            // than free text.
            _attrGroupAddress = new XmlAttribRefId(parent, "GroupAddress", "", XmlElementUsage.xuRequired, "IDREF");
            _attrTemplateId = new XmlAttribRefId(parent, "TemplateId", "", XmlElementUsage.xuRequired, "IDREF");
        
            // Capacity 3, filled in Id, GroupAddress, TemplateId order.
            ListOfAttributes = new List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrGroupAddress);
            ListOfAttributes.Add(_attrTemplateId);
        }
        
        public XmlAttribId Id
        {
            get
            {
                return _attrId;
            }
            set
            {
                _attrId = value;
            }
        }
        
        public XmlAttribRefId GroupAddress
        {
            get
            {
                return _attrGroupAddress;
            }
            // The setter leaves ListOfAttributes holding the constructor's instance.
            set
            {
                _attrGroupAddress = value;
            }
        }
        
        public XmlAttribRefId TemplateId
        {
            get
            {
                return _attrTemplateId;
            }
            set
            {
                _attrTemplateId = value;
            }
        }
    }
}
