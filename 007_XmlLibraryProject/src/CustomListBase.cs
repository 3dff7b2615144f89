/*
 * Turns an element name into a new typed element object for every list in the project model. Each
 * concrete list registers a CustomListElementInfos tagged with a ClassNameEnumeration value.
 * CreateObject gets that info back from GetElementInfo, switches on the tag and calls the matching
 * type's constructor that takes the info, so the new object's value attribute starts with the
 * info's default value and usage. A name with no info, an info of another class, or a tag without
 * a case all end in an XmlLibException.
 */
namespace XmlLibraryProject
{
    /// <summary>
    /// Base for all typed lists: the only thing it adds is the factory, and the parent and
    /// occurrence bounds go straight to XmlLib.ListBase.
    /// </summary>
    public abstract class CustomListBase : XmlLib.ListBase
    {
        /// <summary>
        /// minOccurs and maxOccurs bound the list itself, and each subclass gives its element info
        /// separate bounds of its own.
        /// </summary>
        public CustomListBase(XmlLib.ElementBase parent, int minOccurs, int maxOccurs) 
            : base(parent, minOccurs, maxOccurs)
        {
        }

        /// <summary>
        /// Overrides the ListBase factory hook. Example: BuildingTypeList registers info tagged
        /// BuildingType, so when GetElementInfo hands that info back for its element name, the
        /// switch returns new BuildingType(info) rather than calling the parameterless constructor
        /// with its fixed name "Building".
        /// </summary>
        public override XmlLib.ElementBase CreateObject(string sElementName)
        {
            // search the element name and get the class enumeration.
            CustomListElementInfos elementInfo = GetElementInfo(sElementName)
            as CustomListElementInfos;
            // Falling past this block, or out of the switch with an unlisted tag, reaches the same
            // throw with the same message, so the exception does not say which name failed.
            if (elementInfo != null)
            {
                // The class is chosen by the enumeration tag alone, and the Type stored in the
                // info is not read here. A new element type therefore needs its own enumeration
                // value and a case below, or creation ends in the exception.
                switch (elementInfo.ClassNameEnumeration)
                {
                    // Numbered names such as Point1Type or PlanElement5Type are separate types
                    // with their own cases, so each tag must map to exactly its own constructor.
                    case ClassNameEnumeration.PlanElemntCommonType:
                        return new PlanElemntCommonType(elementInfo);
                    case ClassNameEnumeration.ColorType:
                        return new ColorType(elementInfo);
                    case ClassNameEnumeration.ShapeType:
                        return new ShapeType(elementInfo);
                    case ClassNameEnumeration.PointType:
                        return new PointType(elementInfo);
                    case ClassNameEnumeration.RectangleType:
                        return new RectangleType(elementInfo);
                    case ClassNameEnumeration.PolygonType:
                        return new PolygonType(elementInfo);
                    case ClassNameEnumeration.Point1Type:
                        return new Point1Type(elementInfo);
                    case ClassNameEnumeration.CircleType:
                        return new CircleType(elementInfo);
                    case ClassNameEnumeration.EllipseType:
                        return new EllipseType(elementInfo);
                    case ClassNameEnumeration.LineType:
                        return new LineType(elementInfo);
                    case ClassNameEnumeration.LabelOffsetType:
                        return new LabelOffsetType(elementInfo);
                    case ClassNameEnumeration.PlacementType:
                        return new PlacementType(elementInfo);
                    case ClassNameEnumeration.ProjectRoot:
                        return new ProjectRoot(elementInfo);
                    case ClassNameEnumeration.BuildingType:
                        return new BuildingType(elementInfo);
                    case ClassNameEnumeration.FloorType:
                        return new FloorType(elementInfo);
                    case ClassNameEnumeration.Rectangle1Type:
                        return new Rectangle1Type(elementInfo);
                    case ClassNameEnumeration.RoomType:
                        return new RoomType(elementInfo);
                    case ClassNameEnumeration.PlanElementType:
                        return new PlanElementType(elementInfo);
                    case ClassNameEnumeration.LightFixtureType:
                        return new LightFixtureType(elementInfo);
                    case ClassNameEnumeration.PlanElement1Type:
                        return new PlanElement1Type(elementInfo);
                    case ClassNameEnumeration.HelperLineType:
                        return new HelperLineType(elementInfo);
                    case ClassNameEnumeration.PlanElement2Type:
                        return new PlanElement2Type(elementInfo);
                    case ClassNameEnumeration.RoomDoorType:
                        return new RoomDoorType(elementInfo);
                    case ClassNameEnumeration.PlanElement3Type:
                        return new PlanElement3Type(elementInfo);
                    case ClassNameEnumeration.RoomWindowType:
                        return new RoomWindowType(elementInfo);
                    case ClassNameEnumeration.PlanElement4Type:
                        return new PlanElement4Type(elementInfo);
                    case ClassNameEnumeration.VirtualDeviceType:
                        return new VirtualDeviceType(elementInfo);
                    case ClassNameEnumeration.PlanElement5Type:
                        return new PlanElement5Type(elementInfo);
                    case ClassNameEnumeration.StubType:
                        return new StubType(elementInfo);
                    case ClassNameEnumeration.DeviceConnectionType:
                        return new DeviceConnectionType(elementInfo);
                    case ClassNameEnumeration.FunctionConnectionType:
                        return new FunctionConnectionType(elementInfo);
                    case ClassNameEnumeration.ParameterValueType:
                        return new ParameterValueType(elementInfo);
                    case ClassNameEnumeration.DeviceType:
                        return new DeviceType(elementInfo);
                    case ClassNameEnumeration.DeviceStubType:
                        return new DeviceStubType(elementInfo);
                    case ClassNameEnumeration.DaliDeviceType:
                        return new DaliDeviceType(elementInfo);
                    case ClassNameEnumeration.SolrodorConfigValuesType:
                        return new SolrodorConfigValuesType(elementInfo);
                    case ClassNameEnumeration.ParameterValue1Type:
                        return new ParameterValue1Type(elementInfo);
                    case ClassNameEnumeration.DeviceStateType:
                        return new DeviceStateType(elementInfo);
                    case ClassNameEnumeration.GroupType:
                        return new GroupType(elementInfo);
                    case ClassNameEnumeration.VirtualDevice1Type:
                        return new VirtualDevice1Type(elementInfo);
                    case ClassNameEnumeration.FunctionType:
                        return new FunctionType(elementInfo);
                    case ClassNameEnumeration.FunctionStubType:
                        return new FunctionStubType(elementInfo);
                    case ClassNameEnumeration.Group1Type:
                        return new Group1Type(elementInfo);
                    case ClassNameEnumeration.VirtualDevice2Type:
                        return new VirtualDevice2Type(elementInfo);
                    case ClassNameEnumeration.FunctionConnection1Type:
                        return new FunctionConnection1Type(elementInfo);
                    case ClassNameEnumeration.VirtualDeviceConnectionType:
                        return new VirtualDeviceConnectionType(elementInfo);
                    case ClassNameEnumeration.ParameterValue2Type:
                        return new ParameterValue2Type(elementInfo);
                    case ClassNameEnumeration.KnxGroupType:
                        return new KnxGroupType(elementInfo);
                }
            }
            
            // throw an exception
            throw new XmlLib.XmlLibException("unexpected class type");
        }
    }
}
