/*
 * Holds the nine XML attributes of a Placement element. Four are optional IDREF references to a
 * building, floor, room and light fixture. The other five describe a door placement: a boolean
 * flag that defaults to "false", an orientation, an integer line index, and start and end doubles.
 * The constructor creates each attribute bound to the owning element rather than to this list,
 * then registers all nine in the inherited ListOfAttributes in a fixed order. The properties hand
 * out the attribute objects themselves, so callers read and set values on those objects.
 */
#pragma warning disable 1591
namespace XmlLibraryProject
{
    using XmlLib;

    /// <summary>
    /// Class generated for the element 'PlacementTypeAttributeList'. 
    /// </summary>
    public class PlacementTypeAttributeList: XmlLib.AttributeList
    {

        /// <summary>
        /// The four reference attributes are typed "IDREF", use Optional usage and have an empty
        /// default, so an element may carry any subset of them.
        /// </summary>
        private XmlLib.XmlAttribRefId _attrBuildingIdRef;
        private XmlLib.XmlAttribRefId _attrFloorIdRef;
        private XmlLib.XmlAttribRefId _attrRoomIdRef;
        private XmlLib.XmlAttribRefId _attrLightFixtureIdRef;
        /// <summary>
        /// The XML attribute name is exactly "RoomDoorPlacemennt". Documents are read and written
        /// under this literal, so changing the spelling here changes the document format.
        /// </summary>
        private XmlLib.XmlAttribBoolean _attrRoomDoorPlacemennt;
        private XmlAttribRoomDoorOrientationEnum _attrRoomDoorOrientation;
        /// <summary>
        /// The line index is an xs:int, and the start and end values are xs:double. All three are
        /// Optional with no default, so a door entry may omit them.
        /// </summary>
        private XmlLib.XmlAttribInteger _attrRoomDoorLineIndex;
        private XmlLib.XmlAttribDouble _attrRoomDoorStart;
        private XmlLib.XmlAttribDouble _attrRoomDoorEnd;

        /// <summary>
        /// The same parent element is passed to the base class and to every attribute constructor,
        /// which binds each attribute to that element.
        /// </summary>
        public PlacementTypeAttributeList(XmlLib.ElementBase parent) : base(parent)
        {
            _attrBuildingIdRef = new XmlLib.XmlAttribRefId(parent,"BuildingIdRef"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuOptional
                                        ,"IDREF" );
            _attrFloorIdRef = new XmlLib.XmlAttribRefId(parent,"FloorIdRef"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuOptional
                                        ,"IDREF" );
            _attrRoomIdRef = new XmlLib.XmlAttribRefId(parent,"RoomIdRef"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuOptional
                                        ,"IDREF" );
            _attrLightFixtureIdRef = new XmlLib.XmlAttribRefId(parent,"LightFixtureIdRef"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuOptional
                                        ,"IDREF" );
            // This is the only attribute here with Default usage and a non-empty default
            // ("false"). Every other attribute is Optional with an empty default.
            _attrRoomDoorPlacemennt = new XmlLib.XmlAttribBoolean(parent,"RoomDoorPlacemennt"
                                        ,"false"
                                        ,XmlLib.XmlElementUsage.xuOptionalWithDefaultValue
                                        ,"xs:boolean" );
            // The orientation attribute is given an empty schema type string, unlike the others,
            // which name an xs: type or IDREF.
            _attrRoomDoorOrientation = new XmlAttribRoomDoorOrientationEnum(parent,"RoomDoorOrientation"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuOptional
                                        ,"" );
            _attrRoomDoorLineIndex = new XmlLib.XmlAttribInteger(parent,"RoomDoorLineIndex"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuOptional
                                        ,"xs:int" );
            _attrRoomDoorStart = new XmlLib.XmlAttribDouble(parent,"RoomDoorStart"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuOptional
                                        ,"xs:double" );
            _attrRoomDoorEnd = new XmlLib.XmlAttribDouble(parent,"RoomDoorEnd"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuOptional
                                        ,"xs:double" );
            // The capacity of 9 equals the number of attributes. A new attribute needs its own
            // field, its construction above and an Add call here, or it never appears in
            // ListOfAttributes.
            ListOfAttributes = new System.Collections.Generic.List<XmlLib.XmlAttribBase>(9 );
            ListOfAttributes.Add( _attrBuildingIdRef );
            ListOfAttributes.Add( _attrFloorIdRef );
            ListOfAttributes.Add( _attrRoomIdRef );
            ListOfAttributes.Add( _attrLightFixtureIdRef );
            ListOfAttributes.Add( _attrRoomDoorPlacemennt );
            ListOfAttributes.Add( _attrRoomDoorOrientation );
            ListOfAttributes.Add( _attrRoomDoorLineIndex );
            ListOfAttributes.Add( _attrRoomDoorStart );
            ListOfAttributes.Add( _attrRoomDoorEnd );
        }
		
		
        /// <summary>
        /// The setter replaces only the field. ListOfAttributes still holds the object added in the
        /// constructor, and the other properties below behave the same way.
        /// </summary>
        public XmlAttribRefId BuildingIdRef {
            get { return _attrBuildingIdRef;}
            set { _attrBuildingIdRef = value;}			
        }

        public XmlAttribRefId FloorIdRef {
            get { return _attrFloorIdRef;}
            set { _attrFloorIdRef = value;}			
        }

        public XmlAttribRefId RoomIdRef {
            get { return _attrRoomIdRef;}
            set { _attrRoomIdRef = value;}			
        }

        public XmlAttribRefId LightFixtureIdRef {
            get { return _attrLightFixtureIdRef;}
            set { _attrLightFixtureIdRef = value;}			
        }

        public XmlAttribBoolean RoomDoorPlacemennt {
            get { return _attrRoomDoorPlacemennt;}
            set { _attrRoomDoorPlacemennt = value;}			
        }

        public XmlAttribRoomDoorOrientationEnum RoomDoorOrientation {
            get { return _attrRoomDoorOrientation;}
            set { _attrRoomDoorOrientation = value;}			
        }

        public XmlAttribInteger RoomDoorLineIndex {
            get { return _attrRoomDoorLineIndex;}
            set { _attrRoomDoorLineIndex = value;}			
        }

        public XmlAttribDouble RoomDoorStart {
            get { return _attrRoomDoorStart;}
            set { _attrRoomDoorStart = value;}			
        }

        public XmlAttribDouble RoomDoorEnd {
            get { return _attrRoomDoorEnd;}
            set { _attrRoomDoorEnd = value;}			
        }
    }
}
#pragma warning restore 1591
