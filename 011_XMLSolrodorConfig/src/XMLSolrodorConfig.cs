/*
 * Maps the elements of a lighting configuration XML document onto typed objects built on XmlLib's
 * element, list and attribute base classes. Each element class owns an attribute list, which
 * builds one typed attribute object per XML attribute from its name, default text, usage and
 * schema type string. An element class may also own child lists, and each list class registers one
 * element-info record that names the child element, its class tag and its occurrence bounds. To
 * build a child by name, CustomListBase.CreateObject looks up that record and switches on its
 * class tag to construct the matching element class, passing the record along. XmlAttribActionEnum
 * converts the Action attribute between XML text and an enum by position in a parallel string
 * table.
 */
namespace XMLSolrodorConfig {
    using System;
    using XmlLib;
    
    /// <summary>
    /// Holds one Action attribute value as an enum and converts it to and from XML text through
    /// ActionString; the current and default values are kept apart so the base can request either
    /// one as text.
    /// </summary>
    public class XmlAttribActionEnum : XmlAttribBase {
        /// <summary>
        /// Member order matters: each member's integer value is its index into ActionString, so
        /// adding, removing or reordering a member needs the same change in that array.
        /// </summary>
        public enum ActionEnumeration {
            
            /// <summary>
            /// First member, so both fields hold it when no default text is given, and parsing any
            /// text that is not in ActionString gives it.
            /// </summary>
            None,
            
            DimmDown,
            
            DimmUp,
            
            DimmUpDown,
            
            Oel,
            
            Off,
            
            On,
            
            StoreScene,
            
            Toggle,
            
            StoreRegulationLevel,
            
            NoAction,
            
            OnOffToggle,
            
            OnTimedT1,
            
            OnTimedT2,
            
            RegulationOn,
            
            RegulationOff,
            
            ToggleRegulationValue,
            
            Up,
            
            Down,
            
            UpTimed,
            
            DownTimed,
            
            Stop,
            
            CallSzene,
            
            SetLightLevel,
            
            SetZero,
            
            SwitchOff,
            
            ToggleLastLevel,
            
            ToggleUpDown,
        }
        
        /// <summary>
        /// Current value, replaced either by parsing in ConvertToValue or through the Value setter.
        /// </summary>
        private XmlAttribActionEnum.ActionEnumeration _eAction;
        
        /// <summary>
        /// Fixed at construction; stays None when the constructor gets empty default text.
        /// </summary>
        private readonly XmlAttribActionEnum.ActionEnumeration _eActionDefault;
        
        /// <summary>
        /// Parallel to ActionEnumeration: entry i is the exact XML text for the member whose value
        /// is i, so index 7 is StoreScene.
        /// </summary>
        private readonly string[] ActionString = new string[] {
                "None",
                "DimmDown",
                "DimmUp",
                "DimmUpDown",
                "Oel",
                "Off",
                "On",
                "StoreScene",
                "Toggle",
                "StoreRegulationLevel",
                "NoAction",
                "OnOffToggle",
                "OnTimedT1",
                "OnTimedT2",
                "RegulationOn",
                "RegulationOff",
                "ToggleRegulationValue",
                "Up",
                "Down",
                "UpTimed",
                "DownTimed",
                "Stop",
                "CallSzene",
                "SetLightLevel",
                "SetZero",
                "SwitchOff",
                "ToggleLastLevel",
                "ToggleUpDown"};
        
