/*
 * DeviceConnection element with Id, GroupAddress and TemplateId attributes, a string value and one
 * child list of FunctionConnection elements. Both constructors create that list and make it the
 * single entry of _alElementList. AddNewFunctionConnection and the FunctionConnection property
 * both reach it.
 */
using System.Collections.Generic;

namespace XmlLibraryProject
{
    public class DeviceConnectionType : CustomElementBase
    {
        protected FunctionConnectionTypeList _listFunctionConnectionType;
        
        public DeviceConnectionType() : base("", "DeviceConnection", "", ClassNameEnumeration.DeviceConnectionType)
        {
            _attributeList = new DeviceConnectionTypeAttributeList(this);
            // Unlike the DaliDevice child list, this one is created with usage Required, with list
            // bounds 1 and 1.
            _listFunctionConnectionType = new FunctionConnectionTypeList("","FunctionConnection","","", 
            XmlLib.XmlElementUsage.xuRequired, this, 1, 1);
            _alElementList = new List<XmlLib.ListBase>(1);
            _alElementList.Add(_listFunctionConnectionType);
        }
        
        /// <summary>
        /// Used by the list factory; besides the parameterless constructor's work, it creates
        /// _value from the info's default value and usage before building the child list.
        /// </summary>
        public DeviceConnectionType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.DeviceConnectionType)
        {
            _attributeList = new DeviceConnectionTypeAttributeList(this);
            _value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue,
            elementInfos.XmlElementUsage, "");
            _listFunctionConnectionType = new FunctionConnectionTypeList("","FunctionConnection","","", 
            XmlLib.XmlElementUsage.xuRequired, this, 1, 1);
            _alElementList = new List<XmlLib.ListBase>(1);
            _alElementList.Add(_listFunctionConnectionType);
        }
        
        /// <summary>
        /// Delegates to FunctionConnectionTypeList.AddNewFunctionConnection and returns its object
        /// unchanged.
        /// </summary>
        public FunctionConnectionType AddNewFunctionConnection()
        {
            return _listFunctionConnectionType.AddNewFunctionConnection();
        }
        
        public FunctionConnectionTypeList FunctionConnection
        {
            get
            {
                return _listFunctionConnectionType;
            }
        }
        
        public XmlLib.XmlAttribString Value
        {
            get
            {
                return (XmlLib.XmlAttribString)_value;
            }
        }
        public DeviceConnectionTypeAttributeList Attributes
        {
            get
            {
                return (DeviceConnectionTypeAttributeList)_attributeList;
            }
            set
            {
                _attributeList = value;
            }
        }
    }
}
