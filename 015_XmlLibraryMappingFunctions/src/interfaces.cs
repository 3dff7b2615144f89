/*
 * Declares the enumerations and read-only interfaces through which the rest of the program
 * consumes template data without touching XML element classes. ClassNameEnumeration tags each
 * element class for its base constructor, and the device enums are the targets that element
 * classes map XML-side values into. The interfaces describe templates, parameters, connection
 * points, roles, groups and function templates, and refer to each other by object, for example
 * ITemplateParameter.ParameterType or IRoleMappingTemplate.Role. Every member is a getter, so
 * consumers only read; building objects and resolving references happen in the implementing
 * classes.
 */
using System;

namespace XmlLibraryMappingFunctions
{
    /// <summary>
    /// Passed to element base constructors to tag the concrete class, as VirtualDeviceTemplateType
    /// and VirtualSubDeviceTemplateType do. Members have no explicit values, so each number is the
    /// member's position. Inserting or reordering a member changes the numbers of every later
    /// member wherever they are stored or compared as integers.
    /// </summary>
    public enum ClassNameEnumeration
    {
        DaliControlTemplates,
        ParameterTypeDefinitionsType,
        ParameterTypeDefinitionType,
        EnumValueType,
        EnumValueDynamicType,
        DeviceTemplateMappingsType,
        DeviceTemplateMappingType,
        ParameterType,
        ConnectionPointType,
        StubType,
        ConnectionPoint1Type,
        Parameter1Type,
        VirtualDeviceGroupsType,
        VirtualDeviceGroupType,
        VirtualDeviceTemplatesType,
        VirtualDeviceTemplateType,
        VirtualDeviceParameterType,
        ParameterPresentationDefType,
        StubClassType,
        StubTypeType,
        VirtualSubDeviceTemplateType,
        AddVirtualDevicePossibleType,
        StubVisibilityType,
        ConnectionPointSetsType,
        ConnectionPointSetType,
        ConnectionPoint2Type,
        Parameter2Type,
        ParameterDefinesType,
        GroupablesType,
        GroupableType,
        ConnectionPointSet1Type,
        GroupGroupsType,
        GroupGroupType,
        GroupsType,
        GroupType,
        SubGroupType,
        RolesType,
        RoleType,
        ConnectionPoint3Type,
        Parameter3Type,
        RoleMappingsType,
        RoleMappingType,
        ConnectionPoint4Type,
        Parameter4Type,
        ParameterDefines1Type,
        FunctionTemplateGroupsType,
        FunctionTemplateGroupType,
        FunctionTemplatesType,
        FunctionTemplateType,
        ConnectionType,
        Stub1Type,
        ConnectionLinkType,
        Role1Type,
        SharableRolesType,
        ConnectionPoint5Type,
        Parameter5Type,
        StubVisibility1Type,
        FunctionParameterType,
        ParameterPresentationDef1Type,
        FunctionCheckType,
        LanguagesType,
        FunctionToConvertType,
        AppParameterType,
        ParameterTabGroupType,
        ParameterItemType,
        ParameterGroupConditionType,
        DynamicParameterItemType,
        ParameterTabPageType,
        ParameterTabGroupConditionType,
        ParameterGroupType,
        ParameterItem1Type,
        ParameterTabPageConditionType,
        PropertyType,
        LanguageType,
        DataType,
        TranslationType,
        UiDataType,
        Languages,
        ParameterConditionType,
        MinMaxCalculationType
    }

    /// <summary>
    /// Enabled is 0, so default(CommunicationFlag) is Enabled. This enum types each of the six
    /// flags on IRoleMappingConnectionPoint.
    /// </summary>
    public enum CommunicationFlag
    {
        Enabled = 0,
        Disabled = 1
    }

    public enum DaliControllerTypeEnum
    {
        DaliProf4Port = 0
    }

    /// <summary>
    /// The sensor kinds reported by IDaliSensor.SensorType, with fixed values 0 to 2.
    /// </summary>
    public enum DaliSensorTypeEnum
    {
        PushButton = 0,
        PirSensor = 1,
        BrightnessSensor = 2
    }