        /// <summary>
        /// Registers the attribute with the base as a string enumeration, then seeds both values
        /// from the default text, so an attribute that is never assigned still reports its default.
        /// </summary>
        public XmlAttribActionEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString) : 
                base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString) {
            // Empty default text skips parsing and leaves both fields at None; non-empty text that
            // matches no entry also gives None, through ConvertToEnum.
            if ((sDefaultValue != "")) {
                _eActionDefault = this.ConvertToEnum(sDefaultValue);
                _eAction = _eActionDefault;
            }
            base.SetIsEnum();
        }
        
        /// <summary>
        /// Parses incoming XML text without throwing: unrecognised text such as "Dimup" reads back
        /// as None.
        /// </summary>
        protected override void ConvertToValue(string value) {
            _eAction = this.ConvertToEnum(value);
        }
        
        /// <summary>
        /// Produces the text written for the current value by looking it up in the array with the
        /// enum's integer.
        /// </summary>
        protected override string ConvertValueToString() {
            return this.ConvertToString(_eAction);
        }
        
        protected override string ConvertDefaultValueToString() {
            return this.ConvertToString(_eActionDefault);
        }
        
        /// <summary>
        /// Typed access to the current value; the setter calls ValueGetsValue on every assignment,
        /// before the field changes, even when the new value equals the old one.
        /// </summary>
        public XmlAttribActionEnum.ActionEnumeration Value {
            get {
                return _eAction;
            }
            set {
                base.ValueGetsValue();
                _eAction = value;
            }
        }
        
        public XmlAttribActionEnum.ActionEnumeration DefaultValue {
            get {
                return _eActionDefault;
            }
        }
        
        /// <summary>
        /// Returns the same ActionString instance on every call, listing the allowed texts in enum
        /// order.
        /// </summary>
        public override string[] GetEnumeration() {
            return ActionString;
        }
        
        /// <summary>
        /// Indexes ActionString with the enum's integer, e.g. StoreScene (7) gives "StoreScene"; a
        /// value cast from an integer outside 0 to 9 makes the array access throw
        /// IndexOutOfRangeException.
        /// </summary>
        private string ConvertToString(XmlAttribActionEnum.ActionEnumeration e) {
            return ActionString[((int)(e))];
        }
        
        /// <summary>
        /// Linear scan using ordinal, case-sensitive string equality; the index of the first match
        /// is cast back to the enum, so "DimmUp" returns at i = 2 while "dimmup" falls through to
        /// None.
        /// </summary>
        private XmlAttribActionEnum.ActionEnumeration ConvertToEnum(string s) {
            for (int i=0; (i < ActionString.GetLength(0)); i = (i + 1)) {
                if ((s == ActionString[i])) {
                    return ((XmlAttribActionEnum.ActionEnumeration)(i));
                }
            }
            // Reached for any unmatched text, including null, since no entry equals null.
            return XmlAttribActionEnum.ActionEnumeration.None;
        }
    }
    
    /// <summary>
    /// Supplies CreateObject for every list type in this model; each subclass only registers the
    /// CustomListElementInfos record that the switch reads.
    /// </summary>
    public abstract class CustomListBase : ListBase {
        
        /// <summary>
        /// minOccurs and maxOccurs go to the base unchanged; they are kept apart from the bounds
        /// stored in each registered element info.
        /// </summary>
        public CustomListBase(ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs) {
        }
        
        /// <summary>
        /// Looks up the info registered for the element name and constructs the class its
        /// ClassNameEnumeration names, handing the info over so the new element takes its name,
        /// default value and usage from it.
        /// </summary>
        public override ElementBase CreateObject(string sElementName) {
            CustomListElementInfos tCustomListElementInfo = (this.GetElementInfo(sElementName) as CustomListElementInfos);
            // A name with no registered info, or info that is not a CustomListElementInfos, makes
            // the as-cast yield null and leads to the exception, as does a class tag with no case.
            if ((tCustomListElementInfo != null)) {
                // Every element class needs both a case here and a matching ClassNameEnumeration
                // member; without them, creating it through a list throws.
                switch (tCustomListElementInfo.ClassNameEnumeration) {
                    case ClassNameEnumeration.SolrodorConfig:
                        return new SolrodorConfig(tCustomListElementInfo);
                    case ClassNameEnumeration.DevicesType:
                        return new DevicesType(tCustomListElementInfo);
                    case ClassNameEnumeration.PortType:
                        return new PortType(tCustomListElementInfo);
                    case ClassNameEnumeration.BallastType:
                        return new BallastType(tCustomListElementInfo);
                    case ClassNameEnumeration.DeviceTypeGenericType:
                        return new DeviceTypeGenericType(tCustomListElementInfo);
                    case ClassNameEnumeration.DeviceType0Type:
                        return new DeviceType0Type(tCustomListElementInfo);
                    case ClassNameEnumeration.DeviceType7Type:
                        return new DeviceType7Type(tCustomListElementInfo);
                    case ClassNameEnumeration.TestDeviceType1000Type:
                        return new TestDeviceType1000Type(tCustomListElementInfo);
                    case ClassNameEnumeration.TestDeviceType1001Type:
                        return new TestDeviceType1001Type(tCustomListElementInfo);
                    case ClassNameEnumeration.CouplerDeviceType:
                        return new CouplerDeviceType(tCustomListElementInfo);
                    case ClassNameEnumeration.CouplerType:
                        return new CouplerType(tCustomListElementInfo);
                    case ClassNameEnumeration.GroupType:
                        return new GroupType(tCustomListElementInfo);
                    case ClassNameEnumeration.DeviceType:
                        return new DeviceType(tCustomListElementInfo);
                    case ClassNameEnumeration.SceneType:
                        return new SceneType(tCustomListElementInfo);
                    case ClassNameEnumeration.Ballast1Type:
                        return new Ballast1Type(tCustomListElementInfo);
                    case ClassNameEnumeration.FunctionType:
                        return new FunctionType(tCustomListElementInfo);
                    case ClassNameEnumeration.Group1Type:
                        return new Group1Type(tCustomListElementInfo);
                    case ClassNameEnumeration.Coupler1Type:
                        return new Coupler1Type(tCustomListElementInfo);
                    case ClassNameEnumeration.ActionType:
                        return new ActionType(tCustomListElementInfo);
                    case ClassNameEnumeration.ActionItemType:
                        return new ActionItemType(tCustomListElementInfo);
                }
            }
            throw new XmlLibException("unexpected class type");
        }
    }
    
    /// <summary>
    /// Typed wrapper over the base list that holds ActionItem children and casts the stored items
    /// to ActionItemType.
    /// </summary>
    public class ActionItemTypeList : CustomListBase {
        
        /// <summary>
        /// The single element info this list registers; its ElementName is the name the Add and New
        /// methods pass to the base.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;
        
        public ActionItemTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs) {
            // The info allows 1 to int.MaxValue occurrences and carries the ActionItemType tag,
            // which selects the ActionItemType case in CreateObject.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ActionItemType, sPrefix, sElementName, sNamespaceURI, typeof(ActionItemType), sDefaultValue, elementUsage, 1, int.MaxValue);
            this.AddElementInfo(_listElementInfo);
        }
        
        /// <summary>
        /// Reads index 0, so the list must hold at least one item.
        /// </summary>
        public ActionItemType First {
            get {
                return ((ActionItemType)(_list[0]));
            }
        }
        
        /// <summary>
        /// Returns item i cast to ActionItemType; i must lie within the list's current count.
        /// </summary>
        public ActionItemType this[int i] {
            get {
                return ((ActionItemType)(_list[i]));
            }
        }
        
        /// <summary>
        /// Creates an element through the base's AddNewObject, using this list's registered name,
        /// and casts the result so the caller can fill in its attributes.
        /// </summary>
        public ActionItemType AddNewActionItem() {
            return ((ActionItemType)(this.AddNewObject(_listElementInfo.ElementName)));
        }
        
        /// <summary>
        /// Uses the same registered name but goes through the base's NewObject instead of
        /// AddNewObject; what each does with the list is decided by the base.
        /// </summary>
        public ActionItemType NewActionItem() {
            return ((ActionItemType)(this.NewObject(_listElementInfo.ElementName)));
        }
    }
    
    /// <summary>
    /// Builds and owns the 19 typed attributes an ActionItem element can carry: Id and Action use
    /// ForTag usage, the regulation tuning values are Optional with defaults, and the rest use
    /// ForTextOnly.
    /// </summary>
    public class ActionItemTypeAttributeList : AttributeList {
        
        private XmlAttribId _attrId;
        
        private XmlAttribActionEnum _attrAction;
        
        private XmlAttribString _attrType;
        
        private XmlAttribRefId _attrReferenceBallast;
        
        private XmlAttribRefId _attrScene;
        
        private XmlAttribString _attrOel;
        
        private XmlAttribRegulationEnum _attrRegulation;
        
        private XmlAttribRefId _attrSensor;
        
        private XmlAttribInteger _attrWaitTime;
        
        private XmlAttribInteger _attrFadeInTime;
        
        private XmlAttribInteger _attrFadeOutTime;
        
        /// <summary>
        /// RegulationStart and RegulationSetPoint are floats defaulting to 50 and 30, while the
        /// integer regulation values default to -1.
        /// </summary>
        private XmlAttribFloat _attrRegulationStart;
        
        private XmlAttribInteger _attrRegulationTolerance;
        
        private XmlAttribInteger _attrRegulationToleranceCount;
        
        private XmlAttribInteger _attrRegulationDaylightCorrection;
        
        private XmlAttribInteger _attrRegulationParam1;
        
        private XmlAttribInteger _attrRegulationParam2;
        
        private XmlAttribFloat _attrRegulationSetPoint;
        
        private XmlAttribFloat _attrLightLevel;
        
        /// <summary>
        /// Each attribute is built with this list's parent element, its XML name, default text,
        /// usage and schema type string; an empty string is passed wherever no schema type is
        /// given.
        /// </summary>
        public ActionItemTypeAttributeList(ElementBase parent) : 
                base(parent) {
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            // Empty default text leaves Action at None until it is parsed or set; only the texts
            // in ActionString are recognised.
            _attrAction = new XmlAttribActionEnum(parent, "Action", "", XmlElementUsage.xuRequired, "");
            _attrType = new XmlAttribString(parent, "Type", "", XmlElementUsage.xuOptional, "");
            _attrReferenceBallast = new XmlAttribRefId(parent, "ReferenceBallast", "", XmlElementUsage.xuOptional, "xs:IDREF");
            _attrScene = new XmlAttribRefId(parent, "Scene", "", XmlElementUsage.xuOptional, "xs:IDREF");
            _attrOel = new XmlAttribString(parent, "Oel", "", XmlElementUsage.xuOptional, "xs:string");
            _attrRegulation = new XmlAttribRegulationEnum(parent, "Regulation", "", XmlElementUsage.xuOptional, "");
            _attrSensor = new XmlAttribRefId(parent, "Sensor", "", XmlElementUsage.xuOptional, "xs:IDREF");
            _attrWaitTime = new XmlAttribInteger(parent, "WaitTime", "", XmlElementUsage.xuOptional, "xs:int");
            _attrFadeInTime = new XmlAttribInteger(parent, "FadeInTime", "", XmlElementUsage.xuOptional, "");
            _attrFadeOutTime = new XmlAttribInteger(parent, "FadeOutTime", "", XmlElementUsage.xuOptional, "");
            // The numeric defaults are passed as text and converted by XmlAttribFloat, or by
            // XmlAttribInteger for the -1 values that follow.
            _attrRegulationStart = new XmlAttribFloat(parent, "RegulationStart", "50", XmlElementUsage.xuOptional, "");
            _attrRegulationTolerance = new XmlAttribInteger(parent, "RegulationTolerance", "-1", XmlElementUsage.xuOptional, "xs:int");
            _attrRegulationToleranceCount = new XmlAttribInteger(parent, "RegulationToleranceCount", "-1", XmlElementUsage.xuOptional, "xs:int");
            _attrRegulationDaylightCorrection = new XmlAttribInteger(parent, "RegulationDaylightCorrection", "-1", XmlElementUsage.xuOptional, "xs:int");
            _attrRegulationParam1 = new XmlAttribInteger(parent, "RegulationParam1", "-1", XmlElementUsage.xuOptional, "xs:int");
            _attrRegulationParam2 = new XmlAttribInteger(parent, "RegulationParam2", "-1", XmlElementUsage.xuOptional, "xs:int");
            _attrRegulationSetPoint = new XmlAttribFloat(parent, "RegulationSetPoint", "30", XmlElementUsage.xuOptional, "");
            _attrLightLevel = new XmlAttribFloat(parent, "LightLevel", "", XmlElementUsage.xuOptional, "");
            // The capacity of 19 matches the number of attributes added below, and the Add order
            // sets their order in ListOfAttributes.
            this.ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(19);
            this.ListOfAttributes.Add(_attrId);
            this.ListOfAttributes.Add(_attrAction);
            this.ListOfAttributes.Add(_attrType);
            this.ListOfAttributes.Add(_attrReferenceBallast);
            this.ListOfAttributes.Add(_attrScene);
            this.ListOfAttributes.Add(_attrOel);
            this.ListOfAttributes.Add(_attrRegulation);
            this.ListOfAttributes.Add(_attrSensor);
            this.ListOfAttributes.Add(_attrWaitTime);
            this.ListOfAttributes.Add(_attrFadeInTime);
            this.ListOfAttributes.Add(_attrFadeOutTime);
            this.ListOfAttributes.Add(_attrRegulationStart);
            this.ListOfAttributes.Add(_attrRegulationTolerance);
            this.ListOfAttributes.Add(_attrRegulationToleranceCount);
            this.ListOfAttributes.Add(_attrRegulationDaylightCorrection);
            this.ListOfAttributes.Add(_attrRegulationParam1);
            this.ListOfAttributes.Add(_attrRegulationParam2);
            this.ListOfAttributes.Add(_attrRegulationSetPoint);
            this.ListOfAttributes.Add(_attrLightLevel);
        }
        
        /// <summary>
        /// Each property exposes the attribute object, not its value; read or change the value
        /// through that object, e.g. Attributes.Action.Value = ActionEnumeration.On.
        /// </summary>
        public XmlAttribId Id {
            get {
                return _attrId;
            }
            set {
                _attrId = value;
            }
        }
        
        public XmlAttribActionEnum Action {
            get {
                return _attrAction;
            }
            set {
                _attrAction = value;
            }
        }
        
        public XmlAttribString Type {
            get {
                return _attrType;
            }
            set {
                _attrType = value;
            }
        }
        
        public XmlAttribRefId ReferenceBallast {
            get {
                return _attrReferenceBallast;
            }
            set {
                _attrReferenceBallast = value;
            }
        }
        
        public XmlAttribRefId Scene {
            get {
                return _attrScene;
            }
            set {
                _attrScene = value;
            }
        }
        
        public XmlAttribString Oel {
            get {
                return _attrOel;
            }
            set {
                _attrOel = value;
            }
        }
        
        public XmlAttribRegulationEnum Regulation {
            get {
                return _attrRegulation;
            }
            set {
                _attrRegulation = value;
            }
        }
        
        public XmlAttribRefId Sensor {
            get {
                return _attrSensor;
            }
            set {
                _attrSensor = value;
            }
        }
        
        public XmlAttribInteger WaitTime {
            get {
                return _attrWaitTime;
            }
            set {
                _attrWaitTime = value;
            }
        }
        
        public XmlAttribInteger FadeInTime {
            get {
                return _attrFadeInTime;
            }
            set {
                _attrFadeInTime = value;
            }
        }
        
        public XmlAttribInteger FadeOutTime {
            get {
                return _attrFadeOutTime;
            }
            set {
                _attrFadeOutTime = value;
            }
        }
        
        public XmlAttribFloat RegulationStart {
            get {
                return _attrRegulationStart;
            }
            set {
                _attrRegulationStart = value;
            }
        }
        
        public XmlAttribInteger RegulationTolerance {
            get {
                return _attrRegulationTolerance;
            }
            set {
                _attrRegulationTolerance = value;
            }
        }
        
        public XmlAttribInteger RegulationToleranceCount {
            get {
                return _attrRegulationToleranceCount;
            }
            set {
                _attrRegulationToleranceCount = value;
            }
        }
        
        public XmlAttribInteger RegulationDaylightCorrection {
            get {
                return _attrRegulationDaylightCorrection;
            }
            set {
                _attrRegulationDaylightCorrection = value;
            }
        }
        
        public XmlAttribInteger RegulationParam1 {
            get {
                return _attrRegulationParam1;
            }
            set {
                _attrRegulationParam1 = value;
            }
        }
        
        public XmlAttribInteger RegulationParam2 {
            get {
                return _attrRegulationParam2;
            }
            set {
                _attrRegulationParam2 = value;
            }
        }
        
        public XmlAttribFloat RegulationSetPoint {
            get {
                return _attrRegulationSetPoint;
            }
            set {
                _attrRegulationSetPoint = value;
            }
        }
        
        public XmlAttribFloat LightLevel {
            get {
                return _attrLightLevel;
            }
            set {
                _attrLightLevel = value;
            }
        }
    }
    
    /// <summary>
    /// Adds a ClassNameEnumeration tag to XmlLib's element base, so each element object records
    /// which class of this model it belongs to.
    /// </summary>
    public class CustomElementBase : ElementBase {
        
        private ClassNameEnumeration _className;
        
        /// <summary>
        /// Standalone construction from a prefix, an element name and a namespace URI.
        /// </summary>
        public CustomElementBase(string sPrefix, string sElementName, string sNamespaceURI, ClassNameEnumeration tClassNameEnum) : 
                base(sPrefix, sElementName, sNamespaceURI) {
            _className = tClassNameEnum;
        }
        
        /// <summary>
        /// Construction from a list's element info, the path CreateObject uses when it builds a
        /// child.
        /// </summary>
        public CustomElementBase(ListElementInfos elementInfos, ClassNameEnumeration tClassNameEnum) : 
                base(elementInfos) {
            _className = tClassNameEnum;
        }
        
        public ClassNameEnumeration ClassName {
            get {
                return _className;
            }
            set {
                _className = value;
            }
        }
    }
    
    /// <summary>
    /// The ActionItem leaf element: it carries only attributes and, when created through a list, a
    /// text value.
    /// </summary>
    public class ActionItemType : CustomElementBase {
        
        /// <summary>
        /// Standalone constructor with element name ActionItem and empty prefix and namespace;
        /// unlike the list constructor, it does not assign _value.
        /// </summary>
        public ActionItemType() : 
                base("", "ActionItem", "", ClassNameEnumeration.ActionItemType) {
            _attributeList = new ActionItemTypeAttributeList(this);
        }
        
        /// <summary>
        /// The list constructor also builds the text value attribute, named "value", taking its
        /// default text and usage from the element info.
        /// </summary>
        public ActionItemType(ListElementInfos elementInfos) : 
                base(elementInfos, ClassNameEnumeration.ActionItemType) {
            _attributeList = new ActionItemTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }
        
        /// <summary>
        /// Casts the base's _value to XmlAttribString; this class assigns _value only in the list
        /// constructor.
        /// </summary>
        public XmlAttribString Value {
            get {
                return ((XmlAttribString)(_value));
            }
        }
        
        /// <summary>
        /// Typed view of the base's _attributeList; the setter replaces the whole set of attribute
        /// objects at once.
        /// </summary>
        public ActionItemTypeAttributeList Attributes {
            get {
                return ((ActionItemTypeAttributeList)(_attributeList));
            }
            set {
                _attributeList = value;
            }
        }
    }
    
    /// <summary>
    /// Child list of Action elements; its element info allows 0 to int.MaxValue occurrences.
    /// </summary>
    public class ActionTypeList : CustomListBase {
        
        private readonly CustomListElementInfos _listElementInfo;
        
        public ActionTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs) {
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ActionType, sPrefix, sElementName, sNamespaceURI, typeof(ActionType), sDefaultValue, elementUsage, 0, int.MaxValue);
            this.AddElementInfo(_listElementInfo);
        }
        
        public ActionType First {
            get {
                return ((ActionType)(_list[0]));
            }
        }
        
        public ActionType this[int i] {
            get {
                return ((ActionType)(_list[i]));
            }
        }
        
        /// <summary>
        /// Creates an element through the base using the registered element name and casts it to
        /// ActionType.
        /// </summary>
        public ActionType AddNewAction() {
            return ((ActionType)(this.AddNewObject(_listElementInfo.ElementName)));
        }
        
        public ActionType NewAction() {
            return ((ActionType)(this.NewObject(_listElementInfo.ElementName)));
        }
    }
    
    /// <summary>
    /// Attributes of an Action element: Id and Type with ForTag usage and Name with ForTextOnly
    /// usage, none of them with a default.
    /// </summary>
    public class ActionTypeAttributeList : AttributeList {
        
        private XmlAttribId _attrId;
        
        private XmlAttribString _attrType;
        
        private XmlAttribString _attrName;
        
        /// <summary>
        /// The three attribute objects go into ListOfAttributes in Id, Type, Name order, with a
        /// capacity that matches that count.
        /// </summary>
        public ActionTypeAttributeList(ElementBase parent) : 
                base(parent) {
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            _attrType = new XmlAttribString(parent, "Type", "", XmlElementUsage.xuRequired, "");
            _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuOptional, "xs:string");
            this.ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(3);
            this.ListOfAttributes.Add(_attrId);
            this.ListOfAttributes.Add(_attrType);
            this.ListOfAttributes.Add(_attrName);
        }
        
        public XmlAttribId Id {
            get {
                return _attrId;
            }
            set {
                _attrId = value;
            }
        }
        
        public XmlAttribString Type {
            get {
                return _attrType;
            }
            set {
                _attrType = value;
            }
        }
        
        public XmlAttribString Name {
            get {
                return _attrName;
            }
            set {
                _attrName = value;
            }
        }
    }
    
    /// <summary>
    /// Action element that owns one child list of ActionItem elements; both constructors build that
    /// list the same way, and the list-info constructor also creates the text value.
    /// </summary>
    public class ActionType : CustomElementBase {
        
        /// <summary>
        /// Protected, so derived classes can reach the child list directly.
        /// </summary>
        protected ActionItemTypeList _listActionItemType;
        
        public ActionType() : 
                base("", "Action", "", ClassNameEnumeration.ActionType) {
            _attributeList = new ActionTypeAttributeList(this);
            // Created with this element as parent, ForTag usage, and list bounds of 1 and 1 passed
            // to the base list.
            _listActionItemType = new ActionItemTypeList("", "ActionItem", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            // _alElementList holds every child list of this element; its capacity is 1 because
            // ActionItem is the only child list.
            _alElementList = new System.Collections.Generic.List<ListBase>(1);
            _alElementList.Add(_listActionItemType);
        }
        
        public ActionType(ListElementInfos elementInfos) : 
                base(elementInfos, ClassNameEnumeration.ActionType) {
            _attributeList = new ActionTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
            _listActionItemType = new ActionItemTypeList("", "ActionItem", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _alElementList = new System.Collections.Generic.List<ListBase>(1);
            _alElementList.Add(_listActionItemType);
        }
        
        /// <summary>
        /// Delegates to the child list, which creates the new ActionItem through the base using its
        /// registered name.
        /// </summary>
        public ActionItemType AddNewActionItem() {
            return _listActionItemType.AddNewActionItem();
        }
        
        public ActionItemTypeList ActionItem {
            get {
                return _listActionItemType;
            }
        }
        
        public XmlAttribString Value {
            get {
                return ((XmlAttribString)(_value));
            }
        }
        
        public ActionTypeAttributeList Attributes {
            get {
                return ((ActionTypeAttributeList)(_attributeList));
            }
            set {
                _attributeList = value;
            }
        }
    }
    
    /// <summary>
    /// Child list of Ballast elements in the Ballast1Type form; its element info allows 1 to
    /// int.MaxValue occurrences.
    /// </summary>
    public class Ballast1TypeList : CustomListBase {
        
        private readonly CustomListElementInfos _listElementInfo;
        
        public Ballast1TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs) {
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Ballast1Type, sPrefix, sElementName, sNamespaceURI, typeof(Ballast1Type), sDefaultValue, elementUsage, 1, int.MaxValue);
            this.AddElementInfo(_listElementInfo);
        }
        
        public Ballast1Type First {
            get {
                return ((Ballast1Type)(_list[0]));
            }
        }
        
        public Ballast1Type this[int i] {
            get {
                return ((Ballast1Type)(_list[i]));
            }
        }
        
        /// <summary>
        /// Creates an element through the base using the registered name and casts it to
        /// Ballast1Type, the class that CreateObject builds for this list's tag.
        /// </summary>
        public Ballast1Type AddNewBallast() {
            return ((Ballast1Type)(this.AddNewObject(_listElementInfo.ElementName)));
        }
        
        public Ballast1Type NewBallast() {
            return ((Ballast1Type)(this.NewObject(_listElementInfo.ElementName)));
        }
    }
    
    /// <summary>
    /// Attributes of a ballast entry: IdRef, typed xs:IDREF, and an integer Level, both with ForTag
    /// usage and no default.
    /// </summary>
    public class Ballast1TypeAttributeList : AttributeList {
        
        private XmlAttribRefId _attrIdRef;
        
        private XmlAttribInteger _attrLevel;
        
        public Ballast1TypeAttributeList(ElementBase parent) : 
                base(parent) {
            _attrIdRef = new XmlAttribRefId(parent, "IdRef", "", XmlElementUsage.xuRequired, "xs:IDREF");
            _attrLevel = new XmlAttribInteger(parent, "Level", "", XmlElementUsage.xuRequired, "xs:int");
            this.ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(2);
            this.ListOfAttributes.Add(_attrIdRef);
            this.ListOfAttributes.Add(_attrLevel);
        }
        
        public XmlAttribRefId IdRef {
            get {
                return _attrIdRef;
            }
            set {
                _attrIdRef = value;
            }
        }
        
        public XmlAttribInteger Level {
            get {
                return _attrLevel;
            }
            set {
                _attrLevel = value;
            }
        }
    }
    
    /// <summary>
    /// Ballast element in the Ballast1Type form, holding IdRef and Level attributes and no child
    /// lists.
    /// </summary>
    public class Ballast1Type : CustomElementBase {
        
        public Ballast1Type() : 
                base("", "Ballast", "", ClassNameEnumeration.Ballast1Type) {
            _attributeList = new Ballast1TypeAttributeList(this);
        }
        
        public Ballast1Type(ListElementInfos elementInfos) : 
                base(elementInfos, ClassNameEnumeration.Ballast1Type) {
            _attributeList = new Ballast1TypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }
        
        public XmlAttribString Value {
            get {
                return ((XmlAttribString)(_value));
            }
        }
        
        public Ballast1TypeAttributeList Attributes {
            get {
                return ((Ballast1TypeAttributeList)(_attributeList));
            }
            set {
                _attributeList = value;
            }
        }
    }
    
    /// <summary>
    /// Child list of Ballast elements in the BallastType form; unlike Ballast1TypeList, its element
    /// info limits occurrences to 0 to 64.
    /// </summary>
    public class BallastTypeList : CustomListBase {
        
        private readonly CustomListElementInfos _listElementInfo;
        
        public BallastTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : 
                base(parent, minOccurs, maxOccurs) {
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.BallastType, sPrefix, sElementName, sNamespaceURI, typeof(BallastType), sDefaultValue, elementUsage, 0, 64);
            this.AddElementInfo(_listElementInfo);
        }
        
        public BallastType First {
            get {
                return ((BallastType)(_list[0]));
            }
        }
        
        public BallastType this[int i] {
            get {
                return ((BallastType)(_list[i]));
            }
        }
        
        /// <summary>
        /// Creates an element through the base using the registered name and casts it to
        /// BallastType, which CreateObject builds from the BallastType tag this list registers.
        /// </summary>
        public BallastType AddNewBallast() {
            return ((BallastType)(this.AddNewObject(_listElementInfo.ElementName)));
        }
        
        public BallastType NewBallast() {
            return ((BallastType)(this.NewObject(_listElementInfo.ElementName)));
        }
    }
}
