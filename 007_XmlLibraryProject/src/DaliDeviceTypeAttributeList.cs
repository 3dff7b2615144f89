/*
 * Holds the three required attributes of a DaliDevice, SolrodorId as xs:string and SolrodorPort and
 * SolrodorAddress as xs:int, each bound to the owning element. It exposes them as typed properties
 * while ListOfAttributes lists the same objects.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject 
{
    public class DaliDeviceTypeAttributeList : AttributeList
    {
        private XmlAttribString _attrSolrodorId;
        private XmlAttribInteger _attrSolrodorPort;
        private XmlAttribInteger _attrSolrodorAddress;
        
        public DaliDeviceTypeAttributeList(ElementBase parent) : base(parent)
        {
            _attrSolrodorId = new XmlAttribString(parent, "SolrodorId", "", XmlElementUsage.xuRequired, "xs:string");
            // SolrodorPort and SolrodorAddress use XmlAttribInteger, matching the xs:int schema type passed
            // alongside.
            _attrSolrodorPort = new XmlAttribInteger(parent, "SolrodorPort", "", XmlElementUsage.xuRequired, "xs:int");
            _attrSolrodorAddress = new XmlAttribInteger(parent, "SolrodorAddress", "", XmlElementUsage.xuRequired, "xs:int");
        
            // Built after the fields so the list holds exactly these three instances.
            ListOfAttributes = new List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrSolrodorId);
            ListOfAttributes.Add(_attrSolrodorPort);
            ListOfAttributes.Add(_attrSolrodorAddress);
        }
        
        public XmlAttribString SolrodorId
        {
            get
            {
                return _attrSolrodorId;
            }
            set
            {
                _attrSolrodorId = value;
            }
        }
        
        public XmlAttribInteger SolrodorPort
        {
            get
            {
                return _attrSolrodorPort;
            }
            // Replacing the attribute here does not update ListOfAttributes.
            set
            {
                _attrSolrodorPort = value;
            }
        }
        
        public XmlAttribInteger SolrodorAddress
        {
            get
            {
                return _attrSolrodorAddress;
            }
            set
            {
                _attrSolrodorAddress = value;
            }
        }
    }
}