    /// <summary>
    /// Target of VirtualDeviceTemplateType.BusDeviceType, which maps each XML-side member here
    /// explicitly. The values are set explicitly, so reordering members does not change their
    /// numbers.
    /// </summary>
    public enum BusDeviceType
    {
        KNXDevice = 0,
        DaliDevice = 1,
        Other = 2
    }

    /// <summary>
    /// VirtualDeviceTemplateType converts to this enum by member name through Enum.Parse. The names
    /// here must therefore match the XML-side device class text exactly, and renaming a member
    /// breaks parsing of that class even though the numeric values are explicit.
    /// </summary>
    public enum DeviceClass
    {
        Other = 0,
        BallastGenericType = 1,
        BallastType0 = 2,
        BallastType7 = 3,
        DaliNDevice = 4,
        ButtonChannel = 5,
        ButtonCoupler = 6,
        SensorCoupler = 7,
        BrightnessSensorChannel = 8,
        PirSensorChannel = 9,
        DaliProfessionalController = 10,
        LightPoint = 11,
        BallastTestType1000 = 12,
        BallastTestType1001 = 13,
        BallastTestType1002 = 14,
        Ballast = 15,
        LedIntern = 16,
        Ballast7 = 17,
        Coupler = 18,
        Coupler16Ch = 19,
        Sensor = 20,
        Push = 21,
        Switch = 22,
        ButtonInterface = 23,
        DummySensor = 24,
        DummyActor = 25,
        DaliBusController = 26,
        simpleCommand = 27,
        DSDt2 = 28,
        ssLoop = 29,
        ssDali = 30,
        card = 31,
        ssCard = 32,
        DataSource = 33,
        PIR = 34,
        Kdrive = 35,
        FireAlarmAddressableUnit = 36,
        ControlGear = 37,
        VirtualFunctionNoFunction = 38,
        None = 39,
        DeviceproxyNoTree = 40,
        LightingActuator = 41,
        RGBActuator = 42,
        RGBWActuator = 43,
        RelayActuator = 44,
        DimColorActuator = 45,
        BlindActuator = 46,
        ColorTempActuator = 47,
        BallastActuator = 48
    }

    /// <summary>
    /// Target of the switch in VirtualDeviceTemplateType.FunctionElementType; Other is 0 and
    /// therefore the default value.
    /// </summary>
    public enum FunctionElementType
    {
        Other = 0,
        Sensor = 1,
        Button = 2,
        Light = 3
    }

    /// <summary>
    /// A read-only id: interfaces that extend IIdRo expose only a getter, so ids cannot be changed
    /// through these views.
    /// </summary>
    public interface IIdRo
    {
        string Id { get;}
    }

    public static class IdRoExtensions
    {
        /// <summary>
        /// Returns Id or empty string, in case entity is null.
        /// </summary>
        public static string GetId(this IIdRo entity)
        {
            return entity != null ? entity.Id : "";
        }
    }

    /// <summary>
    /// Points to a class by name and assembly path, with a free-form Parameter string. It serves as
    /// the type of conditions, dynamic enum values, stub visibility and function checks, and
    /// implementing IComparable lets references be sorted.
    /// </summary>
    public interface IClassReference : IComparable
    {
        string ClassName { get;}
        string AssemblyPath { get;}
        string Parameter { get;}
    }

    public interface IParameterTabPage : IIdRo
    {
        string Name { get;}
        IClassReference Condition { get;}
        XmlLibraryMappingFunctions.interfaces.IParameterItem[] ParameterItems { get;}
        IParameterGroup[] ParameterGroups { get;}
    }

    /// <summary>
    /// Common layout data for presentation items: position relative to another item, direction, and
    /// size limits. All of it is kept as strings, with no parsing at this level.
    /// </summary>
    public interface IParameterPresentationBaseItemTemplate : IIdRo
    {
        string RelativeTo { get;}
        string Direction { get;}
        IClassReference Condition { get;}
        string SizeConstraints { get;}
        string MinimumSize { get;}
        string MaximumSize { get;}
    }

    public interface IParameterTabGroup : IParameterPresentationBaseItemTemplate, IIdRo
    {
        string DefaultPage { get;}
        IParameterTabPage[] ParameterTabPage { get;}
    }

