/*
 * Top-level element of a project file: it owns the attribute set of ProjectRootAttributeList and
 * twelve child lists, one per kind of plan object, from buildings and floors down to devices,
 * groups, functions and KNX groups. Both constructors create the same lists with the same usage
 * and bounds and register them in _alElementList in one fixed order. New objects are made through
 * the AddNew methods, each forwarding to its list, and existing ones are reached through the list
 * properties. Only the constructor taking element infos also creates the text value.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class ProjectRoot : CustomElementBase
    {
        #region Declaration
        /// <summary>
        /// Each list field is set once per constructor; the properties and AddNew methods below
        /// always go through these same instances.
        /// </summary>
        protected BuildingTypeList _listBuildingType;
        protected FloorTypeList _listFloorType;
        protected RoomTypeList _listRoomType;
        protected LightFixtureTypeList _listLightFixtureType;
        protected HelperLineTypeList _listHelperLineType;
        protected RoomDoorTypeList _listRoomDoorType;
        protected RoomWindowTypeList _listRoomWindowType;
        protected VirtualDeviceTypeList _listVirtualDeviceType;
        protected DeviceTypeList _listDeviceType;
        protected GroupTypeList _listGroupType;
        protected FunctionTypeList _listFunctionType;
        protected KnxGroupTypeList _listKnxGroupType;
        #endregion Declaration
        #region Constructors

        /// <summary>
        /// ProjectRoot
        /// </summary>
        public ProjectRoot()
            : base("", "ProjectRoot", "", ClassNameEnumeration.ProjectRoot)
        {
            // The attribute list is bound to this root and holds the version, passwords, project
            // type and other project-wide settings.
            _attributeList = new ProjectRootAttributeList(this);

            // Building and Floor are the only required lists; the ten others are optional, and
            // every list is given bounds of 1..1.
            _listBuildingType = new BuildingTypeList("", "Building", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listFloorType = new FloorTypeList("", "Floor", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listRoomType = new RoomTypeList("", "Room", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listLightFixtureType = new LightFixtureTypeList("", "LightFixture", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listHelperLineType = new HelperLineTypeList("", "HelperLine", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listRoomDoorType = new RoomDoorTypeList("", "RoomDoor", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listRoomWindowType = new RoomWindowTypeList("", "RoomWindow", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            // VirtualDevice and Device are separate lists with separate element names, so the two
            // kinds never share an AddNew method.
            _listVirtualDeviceType = new VirtualDeviceTypeList("", "VirtualDevice", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listDeviceType = new DeviceTypeList("", "Device", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listGroupType = new GroupTypeList("", "Group", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listFunctionType = new FunctionTypeList("", "Function", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            // KnxGroup is created in every project, whatever ProjectType says; nothing here ties
            // its presence to the Knx setting.
            _listKnxGroupType = new KnxGroupTypeList("", "KnxGroup", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            // Capacity 12 matches the lists added below; both constructors register them in the
            // same order, Building, Floor, Room and onward to KnxGroup.
            _alElementList = new List<ListBase>(12);
            _alElementList.Add(_listBuildingType);
            _alElementList.Add(_listFloorType);
            _alElementList.Add(_listRoomType);
            _alElementList.Add(_listLightFixtureType);
            _alElementList.Add(_listHelperLineType);
            _alElementList.Add(_listRoomDoorType);
            _alElementList.Add(_listRoomWindowType);
            _alElementList.Add(_listVirtualDeviceType);
            _alElementList.Add(_listDeviceType);
            _alElementList.Add(_listGroupType);
            _alElementList.Add(_listFunctionType);
            _alElementList.Add(_listKnxGroupType);
        }
        /// <summary>
        /// ProjectRoot
        /// </summary>
        public ProjectRoot(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.ProjectRoot)
        {
            // This constructor differs from the parameterless one only by also creating _value
            // from elementInfos' default value and usage.
            _attributeList = new ProjectRootAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

            // The child lists here repeat the parameterless constructor exactly; a change to one
            // list's usage or bounds has to be made in both places to keep the two construction
            // paths alike.
            _listBuildingType = new BuildingTypeList("", "Building", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listFloorType = new FloorTypeList("", "Floor", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listRoomType = new RoomTypeList("", "Room", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listLightFixtureType = new LightFixtureTypeList("", "LightFixture", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listHelperLineType = new HelperLineTypeList("", "HelperLine", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listRoomDoorType = new RoomDoorTypeList("", "RoomDoor", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listRoomWindowType = new RoomWindowTypeList("", "RoomWindow", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listVirtualDeviceType = new VirtualDeviceTypeList("", "VirtualDevice", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listDeviceType = new DeviceTypeList("", "Device", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listGroupType = new GroupTypeList("", "Group", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listFunctionType = new FunctionTypeList("", "Function", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listKnxGroupType = new KnxGroupTypeList("", "KnxGroup", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _alElementList = new List<ListBase>(12);
            _alElementList.Add(_listBuildingType);
            _alElementList.Add(_listFloorType);
            _alElementList.Add(_listRoomType);
            _alElementList.Add(_listLightFixtureType);
            _alElementList.Add(_listHelperLineType);
            _alElementList.Add(_listRoomDoorType);
            _alElementList.Add(_listRoomWindowType);
            _alElementList.Add(_listVirtualDeviceType);
            _alElementList.Add(_listDeviceType);
            _alElementList.Add(_listGroupType);
            _alElementList.Add(_listFunctionType);
            _alElementList.Add(_listKnxGroupType);
        }
        #endregion Constructors

        #region ListElementMethods

        /// <summary>
        /// Each AddNew method is a one-line forward to the matching list and returns the object
        /// that list creates; no extra checks happen at this level.
        /// </summary>
        public BuildingType AddNewBuilding()
        {
            return _listBuildingType.AddNewBuilding();
        }

        /// <summary>
        /// AddNewFloor adds to the single root-level floor list; this class does not nest floors
        /// under buildings.
        /// </summary>
        public FloorType AddNewFloor()
        {
            return _listFloorType.AddNewFloor();
        }

        public RoomType AddNewRoom()
        {
            return _listRoomType.AddNewRoom();
        }

        public LightFixtureType AddNewLightFixture()
        {
            return _listLightFixtureType.AddNewLightFixture();
        }

        public HelperLineType AddNewHelperLine()
        {
            return _listHelperLineType.AddNewHelperLine();
        }

        public RoomDoorType AddNewRoomDoor()
        {
            return _listRoomDoorType.AddNewRoomDoor();
        }

        public RoomWindowType AddNewRoomWindow()
        {
            return _listRoomWindowType.AddNewRoomWindow();
        }

        public VirtualDeviceType AddNewVirtualDevice()
        {
            return _listVirtualDeviceType.AddNewVirtualDevice();
        }

        public DeviceType AddNewDevice()
        {
            return _listDeviceType.AddNewDevice();
        }

        public GroupType AddNewGroup()
        {
            return _listGroupType.AddNewGroup();
        }

        public FunctionType AddNewFunction()
        {
            return _listFunctionType.AddNewFunction();
        }

        /// <summary>
        /// AddNewKnxGroup adds a KNX group regardless of the project type attribute.
        /// </summary>
        public KnxGroupType AddNewKnxGroup()
        {
            return _listKnxGroupType.AddNewKnxGroup();
        }

        #endregion ListElementMethods

        #region ListElementPropery
        /// <summary>
        /// The list properties are read-only and return the live list objects, so changes made
        /// through them affect this root directly.
        /// </summary>
        public BuildingTypeList Building
        {
            get { return _listBuildingType; }
        }
        public FloorTypeList Floor
        {
            get { return _listFloorType; }
        }
        public RoomTypeList Room
        {
            get { return _listRoomType; }
        }
        public LightFixtureTypeList LightFixture
        {
            get { return _listLightFixtureType; }
        }
        public HelperLineTypeList HelperLine
        {
            get { return _listHelperLineType; }
        }
        public RoomDoorTypeList RoomDoor
        {
            get { return _listRoomDoorType; }
        }
        public RoomWindowTypeList RoomWindow
        {
            get { return _listRoomWindowType; }
        }
        public VirtualDeviceTypeList VirtualDevice
        {
            get { return _listVirtualDeviceType; }
        }
        public DeviceTypeList Device
        {
            get { return _listDeviceType; }
        }
        public GroupTypeList Group
        {
            get { return _listGroupType; }
        }
        public FunctionTypeList Function
        {
            get { return _listFunctionType; }
        }
        public KnxGroupTypeList KnxGroup
        {
            get { return _listKnxGroupType; }
        }
        #endregion ListElementPropery

        #region AttributesProperties

        /// <summary>
        /// Value returns _value cast to XmlAttribString; of the two constructors here, only the
        /// element-infos one assigns it.
        /// </summary>
        public XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }
        /// <summary>
        /// The setter replaces the whole attribute list; callers should assign a
        /// ProjectRootAttributeList, since the getter casts back to that type.
        /// </summary>
        public ProjectRootAttributeList Attributes
        {
            get { return (ProjectRootAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
        #endregion AttributesProperties
    }
}
