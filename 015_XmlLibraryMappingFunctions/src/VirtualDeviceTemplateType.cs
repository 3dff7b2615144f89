/*
 * Maps one virtual device template element onto the read-only IVirtualDeviceTemplate view that the
 * rest of the program reads. Each constructor first builds a typed attribute list, then four child
 * lists (parameters, presentation definitions, stub classes, stub types), and registers those
 * lists in _alElementList. Almost every interface property is a direct read of one attribute's
 * Value. Four properties translate XML-side enumerations into library enums and throw on values
 * they cannot map. Two properties resolve id references through the base IdDictionary, and three
 * copy child lists into arrays that are built on first read and then reused.
 */
using System;
using System.Collections.Generic;
using XmlLib;
using XmlLibraryMappingFunctions.interfaces;
using XmlLibraryMappingFunctions;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceTemplateType : CustomElementBase, IVirtualDeviceTemplate, IIdRo, IToolTipInfo, IVirtualDeviceTemplateTreeElement, IVirtualDeviceGenericTreeElement
    {
        /// <summary>
        /// Typed handles to the same list objects that are also stored in _alElementList, so the
        /// AddNew methods, the list properties and the base element list all work on one set of
        /// children.
        /// </summary>
        protected VirtualDeviceParameterTypeList _listVirtualDeviceParameterType;
        protected ParameterPresentationDefTypeList _listParameterPresentationDefType;
        protected StubClassTypeList _listStubClassType;
        protected StubTypeTypeList _listStubTypeType;

        /// <summary>
        /// Sets the element name VirtualDeviceTemplate itself, with empty prefix and namespace, and
        /// does not assign _value here, unlike the ListElementInfos constructor below.
        /// </summary>
        public VirtualDeviceTemplateType() : base("", "VirtualDeviceTemplate", "", ClassNameEnumeration.VirtualDeviceTemplateType)
        {
            _attributeList = new VirtualDeviceTemplateTypeAttributeList(this);
            _listVirtualDeviceParameterType = new VirtualDeviceParameterTypeList("", "VirtualDeviceParameter", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listParameterPresentationDefType = new ParameterPresentationDefTypeList("", "ParameterPresentationDef", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listStubClassType = new StubClassTypeList("", "StubClass", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listStubTypeType = new StubTypeTypeList("", "StubType", "", "", XmlElementUsage.xuOptional, this, 1, 1);

            // The capacity of 4 matches the four lists added below. The order of the Add calls
            // fixes their order in _alElementList, and both constructors add them in the same
            // order so an element behaves the same however it was created.
            _alElementList = new List<ListBase>(4);
            _alElementList.Add(_listVirtualDeviceParameterType);
            _alElementList.Add(_listParameterPresentationDefType);
            _alElementList.Add(_listStubClassType);
            _alElementList.Add(_listStubTypeType);
        }
        /// <summary>
        /// Used when the element is created from list element infos: name, default value and usage
        /// come from elementInfos, and the text content is held as a string attribute named value.
        /// </summary>
        public VirtualDeviceTemplateType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.VirtualDeviceTemplateType)
        {
            _attributeList = new VirtualDeviceTemplateTypeAttributeList(this);

            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
            _listVirtualDeviceParameterType = new VirtualDeviceParameterTypeList("", "VirtualDeviceParameter", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listParameterPresentationDefType = new ParameterPresentationDefTypeList("", "ParameterPresentationDef", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listStubClassType = new StubClassTypeList("", "StubClass", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listStubTypeType = new StubTypeTypeList("", "StubType", "", "", XmlElementUsage.xuOptional, this, 1, 1);

            _alElementList = new List<ListBase>(4);
            _alElementList.Add(_listVirtualDeviceParameterType);
            _alElementList.Add(_listParameterPresentationDefType);
            _alElementList.Add(_listStubClassType);
            _alElementList.Add(_listStubTypeType);
        }

        /// <summary>
        /// Each AddNew method delegates to the matching child list and returns what that list
        /// returns, so the new child belongs to this template.
        /// </summary>
        public VirtualDeviceParameterType AddNewVirtualDeviceParameter()
        {
            return _listVirtualDeviceParameterType.AddNewVirtualDeviceParameter();
        }

        public ParameterPresentationDefType AddNewParameterPresentationDef()
        {
            return _listParameterPresentationDefType.AddNewParameterPresentationDef();
        }

        public StubClassType AddNewStubClass()
        {
            return _listStubClassType.AddNewStubClass();
        }

        public StubTypeType AddNewStubType()
        {
            return _listStubTypeType.AddNewStubType();
        }

        public VirtualDeviceParameterTypeList VirtualDeviceParameter
        {
            get { return _listVirtualDeviceParameterType; }
        }

        public ParameterPresentationDefTypeList ParameterPresentationDef
        {
            get { return _listParameterPresentationDefType; }
        }

        public StubClassTypeList StubClass
        {
            get { return _listStubClassType; }
        }

        public StubTypeTypeList StubType
        {
            get { return _listStubTypeType; }
        }

        public XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }

        /// <summary>
        /// The getter's cast holds because both constructors store a
        /// VirtualDeviceTemplateTypeAttributeList and the setter only accepts that type.
        /// </summary>
        public VirtualDeviceTemplateTypeAttributeList Attributes
        {
            get { return (VirtualDeviceTemplateTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }

        #region IVirtualDeviceTemplate Member
        /// <summary>
        /// SymbolId, SortText and Name also satisfy IVirtualDeviceGenericTreeElement, which
        /// declares the same three members.
        /// </summary>
        public string SymbolId
        {
            get { return Attributes.SymbolId.Value; }
        }

        public string SortText
        {
            get { return Attributes.SortText.Value; }
        }

        public string Name
        {
            get { return Attributes.Name.Value; }
        }

        #endregion

        #region IIdRo Member

        /// <summary>
        /// One property serves both IIdRo and IVirtualDeviceTemplate, since both declare a string
        /// Id getter.
        /// </summary>
        public string Id
        {
            get { return Attributes.Id.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        /// <summary>
        /// Returns the raw id text; VirtualDeviceGroup below resolves the same attribute to an
        /// object.
        /// </summary>
        public string VirtualDeviceGroupIdRef
        {
            get { return Attributes.VirtualDeviceGroup.Value; }
        }
        public bool NameIsChangeable
        {
            get { return Attributes.NameIsChangeble.Value; }
        }

        /// <summary>
        /// Looks the group id up in the base IdDictionary and casts the entry to
        /// IVirtualDeviceGroup. Unlike ConnectionPointSet, it runs no empty-id check before the
        /// lookup.
        /// </summary>
        public IVirtualDeviceGroup VirtualDeviceGroup
        {
            get { return (IVirtualDeviceGroup)base.IdDictionary[Attributes.VirtualDeviceGroup.Value]; }
        }

        public string DefaultDeviceName
        {
            get { return Attributes.DefaultDeviceName.Value; }
        }

        public int MaxDevices
        {
            get { return Attributes.MaxDevices.Value; }
        }
        private IVirtualDeviceTemplateStubClass[] _stubClasses;
        /// <summary>
        /// Built on first read: the array is sized from StubClass.Count, filled in ElementList
        /// order and then returned as the same instance on every later read, so it reflects the
        /// list as it was at that first read. With no stub classes it is a zero-length array, not
        /// null. The foreach casts each entry to IVirtualDeviceTemplateStubClass, so an entry that
        /// does not implement it throws InvalidCastException.
        /// </summary>
        public IVirtualDeviceTemplateStubClass[] StubClasses
        {
            get
            {
                if (_stubClasses != null)
                    return _stubClasses;
                int iCount = StubClass.Count;
                _stubClasses = new IVirtualDeviceTemplateStubClass[iCount];
                if (iCount != 0)
                {
                    int c = 0;
                    foreach (IVirtualDeviceTemplateStubClass cls in StubClass.ElementList)
                    {
                        _stubClasses[c++] = cls;
                    }
                }
                return _stubClasses;
            }
        }
        private IVirtualDeviceTemplateStubType[] _stubTypes;
        /// <summary>
        /// Same first-read caching and ordering as StubClasses, taken over the StubType list and
        /// cast to IVirtualDeviceTemplateStubType.
        /// </summary>
        public IVirtualDeviceTemplateStubType[] StubTypes
        {
            get
            {
                if (_stubTypes != null)
                    return _stubTypes;
                int iCount = StubType.Count;
                _stubTypes = new IVirtualDeviceTemplateStubType[iCount];
                if (iCount != 0)
                {
                    int c = 0;
                    foreach (IVirtualDeviceTemplateStubType cls in StubType.ElementList)
                    {
                        _stubTypes[c++] = cls;
                    }
                }
                return _stubTypes;
            }
        }

        public bool AddParentName
        {
            get { return Attributes.AddParentName.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        public string ParameterHelpId
        {
            get { return Attributes.ParameterHelpId.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        public string VirtualDevieHelpId
        {
            get { return Attributes.VirtualDeviceHelpId.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        /// <summary>
        /// Reads the attribute VisibleInAddMenu, not one named VisibleInMenu.
        /// </summary>
        public bool VisibleInMenu
        {
            get { return Attributes.VisibleInAddMenu.Value; }
        }

        #endregion

        #region IToolTipInfo Member

        /// <summary>
        /// Together with ToolTip further down, this satisfies IToolTipInfo from the TooltipTitle
        /// and Tooltip attributes.
        /// </summary>
        public string ToolTipTitle
        {
            get { return Attributes.TooltipTitle.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        public bool IsGroupable
        {
            get { return Attributes.Groupable.Value; }
        }

        #endregion


        #region IVirtualDeviceTemplate Member


        public bool IsVisibleInPlan
        {
            get { return Attributes.VisibleInPlan.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        /// <summary>
        /// Maps the XML-side LightFixtureTypeEnumeration member by member to the library
        /// LightFixtureType. A value with no case here throws ArgumentOutOfRangeException on every
        /// read, so a member added to the XML enumeration needs a matching case.
        /// </summary>
        public LightFixtureType LightFixtureType
        {
            get
            {
                switch (Attributes.LightFixtureType.Value)
                {
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.Other:
                        return XmlLibraryMappingFunctions.LightFixtureType.Other;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.LightPoint:
                        return XmlLibraryMappingFunctions.LightFixtureType.LightPoint;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.BrightnessSensor:
                        return XmlLibraryMappingFunctions.LightFixtureType.BrightnessSensor;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.EVG:
                        return XmlLibraryMappingFunctions.LightFixtureType.EVG;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.DALI:
                        return XmlLibraryMappingFunctions.LightFixtureType.DALI;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.DALI_Driver:
                        return XmlLibraryMappingFunctions.LightFixtureType.DALI_Driver;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.Strip:
                        return XmlLibraryMappingFunctions.LightFixtureType.Strip;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.ExtruderStrip:
                        return XmlLibraryMappingFunctions.LightFixtureType.ExtruderStrip;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.LightSensor:
                        return XmlLibraryMappingFunctions.LightFixtureType.LightSensor;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.MovementSensor:
                        return XmlLibraryMappingFunctions.LightFixtureType.MovementSensor;
                    case XmlAttribLightFixtureTypeEnum.LightFixtureTypeEnumeration.LIGHT_FIXTURE_TYPE_ARROW:
                        return XmlLibraryMappingFunctions.LightFixtureType.LIGHT_FIXTURE_TYPE_ARROW;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        /// <summary>
        /// Converts by name, not by number: the ToString text of the attribute value is parsed with
        /// Enum.Parse, case-sensitively. For example, a value that prints as LightPoint gives
        /// DeviceClass.LightPoint (11) whatever its number on the XML side. Text that names no
        /// DeviceClass member makes Enum.Parse throw ArgumentException.
        /// </summary>
        public DeviceClass DeviceClass
        {
            get
            {
                string s = Attributes.DeviceClass.Value.ToString();
                return (DeviceClass)Enum.Parse(typeof(DeviceClass), s);
            }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        /// <summary>
        /// Uses the same member-by-member mapping as LightFixtureType for Other, Sensor and Button;
        /// any other value throws ArgumentOutOfRangeException.
        /// </summary>
        public FunctionElementType FunctionElementType
        {
            get
            {
                switch (Attributes.FunctionElementType.Value)
                {
                    case XmlAttribFunctionElementTypeEnum.FunctionElementTypeEnumeration.Other:
                        return XmlLibraryMappingFunctions.FunctionElementType.Other;
                    case XmlAttribFunctionElementTypeEnum.FunctionElementTypeEnumeration.Sensor:
                        return XmlLibraryMappingFunctions.FunctionElementType.Sensor;
                    case XmlAttribFunctionElementTypeEnum.FunctionElementTypeEnumeration.Button:
                        return XmlLibraryMappingFunctions.FunctionElementType.Button;
                    case XmlAttribFunctionElementTypeEnum.FunctionElementTypeEnumeration.Light:
                        return XmlLibraryMappingFunctions.FunctionElementType.Light;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool CheckChildrenForPotentionallyConnect
        {
            get { return Attributes.CheckChildrenForPotentionallyConnect.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        /// <summary>
        /// Returns null when ConnectionPointSetIdRef is null or empty, so a template without a set
        /// needs no dictionary entry. Otherwise the id is looked up in IdDictionary and the entry
        /// is cast to IConnectionPointSetTemplate.
        /// </summary>
        public IConnectionPointSetTemplate ConnectionPointSet
        {
            get
            {
                if (String.IsNullOrEmpty(Attributes.ConnectionPointSetIdRef.Value)) return null;
                return (IConnectionPointSetTemplate)base.IdDictionary[Attributes.ConnectionPointSetIdRef.Value];
            }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        /// <summary>
        /// PowerConsumption and PowerSource return the int attribute values as stored, with no
        /// conversion or range check here.
        /// </summary>
        public int PowerConsumption
        {
            get { return Attributes.PowerConsumption.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public int PowerSource
        {
            get { return Attributes.PowerSource.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        public bool ExpandInTopologyTree
        {
            get { return Attributes.ExpandInTopologyTree.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool ExpandInDeviceTree
        {
            get { return Attributes.ExpandInDeviceTree.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        /// <summary>
        /// Maps KNXDevice, DaliDevice and Other one to one; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public BusDeviceType BusDeviceType
        {
            get
            {
                switch (Attributes.BusDeviceType.Value)
                {
                    case XmlAttribBusDeviceTypeEnum.BusDeviceTypeEnumeration.KNXDevice:
                        return XmlLibraryMappingFunctions.BusDeviceType.KNXDevice;
                    case XmlAttribBusDeviceTypeEnum.BusDeviceTypeEnumeration.DaliDevice:
                        return XmlLibraryMappingFunctions.BusDeviceType.DaliDevice;
                    case XmlAttribBusDeviceTypeEnum.BusDeviceTypeEnumeration.Other:
                        return XmlLibraryMappingFunctions.BusDeviceType.Other;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool PartlistExport
        {
            get { return Attributes.PartListExport.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public string PartListOrderNumber
        {
            get { return Attributes.PartListOrderNumber.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public string PartListDescription
        {
            get { return Attributes.PartListDescription.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        public bool SelectChildren
        {
            get { return Attributes.SelectChildren.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        public string SolrodorConfigDeviceType
        {
            get { return Attributes.SolrodorConfigDeviceType.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool VirtualDeviceIsIdentifiable
        {
            get { return Attributes.VirtualDeviceIsIdentifiable.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        /// <summary>
        /// Returned as stored in the int attribute; this getter applies no range check.
        /// </summary>
        public int DaliDeviceCount
        {
            get { return Attributes.DaliDeviceCount.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool IdentMethodBlinkingChain
        {
            get { return Attributes.IdentMethodBlinkingChain.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool IdentMethodActuatorBinarySearch
        {
            get { return Attributes.IdentMethodActuatorBinarySearch.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool IdentMethodActuatorOnOff
        {
            get { return Attributes.IdentMethodActuatorOnOff.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool IdentMethodReceivePushButton
        {
            get { return Attributes.IdentMethodReceivePushButton.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool IdentMethodReceiveSensor
        {
            get { return Attributes.IdentMethodReceiveSensor.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool IdentMethodSensorsBinarySearch
        {
            get { return Attributes.IdentMethodSensorsBinarySearch.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool IdentMethodSensorsOnOff
        {
            get { return Attributes.IdentMethodSensorsOnOff.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public bool AutoIdentMyChildren
        {
            get { return Attributes.AutoIdentMyChildren.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public string ToolTip
        {
            get { return Attributes.Tooltip.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member


        public uint GroupId
        {
            get { return Attributes.GroupId.Value; }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        /// <summary>
        /// Cached like StubClasses: sized from VirtualDeviceParameter.Count and filled in list
        /// order on first read, then reused. An empty list gives a zero-length array, and each
        /// entry must implement ITemplateParameter for the foreach cast to succeed.
        /// </summary>
        private ITemplateParameter[] _parameters;
        public ITemplateParameter[] VirtualDeviceTemplateParameter
        {
            get
            {
                if (_parameters != null)
                    return _parameters;

                _parameters = new ITemplateParameter[VirtualDeviceParameter.Count];
                int i = 0;
                foreach (ITemplateParameter param in VirtualDeviceParameter.ElementList)
                {
                    _parameters[i++] = param;
                }
                return _parameters;
            }
        }

        #endregion

        #region IVirtualDeviceTemplate Member

        /// <summary>
        /// Only the first presentation definition is exposed. The Count check makes a template
        /// without one return null instead of reading First from an empty list.
        /// </summary>
        public IParameterPresentationDef ParameterPresentationDefinition
        {
            get
            {
                if (ParameterPresentationDef.Count > 0)
                    return ParameterPresentationDef.First;
                return null;
            }
        }

        #endregion
    }
}