    public interface IParameterGroup : IParameterPresentationBaseItemTemplate, IIdRo
    {
        XmlLibraryMappingFunctions.interfaces.IParameterItem[] ParItems { get;}
        IClassReference DynamicParameter { get;}
        string Name { get;}
    }

    /// <summary>
    /// Root of a parameter presentation. IVirtualDeviceTemplate and IFunctionTemplate each expose
    /// one through ParameterPresentationDefinition, and the virtual device implementation returns
    /// null when none is defined.
    /// </summary>
    public interface IParameterPresentationDef : IIdRo
    {
        IParameterTabGroup[] ParameterTabGroups { get;}
    }

    /// <summary>
    /// Id is declared here directly rather than through IIdRo, so an IEnumValue cannot be passed
    /// where an IIdRo is expected.
    /// </summary>
    public interface IEnumValue
    {
        string Id { get;}
        string Name { get;}
        int Value { get;}
        bool IsDefaultValue { get;}
        bool IsValidValue { get;}
    }

    /// <summary>
    /// Describes a value set listed in place. Dynamic value sets are referenced separately through
    /// IParameterTypeDefinition.EnumValueDynamic as a class reference.
    /// </summary>
    public interface IEnumValues
    {
        bool Static { get;}
        IEnumValue[] EnumValues { get;}
    }

    /// <summary>
    /// Keeps separate limit pairs for double, integer and TimeSpan values next to Type.
    /// DefaultValue is plain text, not a typed value.
    /// </summary>
    public interface IParameterTypeDefinition : IIdRo
    {
        string Name { get;}
        ParameterTypeEnum Type { get;}
        double MaxDoubleValue { get;}
        string SolrodorConfigName { get;}
        double MinDoubleValue { get;}
        int MaxIntegerValue { get;}
        int MinIntegerValue { get;}
        TimeSpan MaxDurationTime { get;}
        TimeSpan MinDurationTime { get;}
        IEnumValues EnumValue { get;}
        IClassReference EnumValueDynamic { get;}
        string DefaultValue { get;}
        bool IsReadOnly { get;}
    }

    /// <summary>
    /// Pairs a virtual device template with an IDeviceTemplate from the interfaces namespace, both
    /// returned as objects rather than ids.
    /// </summary>
    public interface IDeviceTemplateMapping : IIdRo
    {
        string Name { get;}
        string Description { get;}
        IVirtualDeviceTemplate VirtualDeviceTemplate { get;}
        XmlLibraryMappingFunctions.interfaces.IDeviceTemplate DeviceTemplate { get;}
    }

    public interface IDeviceTemplateMappings
    {
        IDeviceTemplateMapping[] DeviceTemplateMappings { get;}
    }

    public interface IConnectionPointTemplate : IIdRo
    {
        string Name { get;}
        int Size { get;}
        bool OverallCP { get;}
    }

    public interface ICPSParameterTemplate : IIdRo
    {
        string Name { get;}
        IParameterTypeDefinition ParamterType { get;}
    }

    /// <summary>
    /// Returned by IVirtualDeviceTemplate.ConnectionPointSet, which the implementation gives as
    /// null for a template without a set id.
    /// </summary>
    public interface IConnectionPointSetTemplate : IIdRo
    {
        string Name { get;}
        IConnectionPointTemplate[] ConnectionPointTemplates { get;}
        ICPSParameterTemplate[] ParameterTemplates { get;}
    }

    /// <summary>
    /// One flag for each of the device types 0, 1, 2 and 7.
    /// </summary>
    public interface IDaliBallast
    {
        bool DeviceType0 { get;}
        bool DeviceType1 { get;}
        bool DeviceType2 { get;}
        bool DeviceType7 { get;}
    }

    /// <summary>
    /// VirtualDeviceTemplateType fills both members from its Tooltip and TooltipTitle attributes.
    /// </summary>
    public interface IToolTipInfo
    {
        string ToolTip { get;}
        string ToolTipTitle { get;}
    }

    /// <summary>
    /// Shares Name, SymbolId and SortText with IVirtualDeviceTemplate, so one set of properties
    /// satisfies both interfaces.
    /// </summary>
    public interface IVirtualDeviceGenericTreeElement
    {
        string Name { get;}
        string SymbolId { get;}
        string SortText { get;}
    }

