/*
 * Gives each element class a fixed number. The lists and elements above pass these numbers to
 * their base classes to identify the class; for example, StubType is 28 and VirtualDevice2Type is
 * 43.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public enum ClassNameEnumeration : int
    {
        /// <summary>
        /// Names are used as they stand, including numbered variants such as PlanElement1Type to
        /// PlanElement5Type, which are separate classes. Numbers must stay unique, and renumbering
        /// changes the value every class reports.
        /// </summary>
        PlanElemntCommonType = 0,
        ColorType = 1,
        ShapeType = 2,
        PointType = 3,
        RectangleType = 4,
        PolygonType = 5,
        Point1Type = 6,
        CircleType = 7,
        EllipseType = 8,
        LineType = 9,
        LabelOffsetType = 10,
        PlacementType = 11,
        ProjectRoot = 12,
        BuildingType = 13,
        FloorType = 14,
        Rectangle1Type = 15,
        RoomType = 16,
        PlanElementType = 17,
        LightFixtureType = 18,
        PlanElement1Type = 19,
        HelperLineType = 20,
        PlanElement2Type = 21,
        RoomDoorType = 22,
        PlanElement3Type = 23,
        RoomWindowType = 24,
        PlanElement4Type = 25,
        VirtualDeviceType = 26,
        PlanElement5Type = 27,
        StubType = 28,
        DeviceConnectionType = 29,
        FunctionConnectionType = 30,
        ParameterValueType = 31,
        DeviceType = 32,
        DeviceStubType = 33,
        DaliDeviceType = 34,
        SolrodorConfigValuesType = 35,
        ParameterValue1Type = 36,
        DeviceStateType = 37,
        GroupType = 38,
        VirtualDevice1Type = 39,
        FunctionType = 40,
        FunctionStubType = 41,
        Group1Type = 42,
        VirtualDevice2Type = 43,
        FunctionConnection1Type = 44,
        VirtualDeviceConnectionType = 45,
        ParameterValue2Type = 46,
        KnxGroupType = 47,
    };
}
