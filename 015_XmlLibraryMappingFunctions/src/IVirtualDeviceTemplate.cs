/*
 * Describes, read-only, a template from which virtual devices are created. It covers the device's
 * group, parameters and presentation, plan and menu visibility, power and bus placement,
 * parts-list data, stub classes and stub types, and which identification methods apply. The group
 * is reachable both as an id string and as an object. Stub types in turn list further templates,
 * so templates, stubs and groups form a linked graph that consumers walk through these getters.
 */
namespace XmlLibraryMappingFunctions
{
    using System;
    using XmlLib;

    /// <summary>
    /// Usable wherever any of the three inherited contracts is expected, so a template can be
    /// handled directly as a generic tree element.
    /// </summary>
    public interface IVirtualDeviceTemplate : IVirtualDeviceGenericTreeElement, IIdRo, IToolTipInfo
    {
        /// <summary>
        /// String reference to a virtual device group by id; the VirtualDeviceGroup property below
        /// exposes a group as an object.
        /// </summary>
        string VirtualDeviceGroupIdRef { get; }

        /// <summary>
        /// Gets a value indicating whether or not the name is changeable. Read-only name devices have created by identification really.
        /// </summary>
        bool NameIsChangeable { get; }

        /// <summary>
        /// Die zum Template gehörende Virtual Device Group
        /// </summary>
        IVirtualDeviceGroup VirtualDeviceGroup { get; }

        /// <summary>
        /// Die zum Template gehörenden informellen Don Parameter (z.B. zur Basic Zeichnung oder zur Anlagendiagnose)
        /// </summary>
        ITemplateParameter[] VirtualDeviceTemplateParameter { get; }

        /// <summary>
        /// Liefert die Definition der Parameter, die im Topology View dargestellt werden sollen.
        /// </summary>
        IParameterPresentationDef ParameterPresentationDefinition { get; }

        /// <summary>
        /// Gibt an, ob das Virtual Device in der Basic Zeichnung angezeigt wird.
        /// </summary>
        bool IsVisibleInPlan { get; }

        /// <summary>
        /// Gets the default name of the virtual device.
        /// </summary>
        string DefaultDeviceName { get; }

        /// <summary>
        /// Maximum number of this element
        /// </summary>
        int MaxDevices { get; }

        /// <summary>
        /// If "TRUE", 
        /// - The VirtualDevice can have subordinate VirtualDevices.
        /// - The VirtualDevice will be able to participate in structures of VirtualDevices.
        /// </summary>
        bool IsGroupable { get; }

        /// <summary>
        /// Light Fixture
        /// </summary>
        LightFixtureType LightFixtureType { get; }

        /// <summary>
        /// Function Element Type
        /// </summary>
        FunctionElementType FunctionElementType { get; }

        /// <summary>
        /// Flag about checking children for a possible connection; like every member here it is
        /// get-only, so each implementer decides how it is produced.
        /// </summary>
        bool CheckChildrenForPotentionallyConnect { get; }

        /// <summary>
        /// Template for the set of connection points offered by devices built from this template.
        /// </summary>
        IConnectionPointSetTemplate ConnectionPointSet { get; }

        /// <summary>
        /// Used for power distribution to mark power consuming elements.
        /// </summary>
        int PowerConsumption { get; }

        /// <summary>
        /// Used for power distribution to mark power source elements.
        /// </summary>
        int PowerSource { get; }

        /// <summary>
        /// Whether the node starts expanded in the topology tree; the device tree has its own
        /// separate flag below.
        /// </summary>
        bool ExpandInTopologyTree { get; }

        bool ExpandInDeviceTree { get; }

        /// <summary>
        /// When set, this VirtualDevice should only live on the specific bus line.
        /// </summary>
        BusDeviceType BusDeviceType { get; }

        /// <summary>
        /// Class of element for material listing
        /// </summary>
        DeviceClass DeviceClass { get; }

        /// <summary>
        /// If TRUE, this device should be listed in Partlist.
        /// </summary>
        bool PartlistExport { get; }

        /// <summary>
        /// Order number for partlist of this device.
        /// </summary>
        string PartListOrderNumber { get; }

        /// <summary>
        /// Description for partlist of this device.
        /// </summary>
        string PartListDescription { get; }

        /// <summary>
        /// If TRUE, then automaticly select child devices when virtual selected.
        /// If FALSE, children are selected by user.
        /// </summary>
        bool SelectChildren { get; }

        /// <summary>
        /// Value for "SolrodorConfig" type export.
        /// Defines type of device in SOLRODOR Configuration file.
        /// </summary>
        String SolrodorConfigDeviceType { get; }

        /// <summary>
        /// If true, all children of this device can identify this device. 
        /// (If FALSE, then this device can identify all children of this device.)
        /// </summary>
        bool AutoIdentMyChildren { get; }

        /// <summary>
        /// a list of all stub classes the virtual device can have
        /// </summary>
        IVirtualDeviceTemplateStubClass[] StubClasses { get; }

        /// <summary>
        /// A list of ButtonTypes used as templates to create bundels of types
        /// each virtual device template can have
        /// </summary>
        IVirtualDeviceTemplateStubType[] StubTypes { get; }

        /// <summary>
        /// if set to 'true', the virtual device's name is added to all stubs parent name
        /// </summary>
        bool AddParentName { get; }

        /// <summary>
        /// if true, the devices of this template are identifiable
        /// </summary>
        bool VirtualDeviceIsIdentifiable { get; }

        /// <summary>
        /// Destriptions can be overridden by Hypermatrix for documentation.
        /// </summary>
        String ParameterHelpId { get; }

        /// <summary>
        /// Descriptions can be overridden by Hypermatrix for documentation.
        /// </summary>
        String VirtualDevieHelpId { get; }

        /// <summary>
        /// Whether the template is offered in a menu, independent of IsVisibleInPlan and the tree
        /// expansion flags.
        /// </summary>
        bool VisibleInMenu { get; }

        /// <summary>
        /// Group id as an unsigned integer, kept apart from the string VirtualDeviceGroupIdRef;
        /// negative values cannot occur.
        /// </summary>
        uint GroupId { get; }

        /// <summary>
        /// Device count as a signed int; the contract sets no range, so callers must not assume it
        /// is positive.
        /// </summary>
        int DaliDeviceCount { get; }

        /// <summary>
        /// Each of the seven IdentMethod flags enables one identification method. They are
        /// independent booleans, so any combination, including none, can be expressed, and nothing
        /// in the contract ties them to VirtualDeviceIsIdentifiable.
        /// </summary>
        bool IdentMethodActuatorOnOff { get; }

        /// <summary>
        /// Binary-search variant for actuators, next to the on/off method above.
        /// </summary>
        bool IdentMethodActuatorBinarySearch { get; }

        /// <summary>
        /// Sensor counterparts of the two actuator methods start here.
        /// </summary>
        bool IdentMethodSensorsOnOff { get; }

        bool IdentMethodSensorsBinarySearch { get; }

        /// <summary>
        /// Blinking chain method, not split into actuator and sensor variants.
        /// </summary>
        bool IdentMethodBlinkingChain { get; }

        /// <summary>
        /// Methods that identify by receiving input from a push button or from a sensor.
        /// </summary>
        bool IdentMethodReceivePushButton { get; }

        bool IdentMethodReceiveSensor { get; }
    }
}