    public interface IConnectionPointSetsTemplate
    {
        IConnectionPointSetTemplate[] ConnectionPointSets { get;}
    }

    public interface IGroupableTemplate : IIdRo
    {
        string Name { get;}
        IConnectionPointSetTemplate CommonConnectionPointSet { get;}
        IConnectionPointSetTemplate[] ConnectableConnectionPointSets { get;}
        string ToolTip { get;}
    }

    public interface IGroupablesTemplate
    {
        IGroupableTemplate[] Groupables { get;}
    }

    /// <summary>
    /// Redeclares Id even though IIdRo already declares it. In C#, one public Id property on the
    /// implementing class satisfies both declarations.
    /// </summary>
    public interface IGroupGroupTemplate : IIdRo, IToolTipInfo
    {
        string Id { get;}
        string SymbolId { get;}
        string SortText { get;}
        string Name { get;}
        string HelpId { get;}
        bool VisibleInMenue { get;}
    }

    public interface IGroupTemplateCommon : IToolTipInfo
    {
        string Id { get;}
        string SymbolId { get;}
        string SortText { get;}
        string Name { get;}
    }

    /// <summary>
    /// A sub group of a group template, implemented by SubGroupType.
    /// </summary>
    public interface ISubGroupTemplate : IGroupTemplateCommon, IToolTipInfo
    {
    }

    public interface IGroupTemplate : IGroupTemplateCommon, IToolTipInfo
    {
        bool HasSubgroups { get;}
        ISubGroupTemplate[] SubGroupTemplates { get;}
        IGroupableTemplate Groupable { get;}
        IGroupGroupTemplate GroupGroup { get;}
        string ParameterHelpId { get;}
        string GroupHelpId { get;}
        bool VisibleInMenue { get;}
    }

    public interface IGroupsTemplate
    {
        IGroupTemplate[] GroupTemplates { get;}
    }

    public interface IRoleTemplateConnectionPoint : IIdRo
    {
        string Name { get;}
    }

    public interface IRoleTemplateParameter : IIdRo
    {
        string Name { get;}
        IParameterTypeDefinition ParameterType { get;}
    }

    /// <summary>
    /// Priority is an int whose range is not stated here. Role mappings and function templates
    /// refer to a role's Parameters and ConnectionPoints through IRoleTemplateParameter and
    /// IRoleTemplateConnectionPoint.
    /// </summary>
    public interface IRoleTemplate : IIdRo
    {
        string Name { get;}
        int Priority { get;}
        IRoleTemplateParameter[] Parameters { get;}
        IRoleTemplateConnectionPoint[] ConnectionPoints { get;}
    }

    public interface IRolesTemplate
    {
        IRoleTemplate[] Roles { get;}
    }

    public interface IRoleMappingsTemplate
    {
        IRoleMappingTemplate[] RoleMappings { get;}
    }

    /// <summary>
    /// Connects one role connection point to one connection point of a set and carries six
    /// independent CommunicationFlag values.
    /// </summary>
    public interface IRoleMappingConnectionPoint
    {
        IRoleTemplateConnectionPoint RoleCP { get;}
        IConnectionPointTemplate ConnectionPointSetCP { get;}
        XmlLibraryMappingFunctions.CommunicationFlag ReadFlag { get;}
        XmlLibraryMappingFunctions.CommunicationFlag WriteFlag { get;}
        XmlLibraryMappingFunctions.CommunicationFlag CommunicationFlag { get;}
        XmlLibraryMappingFunctions.CommunicationFlag TransmitFlag { get;}
        XmlLibraryMappingFunctions.CommunicationFlag UpdateFlag { get;}
        XmlLibraryMappingFunctions.CommunicationFlag ReadOnInitFlag { get;}
    }

    /// <summary>
    /// Id is declared directly rather than through IIdRo, so an IRoleMappingTemplate is not an
    /// IIdRo.
    /// </summary>
    public interface IRoleMappingTemplate
    {
        string Id { get;}
        string Name { get;}
        IRoleTemplate Role { get;}
        IConnectionPointSetTemplate ConnectionPointSet { get;}
        IRoleMappingConnectionPoint[] ConnectionPoints { get;}
    }

