/*
 * DaliDevice element with its three attributes, a string value and one child list of
 * SolrodorConfigValues elements. Both constructors build the same child list and register it as the
 * only entry in _alElementList. AddNewSolrodorConfigValues and the SolrodorConfigValues property both reach
 * that same list object.
 */
using System.Collections.Generic;

namespace XmlLibraryProject
{
    public class DaliDeviceType : CustomElementBase
    {
        protected SolrodorConfigValuesTypeList _listSolrodorConfigValuesType;
        
        public DaliDeviceType() : base("", "DaliDevice", "", ClassNameEnumeration.DaliDeviceType)
        {
            _attributeList = new DaliDeviceTypeAttributeList(this);
            // The child list is created with usage NotUsed and list bounds 1 and 1.
            _listSolrodorConfigValuesType = new SolrodorConfigValuesTypeList("","SolrodorConfigValues","","", 
            XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
            // Capacity 1 fits the single child list, and any further child list has to be added
            // here in both constructors.
            _alElementList = new List<XmlLib.ListBase>(1);
            _alElementList.Add(_listSolrodorConfigValuesType);
        }
        
        public DaliDeviceType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.DaliDeviceType)
        {
            _attributeList = new DaliDeviceTypeAttributeList(this);
            _value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue,
            elementInfos.XmlElementUsage, "");
            _listSolrodorConfigValuesType = new SolrodorConfigValuesTypeList("","SolrodorConfigValues","","", 
            XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
            _alElementList = new List<XmlLib.ListBase>(1);
            _alElementList.Add(_listSolrodorConfigValuesType);
        }
        
        /// <summary>
        /// Delegates to the child list, so the new SolrodorConfigValues is created by that list's
        /// AddNewSolrodorConfigValues.
        /// </summary>
        public SolrodorConfigValuesType AddNewSolrodorConfigValues()
        {
            return _listSolrodorConfigValuesType.AddNewSolrodorConfigValues();
        }
        
        public SolrodorConfigValuesTypeList SolrodorConfigValues
        {
            get
            {
                return _listSolrodorConfigValuesType;
            }
        }
        
        public XmlLib.XmlAttribString Value
        {
            get
            {
                return (XmlLib.XmlAttribString)_value;
            }
        }
        public DaliDeviceTypeAttributeList Attributes
        {
            get
            {
                return (DaliDeviceTypeAttributeList)_attributeList;
            }
            set
            {
                _attributeList = value;
            }
        }
    }
}