    public interface IFunctionTemplateGroup : IIdRo, IToolTipInfo
    {
        string Name { get;}
        string SortText { get;}
        string SymbolId { get;}
    }

    public interface IFunctionTemplateGroups
    {
        IFunctionTemplateGroup[] FunctionTemplateGroups { get;}
    }

    public interface IFunctionTemplateConnection : IIdRo
    {
        string Name { get;}
    }

    /// <summary>
    /// A stub carries its own MinConnections and MaxConnections. Each of its connection links also
    /// has a MaxConnections of its own through IFunctionTemplateConnectionLink.
    /// </summary>
    public interface IFunctionTemplateStub : IIdRo, IToolTipInfo
    {
        string Name { get;}
        string SortText { get;}
        string SymbolId { get;}
        int MinConnections { get;}
        int MaxConnections { get;}
        IFunctionTemplateRole[] Roles { get;}
        IClassReference StubVisibility { get;}
        IFunctionTemplateConnectionLink[] ConnectionLink { get;}
    }

    public interface IFunctionTemplateConnectionLink : IIdRo
    {
        string Name { get;}
        int MaxConnections { get;}
        IFunctionTemplateConnection Connection { get;}
    }

    /// <summary>
    /// Ties a role connection point to the connection link it uses inside a function template.
    /// IFunctionTemplateRoleParameter below pairs a function parameter with a role parameter in the
    /// same way.
    /// </summary>
    public interface IFunctionTemplateRoleConnectionPoint
    {
        IRoleTemplateConnectionPoint RoleConnectionPoint { get;}
        IFunctionTemplateConnectionLink ConnectionLink { get;}
    }

    public interface IFunctionTemplateRoleParameter
    {
        ITemplateParameter FunctionParameter { get;}
        IRoleTemplateParameter RoleParameter { get;}
    }

    public interface IFunctionTemplateRole : IIdRo
    {
        string Name { get;}
        IRoleTemplate Role { get;}
        bool MultipleStubUse { get;}
        IFunctionTemplateRoleConnectionPoint[] ConnectionPoints { get;}
        IFunctionTemplateRoleParameter[] Parameter { get;}
    }

    /// <summary>
    /// FunctionTemplateGroupId is the raw id and FunctionTemplateGroup is the resolved group,
    /// mirroring VirtualDeviceGroupIdRef and VirtualDeviceGroup on IVirtualDeviceTemplate.
    /// </summary>
    public interface IFunctionTemplate : IIdRo, IToolTipInfo
    {
        string Name { get;}
        string SortText { get;}
        string SymbolId { get;}
        string FunctionTemplateGroupId { get;}
        string ParameterHelpId { get;}
        string FunctionHelpId { get;}
        IFunctionTemplateGroup FunctionTemplateGroup { get;}
        IFunctionTemplateStub[] Stubs { get;}
        ITemplateParameter[] FunctionTemplateParameter { get;}
        IParameterPresentationDef ParameterPresentationDefinition { get;}
        IClassReference FunctionCheck { get;}
        IFunctionTemplateConnection[] Connections { get;}
        bool VisibleInAddMenu { get;}
    }

    public interface IFunctionTemplates
    {
        IFunctionTemplate[] FunctionTemplates { get;}
    }

    /// <summary>
    /// MinParameter and MaxParameter return other ITemplateParameter objects, so a parameter's
    /// limits are expressed through other parameters rather than fixed numbers. Code that follows
    /// them can walk from one parameter to the next. MinMaxCalculation and ParameterCondition are
    /// class references.
    /// </summary>
    public interface ITemplateParameter : IIdRo
    {
        string Name { get;}
        IParameterTypeDefinition ParameterType { get;}
        ITemplateParameter MinParameter { get;}
        ITemplateParameter MaxParameter { get;}
        IClassReference[] ParameterCondition { get;}
        IClassReference MinMaxCalculation { get;}
        bool DeviceValueOverwrites { get;}
    }

    /// <summary>
    /// The controller and sensor views expose only their kind, as values of DaliControllerTypeEnum
    /// and DaliSensorTypeEnum.
    /// </summary>
    public interface IDaliController
    {
        DaliControllerTypeEnum ControllerType { get;}
    }

    public interface IDaliSensor
    {
        DaliSensorTypeEnum SensorType { get;}
    }
}
