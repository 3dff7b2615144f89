/*
 * Defines the element classes, attribute lists and typed child-list wrappers for devices, device
 * states, device stubs, ellipses, floors and function connections. Each element constructor
 * creates an attribute-list object, which builds one attribute per XML attribute with the element
 * as owner and registers them in ListOfAttributes. Container elements also register their
 * child-list wrappers in _alElementList. Each list wrapper records one CustomListElementInfos,
 * holding the element name and the class to create, and then creates, indexes and casts items
 * through the base list. The one custom attribute class maps DeviceType text to and from a
 * three-member enum by position in a string array.
 */
namespace XmlLibraryProject
{
  using System.Collections.Generic;
  using XmlLib;
  /// <summary>
  /// Holds the six boolean flags of a device state. The constructor passes the owning element, not
  /// this list, as parent to every attribute, then collects them in a list sized for exactly six.
  /// The order of the Add calls is the order the flags have in ListOfAttributes.
  /// </summary>
  public class DeviceStateTypeAttributeList : AttributeList
  {
    private XmlAttribBoolean _attrProjected;
    private XmlAttribBoolean _attrDownloaded;
    private XmlAttribBoolean _attrIdentified;
    private XmlAttribBoolean _attrDisabled;
    private XmlAttribBoolean _attrError_General;
    private XmlAttribBoolean _attrError_NotPresent;

    public DeviceStateTypeAttributeList(ElementBase parent)
     :base(parent)
    {
      // No flag gets default text, and all six are marked required with schema type xs:boolean, so
      // a state carries every flag.
      _attrProjected = new XmlAttribBoolean(parent, "Projected", "", XmlElementUsage.xuRequired, "xs:boolean");
      _attrDownloaded = new XmlAttribBoolean(parent, "Downloaded", "", XmlElementUsage.xuRequired, "xs:boolean");
      _attrIdentified = new XmlAttribBoolean(parent, "Identified", "", XmlElementUsage.xuRequired, "xs:boolean");
      _attrDisabled = new XmlAttribBoolean(parent, "Disabled", "", XmlElementUsage.xuRequired, "xs:boolean");
      _attrError_General = new XmlAttribBoolean(parent, "Error_General", "", XmlElementUsage.xuRequired, "xs:boolean");
      _attrError_NotPresent = new XmlAttribBoolean(parent, "Error_NotPresent", "", XmlElementUsage.xuRequired, "xs:boolean");
      ListOfAttributes = new List<XmlAttribBase>(6);
      ListOfAttributes.Add(_attrProjected);
      ListOfAttributes.Add(_attrDownloaded);
      ListOfAttributes.Add(_attrIdentified);
      ListOfAttributes.Add(_attrDisabled);
      ListOfAttributes.Add(_attrError_General);
      ListOfAttributes.Add(_attrError_NotPresent);
    }

    /// <summary>Projected [xs:boolean] 
    /// </summary>
    public XmlAttribBoolean Projected
    {
      get 
      { 
        return this._attrProjected;
      }
      
      set
      { 
        this._attrProjected = value;
      }
    }    

    /// <summary>Downloaded [xs:boolean] 
    /// </summary>
    public XmlAttribBoolean Downloaded
    {
      get 
      { 
        return this._attrDownloaded;
      }
      
      set
      { 
        this._attrDownloaded = value;
      }
    }    

    /// <summary>Identified [xs:boolean] 
    /// </summary>
    public XmlAttribBoolean Identified
    {
      get 
      { 
        return this._attrIdentified;
      }
      
      set
      { 
        this._attrIdentified = value;
      }
    }    

    /// <summary>Disabled [xs:boolean] 
    /// </summary>
    public XmlAttribBoolean Disabled
    {
      get 
      { 
        return this._attrDisabled;
      }
      
      set
      { 
        this._attrDisabled = value;
      }
    }    

    /// <summary>Error_General [xs:boolean] 
    /// </summary>
    public XmlAttribBoolean Error_General
    {
      get 
      { 
        return this._attrError_General;
      }
      
      set
      { 
        this._attrError_General = value;
      }
    }    

    /// <summary>Error_NotPresent [xs:boolean] 
    /// </summary>
    public XmlAttribBoolean Error_NotPresent
    {
      get 
      { 
        return this._attrError_NotPresent;
      }
      
      set
      { 
        this._attrError_NotPresent = value;
      }
    }

  }

  /// <summary>
  /// Element named DeviceState whose attributes are the state flags above and whose text content is
  /// held in _value. It registers no child lists of its own.
  /// </summary>
  public class DeviceStateType : CustomElementBase
  {
    // *** methods
    public DeviceStateType()
     :base("", "DeviceState", "", ClassNameEnumeration.DeviceStateType)
    {
      // The parameterless form fixes the element name and creates only the attribute list; _value
      // is assigned only by the constructor that takes list element infos.
      _attributeList = new DeviceStateTypeAttributeList(this);
    }

    public DeviceStateType(ListElementInfos elementInfos)
     :base(elementInfos, ClassNameEnumeration.DeviceStateType)
    {
      _attributeList = new DeviceStateTypeAttributeList(this);
      // Text content is modelled as an attribute named value with schema type DeviceState_t. Its
      // default text and usage come from the list element infos, so the same class can behave
      // differently depending on which list created it.
      _value = new XmlAttribString(this, "value", 
            elementInfos.DefaultValue, elementInfos.XmlElementUsage, "DeviceState_t");        	     
    }

    /// <summary>Value [string] 
    /// </summary>
    public XmlAttribString Value
    {
      get 
      { 
        return (XmlAttribString)_value;
      }
    }

    public DeviceStateTypeAttributeList Attributes
    {
      get
      {
        // Casts the shared base field back to the concrete type. Both constructors and the setter
        // store only a DeviceStateTypeAttributeList, so values set through them always cast back.
        return (DeviceStateTypeAttributeList)_attributeList;
      }
      set
      {
        _attributeList = value;
      }
    }

  }

  /// <summary>
  /// Typed wrapper over the base list for DeviceStub children. The constructor passes minOccurs and
  /// maxOccurs to the base, but the registered element info always carries the bounds 0 and
  /// int.MaxValue, together with the element name and DeviceStubType as the class for new items.
  /// </summary>
  public class DeviceStubTypeList : CustomListBase
  {
    /// <summary>
    /// Kept so that AddNewDeviceStub and NewDeviceStub can hand the registered element name back to
    /// the base list.
    /// </summary>
    private readonly CustomListElementInfos _listElementInfo;

    public DeviceStubTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, 
       XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
      :base( parent, minOccurs, maxOccurs)
    {
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceStubType, sPrefix, sElementName, sNamespaceURI, typeof(DeviceStubType),
          sDefaultValue, elementUsage, 0, int.MaxValue);
      // Registration must happen in the constructor, before any AddNew or New call, because those
      // look items up by this element name.
      this.AddElementInfo(_listElementInfo);
    }

    /// <summary>
    /// First DeviceStubType
    /// </summary>
    public DeviceStubType First
    {
      get {
        // No count check is made here, so callers must know that the list holds at least one item
        // before reading First.
        return (DeviceStubType)_list[0];
      }
    }

    /// <summary>
    /// Return the i-th DeviceStubType
    ///</summary>
    ///<param name="i"> the number of the DeviceStubType</param>
    ///<returns> the DeviceStubType </returns>
    public  DeviceStubType this[int i]
    {
      get {
        // The direct cast throws InvalidCastException if the item at position i is not a
        // DeviceStubType; an index outside the list fails in the underlying access.
        return (DeviceStubType)_list[i];
      }
    }

    /// <summary>
    /// Add new DeviceStubType
    /// </summary>
    /// <returns></returns>
    public DeviceStubType AddNewDeviceStub()
    {
      
      // AddNewObject receives the element name registered in the constructor, and the cast relies
      // on the base creating the class given in that registration, DeviceStubType. A null result
      // passes through the cast unchanged.
      return (DeviceStubType)AddNewObject(_listElementInfo.ElementName);
    }
    /// <summary>
    /// New DeviceStubType
    /// </summary>
    /// <returns> new DeviceStubType</returns>
    public DeviceStubType NewDeviceStub()
    {
      // Same name lookup and cast as AddNewDeviceStub; the two methods differ only in calling
      // NewObject instead of AddNewObject.
      return (DeviceStubType)NewObject(_listElementInfo.ElementName);
    }

  }

  /// <summary>
  /// Two required attributes: an xs:ID identifier, and StubTypeTemplateId, which is held as a plain
  /// string attribute rather than as an XmlAttribRefId.
  /// </summary>
  public class DeviceStubTypeAttributeList : AttributeList
  {
    private XmlAttribId _attrId;
    private XmlAttribString _attrStubTypeTemplateId;

    public DeviceStubTypeAttributeList(ElementBase parent)
     :base(parent)
    {
      // Both attributes have empty default text, so their values come only from parsed input or
      // from callers.
      _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
      _attrStubTypeTemplateId = new XmlAttribString(parent, "StubTypeTemplateId", "", XmlElementUsage.xuRequired, "xs:string");
      ListOfAttributes = new List<XmlAttribBase>(2);
      ListOfAttributes.Add(_attrId);
      ListOfAttributes.Add(_attrStubTypeTemplateId);
    }

    /// <summary>Id [xs:ID] 
    /// </summary>
    public XmlAttribId Id
    {
      get 
      { 
        return this._attrId;
      }
      
      set
      { 
        this._attrId = value;
      }
    }    

    /// <summary>StubTypeTemplateId [xs:string] 
    /// </summary>
    public XmlAttribString StubTypeTemplateId
    {
      get 
      { 
        return this._attrStubTypeTemplateId;
      }
      
      set
      { 
        this._attrStubTypeTemplateId = value;
      }
    }

  }

  /// <summary>
  /// Leaf element named DeviceStub, with Id and StubTypeTemplateId attributes and an optional text
  /// value. This class registers no child lists.
  /// </summary>
  public class DeviceStubType: CustomElementBase
  {
    // *** methods
    public DeviceStubType()
     :base( "", "DeviceStub", "", ClassNameEnumeration.DeviceStubType)
    {
      _attributeList = new DeviceStubTypeAttributeList(this);
    }

    public DeviceStubType(ListElementInfos elementInfos)
     :base(elementInfos, ClassNameEnumeration.DeviceStubType)
    {
      _attributeList = new DeviceStubTypeAttributeList(this);
      // Unlike DeviceStateType, the value attribute here gets an empty schema type string.
      _value = new XmlAttribString(this, "value", 
            elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");        	     
    }

    /// <summary>Value [string] 
    /// </summary>
    public XmlAttribString Value
    {
      get 
      { 
        return (XmlAttribString)_value;
      }
    }

    public DeviceStubTypeAttributeList Attributes
    {
      get
      {
        return (DeviceStubTypeAttributeList)_attributeList;
      }
      set
      {
        _attributeList = value;
      }
    }

  }

  /// <summary>
  /// Typed wrapper for Device children. As with the stub list, the element info is registered with
  /// the fixed bounds 0 and int.MaxValue, whatever minOccurs and maxOccurs are passed to the base.
  /// </summary>
  public class DeviceTypeList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;

    public DeviceTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, 
       XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
      :base( parent, minOccurs, maxOccurs)
    {
      // DeviceType is the class the base list creates for each new item under the given element
      // name.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceType, sPrefix, sElementName, sNamespaceURI, typeof(DeviceType),
          sDefaultValue, elementUsage, 0, int.MaxValue);
      this.AddElementInfo(_listElementInfo);
    }

    /// <summary>
    /// First DeviceType
    /// </summary>
    public DeviceType First
    {
      get {
        // Reads position 0 without a count check; an empty list must not be read through First.
        return (DeviceType)_list[0];
      }
    }

    /// <summary>
    /// Return the i-th DeviceType
    ///</summary>
    ///<param name="i"> the number of the DeviceType</param>
    ///<returns> the DeviceType </returns>
    public  DeviceType this[int i]
    {
      get {
        return (DeviceType)_list[i];
      }
    }

    /// <summary>
    /// Add new DeviceType
    /// </summary>
    /// <returns></returns>
    public DeviceType AddNewDevice()
    {
      
      // Creates the item through the base using the registered name, then casts it to DeviceType.
      return (DeviceType)AddNewObject(_listElementInfo.ElementName);
    }
    /// <summary>
    /// New DeviceType
    /// </summary>
    /// <returns> new DeviceType</returns>
    public DeviceType NewDevice()
    {
      return (DeviceType)NewObject(_listElementInfo.ElementName);
    }

  }

  /// <summary>
  /// Ten attributes of a device. Id, DisplayId, VirtualDeviceTemplateId, DeviceTemplateId and
  /// DeviceType are required; Name, IndividualAddress, SortText, VirtualDeviceId and DevParent are
  /// optional. The list is sized for ten and filled in declaration order.
  /// </summary>
  public class DeviceTypeAttributeList : AttributeList
  {
    private XmlAttribId _attrId;
    private XmlAttribString _attrName;
    private XmlAttribInteger _attrDisplayId;
    private XmlAttribString _attrIndividualAddress;
    private XmlAttribString _attrSortText;
    private XmlAttribString _attrVirtualDeviceTemplateId;
    private XmlAttribString _attrVirtualDeviceId;
    private XmlAttribString _attrDeviceTemplateId;
    /// <summary>
    /// Typed as an ID reference (IDREF) to another element, unlike the template id fields, which
    /// are plain strings.
    /// </summary>
    private XmlAttribRefId _attrDevParent;
    /// <summary>
    /// Uses the custom enum attribute defined below, so its text converts to one of DaliDevice,
    /// KNXDevice or OtherDevice.
    /// </summary>
    private XmlAttribDeviceType_tEnum _attrDeviceType;

    public DeviceTypeAttributeList(ElementBase parent)
     :base(parent)
    {
      _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
      _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuOptional, "xs:string");
      // DisplayId is the only integer attribute of a device, with schema type xs:int and no
      // default text.
      _attrDisplayId = new XmlAttribInteger(parent, "DisplayId", "", XmlElementUsage.xuRequired, "xs:int");
      _attrIndividualAddress = new XmlAttribString(parent, "IndividualAddress", "", XmlElementUsage.xuOptional, "xs:string");
      _attrSortText = new XmlAttribString(parent, "SortText", "", XmlElementUsage.xuOptional, "xs:string");
      _attrVirtualDeviceTemplateId = new XmlAttribString(parent, "VirtualDeviceTemplateId", "", XmlElementUsage.xuRequired, "xs:string");
      _attrVirtualDeviceId = new XmlAttribString(parent, "VirtualDeviceId", "", XmlElementUsage.xuOptional, "xs:string");
      _attrDeviceTemplateId = new XmlAttribString(parent, "DeviceTemplateId", "", XmlElementUsage.xuRequired, "xs:string");
      _attrDevParent = new XmlAttribRefId(parent, "DevParent", "", XmlElementUsage.xuOptional, "IDREF");
      // An empty default is passed, so the enum attribute's constructor skips parsing, and its
      // default stays at the enum's zero member, DaliDevice.
      _attrDeviceType = new XmlAttribDeviceType_tEnum(parent, "DeviceType", "", XmlElementUsage.xuRequired, "DeviceType_t");
      ListOfAttributes = new List<XmlAttribBase>(10);
      ListOfAttributes.Add(_attrId);
      ListOfAttributes.Add(_attrName);
      ListOfAttributes.Add(_attrDisplayId);
      ListOfAttributes.Add(_attrIndividualAddress);
      ListOfAttributes.Add(_attrSortText);
      ListOfAttributes.Add(_attrVirtualDeviceTemplateId);
      ListOfAttributes.Add(_attrVirtualDeviceId);
      ListOfAttributes.Add(_attrDeviceTemplateId);
      ListOfAttributes.Add(_attrDevParent);
      ListOfAttributes.Add(_attrDeviceType);
    }

    /// <summary>Id [xs:ID] 
    /// </summary>
    public XmlAttribId Id
    {
      get 
      { 
        return this._attrId;
      }
      
      set
      { 
        this._attrId = value;
      }
    }    

    /// <summary>Name [xs:string] optional 
    /// </summary>
    public XmlAttribString Name
    {
      get 
      { 
        return this._attrName;
      }
      
      set
      { 
        this._attrName = value;
      }
    }    

    /// <summary>DisplayId [xs:int] 
    /// </summary>
    public XmlAttribInteger DisplayId
    {
      get 
      { 
        return this._attrDisplayId;
      }
      
      set
      { 
        this._attrDisplayId = value;
      }
    }    

    /// <summary>IndividualAddress [xs:string] optional 
    /// </summary>
    public XmlAttribString IndividualAddress
    {
      get 
      { 
        return this._attrIndividualAddress;
      }
      
      set
      { 
        this._attrIndividualAddress = value;
      }
    }    

    /// <summary>SortText [xs:string] optional 
    /// </summary>
    public XmlAttribString SortText
    {
      get 
      { 
        return this._attrSortText;
      }
      
      set
      { 
        this._attrSortText = value;
      }
    }    

    /// <summary>VirtualDeviceTemplateId [xs:string] 
    /// </summary>
    public XmlAttribString VirtualDeviceTemplateId
    {
      get 
      { 
        return this._attrVirtualDeviceTemplateId;
      }
      
      set
      { 
        this._attrVirtualDeviceTemplateId = value;
      }
    }    

    /// <summary>VirtualDeviceId [xs:string] optional 
    /// </summary>
    public XmlAttribString VirtualDeviceId
    {
      get 
      { 
        return this._attrVirtualDeviceId;
      }
      
      set
      { 
        this._attrVirtualDeviceId = value;
      }
    }    

    /// <summary>DeviceTemplateId [xs:string] 
    /// </summary>
    public XmlAttribString DeviceTemplateId
    {
      get 
      { 
        return this._attrDeviceTemplateId;
      }
      
      set
      { 
        this._attrDeviceTemplateId = value;
      }
    }    

    /// <summary>DevParent [IDREF] optional 
    /// </summary>
    public XmlAttribRefId DevParent
    {
      get 
      { 
        return this._attrDevParent;
      }
      
      set
      { 
        this._attrDevParent = value;
      }
    }    

    /// <summary>DeviceType [DeviceType_t] 
    /// </summary>
    public XmlAttribDeviceType_tEnum DeviceType
    {
      get 
      { 
        return this._attrDeviceType;
      }
      
      set
      { 
        this._attrDeviceType = value;
      }
    }

  }

  /// <summary>
  /// Device element that owns four child lists besides its attributes: stubs, DaliDevice items,
  /// parameter values and states. Both constructors build the same lists in the same order; only
  /// the list element infos constructor also creates the text value. The AddNew methods forward to
  /// the matching list wrapper, and the list properties expose the wrapper objects themselves.
  /// </summary>
  public class DeviceType: CustomElementBase
  {
    /// <summary>
    /// Protected, so derived element classes can reach the child lists directly as well as through
    /// the public properties.
    /// </summary>
    protected DeviceStubTypeList _listDeviceStubType;
    protected DaliDeviceTypeList _listDaliDeviceType;
    protected ParameterValue1TypeList _listParameterValue1Type;
    protected DeviceStateTypeList _listDeviceStateType;

    // *** methods
    public DeviceType()
     :base( "", "Device", "", ClassNameEnumeration.DeviceType)
    {
      // The attribute list is created first, because the child lists below take this element as
      // their parent.
      _attributeList = new DeviceTypeAttributeList(this);
      // Each child list gets this element as parent and the base bounds 1 and 1. The stub,
      // DaliDevice and parameter-value lists are marked optional; only the state list is marked
      // required.
      _listDeviceStubType = new DeviceStubTypeList("", "DeviceStub", "", 
        "", XmlElementUsage.xuOptional, this, 1, 1);
      _listDaliDeviceType = new DaliDeviceTypeList("", "DaliDevice", "", 
        "", XmlElementUsage.xuOptional, this, 1, 1);
      _listParameterValue1Type = new ParameterValue1TypeList("", "ParameterValue", "", 
        "", XmlElementUsage.xuOptional, this, 1, 1);
      _listDeviceStateType = new DeviceStateTypeList("", "DeviceState", "", 
        "", XmlElementUsage.xuRequired, this, 1, 1);
      // _alElementList holds the four wrappers in this order, so code that walks it sees stubs,
      // DaliDevice items, parameter values and then states. Both constructors repeat this block,
      // so a change to the child lists must be made in both of them.
      _alElementList = new List<ListBase>(4);
      _alElementList.Add(_listDeviceStubType);
      _alElementList.Add(_listDaliDeviceType);
      _alElementList.Add(_listParameterValue1Type);
      _alElementList.Add(_listDeviceStateType);
    }

    public DeviceType(ListElementInfos elementInfos)
     :base(elementInfos, ClassNameEnumeration.DeviceType)
    {
      _attributeList = new DeviceTypeAttributeList(this);
      // Only this constructor assigns _value; the parameterless form does not touch it.
      _value = new XmlAttribString(this, "value", 
            elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");        	     
      _listDeviceStubType = new DeviceStubTypeList("", "DeviceStub", "", 
        "", XmlElementUsage.xuOptional, this, 1, 1);
      _listDaliDeviceType = new DaliDeviceTypeList("", "DaliDevice", "", 
        "", XmlElementUsage.xuOptional, this, 1, 1);
      _listParameterValue1Type = new ParameterValue1TypeList("", "ParameterValue", "", 
        "", XmlElementUsage.xuOptional, this, 1, 1);
      _listDeviceStateType = new DeviceStateTypeList("", "DeviceState", "", 
        "", XmlElementUsage.xuRequired, this, 1, 1);
      _alElementList = new List<ListBase>(4);
      _alElementList.Add(_listDeviceStubType);
      _alElementList.Add(_listDaliDeviceType);
      _alElementList.Add(_listParameterValue1Type);
      _alElementList.Add(_listDeviceStateType);
    }

    /// <summary>
    /// Add new DeviceStubType
    ///</summary>
    ///<returns> The new DeviceStubType </returns>
    public DeviceStubType AddNewDeviceStub() 
    {
      // Delegates to the stub list wrapper, which creates the item under the DeviceStub element
      // name registered in its constructor.
      return _listDeviceStubType.AddNewDeviceStub();
    }

    /// <summary>
    /// Add new DaliDeviceType
    ///</summary>
    ///<returns> The new DaliDeviceType </returns>
    public DaliDeviceType AddNewDaliDevice() 
    {
      // Forwards to the DaliDevice list wrapper and returns its result unchanged.
      return _listDaliDeviceType.AddNewDaliDevice();
    }

    /// <summary>
    /// Add new ParameterValue1Type
    ///</summary>
    ///<returns> The new ParameterValue1Type </returns>
    public ParameterValue1Type AddNewParameterValue() 
    {
      // Forwards to the ParameterValue1Type list wrapper; the element name used is ParameterValue.
      return _listParameterValue1Type.AddNewParameterValue();
    }

    /// <summary>
    /// Add new DeviceStateType
    ///</summary>
    ///<returns> The new DeviceStateType </returns>
    public DeviceStateType AddNewDeviceState() 
    {
      // Forwards to the state list, the one child list created with usage required.
      return _listDeviceStateType.AddNewDeviceState();
    }

    /// <summary>
    /// Access to  the list     
    /// </summary>
    public DeviceStubTypeList DeviceStub
    {
      // Returns the same wrapper object that is held in _alElementList, so items added through it
      // are seen by anything walking that list.
      get { return _listDeviceStubType;  }
    }


    /// <summary>
    /// Access to  the list     
    /// </summary>
    public DaliDeviceTypeList DaliDevice
    {
      get { return _listDaliDeviceType;  }
    }


    /// <summary>
    /// Access to  the list     
    /// </summary>
    public ParameterValue1TypeList ParameterValue
    {
      get { return _listParameterValue1Type;  }
    }


    /// <summary>
    /// Access to  the list     
    /// </summary>
    public DeviceStateTypeList DeviceState
    {
      get { return _listDeviceStateType;  }
    }


    /// <summary>Value [string] 
    /// </summary>
    public XmlAttribString Value
    {
      get 
      { 
        return (XmlAttribString)_value;
      }
    }

    public DeviceTypeAttributeList Attributes
    {
      get
      {
        // Both constructors store a DeviceTypeAttributeList here, and the setter only accepts that
        // type, so this cast holds for values set through them.
        return (DeviceTypeAttributeList)_attributeList;
      }
      set
      {
        _attributeList = value;
      }
    }

  }

  /// <summary>
  /// Enum-valued attribute for DeviceType_t. Text and enum map by position: DeviceType_tString[i]
  /// is the text of the member whose value is i, so the array order must match the enum
  /// declaration. Parsing text that is not one of the three entries yields DaliDevice instead of
  /// failing.
  /// </summary>
  public class XmlAttribDeviceType_tEnum : XmlAttribBase
  {
    /// <summary>
    /// The members rely on the implicit values 0, 1 and 2, which are used directly as indexes into
    /// DeviceType_tString.
    /// </summary>
    public enum DeviceType_tEnumeration
    {
      DaliDevice,
      KNXDevice,
      OtherDevice,
      Unknown
    }
    /// <summary>
    /// Same order as the enum. Inserting or reordering an entry in only one of the two shifts every
    /// conversion in both directions.
    /// </summary>
    private readonly string[] DeviceType_tString = { 
      "DaliDevice", "KNXDevice", "OtherDevice", "Unknown"};

    /// <summary>
    /// Current value. It holds the zero member, DaliDevice, until a default, parsed text or the
    /// Value setter assigns it.
    /// </summary>
    private DeviceType_tEnumeration _eDeviceType_t; 

    /// <summary>
    /// Readonly, so it can only be set in the constructor, and it is set there only when the
    /// default text is not empty.
    /// </summary>
    private readonly DeviceType_tEnumeration _eDeviceType_tDefault; 

    public override string[] GetEnumeration()
    {
      // Returns the text forms in enum order.
      return DeviceType_tString;
    }

    private string ConvertToString(DeviceType_tEnumeration e)
    {
      // Example: KNXDevice has the value 1, so this returns DeviceType_tString[1], "KNXDevice". A
      // value cast from an int outside 0 to 2 throws IndexOutOfRangeException.
      return DeviceType_tString[(int)e];
    }

    private DeviceType_tEnumeration ConvertToEnum(string s)
    {
       // Linear, case-sensitive ordinal comparison over the three texts; the index of the first
       // match is cast back to the enum. Example: "OtherDevice" matches at i = 2 and gives
       // OtherDevice.
       for (int i = 0; i < DeviceType_tString.GetLength(0); i++)
       {
         if (s == DeviceType_tString[i])
         {
           return (DeviceType_tEnumeration)i;
         }
       }
       // Fallback when nothing matches, including null or differently cased text such as
       // "knxdevice": the result is DaliDevice, and no error is raised.
       return  DeviceType_tEnumeration.DaliDevice;

    }

    public XmlAttribDeviceType_tEnum(ElementBase parent, 
      string sName, string sDefaultValue,
      XmlElementUsage tUsage, string sSchemaTypeString)
        :base(parent, sName, sDefaultValue, XmlType.xtEnumeration, 
       tUsage, sSchemaTypeString)
    {
      // Empty default text skips parsing. A null default is not equal to "" and goes through
      // ConvertToEnum, which also returns DaliDevice.
      if (sDefaultValue != "")
      {
        _eDeviceType_tDefault = ConvertToEnum(sDefaultValue);
        // The current value starts out equal to the parsed default, so both report the same member
        // until something else is assigned.
        _eDeviceType_t = _eDeviceType_tDefault;
      }
      SetIsEnum();
    }

    protected override void ConvertToValue(string value)
    {
      // Overrides the base text conversion. Any text outside the array becomes DaliDevice, so a
      // bad value read from input cannot be told apart from a real DaliDevice by the value alone.
      _eDeviceType_t = ConvertToEnum(value);
    }

    protected override string ConvertValueToString()
    {
      // Converts the current value back through the array, so the text produced is always one of
      // the three entries.
      return ConvertToString(_eDeviceType_t);
    }
    protected override string ConvertDefaultValueToString()
    {
      // When no default text was given, this returns "DaliDevice", because the default field still
      // holds the zero member.
      return ConvertToString(_eDeviceType_tDefault);
    }

    public DeviceType_tEnumeration Value
    { 
      get { return _eDeviceType_t; }
      set 
      { 
        // ValueGetsValue runs before the field is assigned, on every set, including when the new
        // value equals the old one.
        ValueGetsValue();
        _eDeviceType_t = value; 
      }
    }

    public DeviceType_tEnumeration DefaultValue
    { 
      get { return _eDeviceType_tDefault; }
    }
  }

  /// <summary>
  /// Typed wrapper for Ellipse children. Unlike the device lists, its element info is registered
  /// with the bounds 1 and 1.
  /// </summary>
  public class EllipseTypeList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;

    public EllipseTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, 
       XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
      :base( parent, minOccurs, maxOccurs)
    {
      // EllipseType is the class created for each new item; minOccurs and maxOccurs given to the
      // constructor go only to the base.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.EllipseType, sPrefix, sElementName, sNamespaceURI, typeof(EllipseType),
          sDefaultValue, elementUsage, 1, 1);
      this.AddElementInfo(_listElementInfo);
    }

    /// <summary>
    /// First EllipseType
    /// </summary>
    public EllipseType First
    {
      get {
        // Reads position 0 without a count check.
        return (EllipseType)_list[0];
      }
    }

    /// <summary>
    /// Return the i-th EllipseType
    ///</summary>
    ///<param name="i"> the number of the EllipseType</param>
    ///<returns> the EllipseType </returns>
    public  EllipseType this[int i]
    {
      get {
        return (EllipseType)_list[i];
      }
    }

    /// <summary>
    /// Add new EllipseType
    /// </summary>
    /// <returns></returns>
    public EllipseType AddNewEllipse()
    {
      
      // Creates through the base using the registered element name and casts the result to
      // EllipseType.
      return (EllipseType)AddNewObject(_listElementInfo.ElementName);
    }
    /// <summary>
    /// New EllipseType
    /// </summary>
    /// <returns> new EllipseType</returns>
    public EllipseType NewEllipse()
    {
      return (EllipseType)NewObject(_listElementInfo.ElementName);
    }

  }

  /// <summary>
  /// Four required xs:double attributes, X, Y, RadiusA and RadiusB, none with default text. They
  /// are filled and kept in that order in ListOfAttributes.
  /// </summary>
  public class EllipseTypeAttributeList : AttributeList
  {
    private XmlAttribDouble _attrX;
    private XmlAttribDouble _attrY;
    private XmlAttribDouble _attrRadiusA;
    private XmlAttribDouble _attrRadiusB;

    public EllipseTypeAttributeList(ElementBase parent)
     :base(parent)
    {
      _attrX = new XmlAttribDouble(parent, "X", "", XmlElementUsage.xuRequired, "xs:double");
      _attrY = new XmlAttribDouble(parent, "Y", "", XmlElementUsage.xuRequired, "xs:double");
      _attrRadiusA = new XmlAttribDouble(parent, "RadiusA", "", XmlElementUsage.xuRequired, "xs:double");
      _attrRadiusB = new XmlAttribDouble(parent, "RadiusB", "", XmlElementUsage.xuRequired, "xs:double");
      ListOfAttributes = new List<XmlAttribBase>(4);
      ListOfAttributes.Add(_attrX);
      ListOfAttributes.Add(_attrY);
      ListOfAttributes.Add(_attrRadiusA);
      ListOfAttributes.Add(_attrRadiusB);
    }

    /// <summary>X [xs:double] 
    /// </summary>
    public XmlAttribDouble X
    {
      get 
      { 
        return this._attrX;
      }
      
      set
      { 
        this._attrX = value;
      }
    }    

    /// <summary>Y [xs:double] 
    /// </summary>
    public XmlAttribDouble Y
    {
      get 
      { 
        return this._attrY;
      }
      
      set
      { 
        this._attrY = value;
      }
    }    

    /// <summary>RadiusA [xs:double] 
    /// </summary>
    public XmlAttribDouble RadiusA
    {
      get 
      { 
        return this._attrRadiusA;
      }
      
      set
      { 
        this._attrRadiusA = value;
      }
    }    

    /// <summary>RadiusB [xs:double] 
    /// </summary>
    public XmlAttribDouble RadiusB
    {
      get 
      { 
        return this._attrRadiusB;
      }
      
      set
      { 
        this._attrRadiusB = value;
      }
    }

  }

  /// <summary>
  /// Leaf element named Ellipse, holding the four double attributes and an optional text value,
  /// with no child lists registered here.
  /// </summary>
  public class EllipseType: CustomElementBase
  {
    // *** methods
    public EllipseType()
     :base( "", "Ellipse", "", ClassNameEnumeration.EllipseType)
    {
      _attributeList = new EllipseTypeAttributeList(this);
    }

    public EllipseType(ListElementInfos elementInfos)
     :base(elementInfos, ClassNameEnumeration.EllipseType)
    {
      _attributeList = new EllipseTypeAttributeList(this);
      // The value attribute gets an empty schema type string, with default text and usage taken
      // from the list element infos.
      _value = new XmlAttribString(this, "value", 
            elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");        	     
    }

    /// <summary>Value [string] 
    /// </summary>
    public XmlAttribString Value
    {
      get 
      { 
        return (XmlAttribString)_value;
      }
    }

    public EllipseTypeAttributeList Attributes
    {
      get
      {
        return (EllipseTypeAttributeList)_attributeList;
      }
      set
      {
        _attributeList = value;
      }
    }

  }

  /// <summary>
  /// Typed wrapper for Floor children. Its element info is registered with the bounds 1 and
  /// int.MaxValue.
  /// </summary>
  public class FloorTypeList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;

    public FloorTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, 
       XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
      :base( parent, minOccurs, maxOccurs)
    {
      // FloorType is the class created for each new item under the given element name.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FloorType, sPrefix, sElementName, sNamespaceURI, typeof(FloorType),
          sDefaultValue, elementUsage, 1, int.MaxValue);
      this.AddElementInfo(_listElementInfo);
    }

    /// <summary>
    /// First FloorType
    /// </summary>
    public FloorType First
    {
      get {
        // Reads position 0 without a count check.
        return (FloorType)_list[0];
      }
    }

    /// <summary>
    /// Return the i-th FloorType
    ///</summary>
    ///<param name="i"> the number of the FloorType</param>
    ///<returns> the FloorType </returns>
    public  FloorType this[int i]
    {
      get {
        return (FloorType)_list[i];
      }
    }

    /// <summary>
    /// Add new FloorType
    /// </summary>
    /// <returns></returns>
    public FloorType AddNewFloor()
    {
      
      // Creates through the base using the registered element name and casts the result to
      // FloorType.
      return (FloorType)AddNewObject(_listElementInfo.ElementName);
    }
    /// <summary>
    /// New FloorType
    /// </summary>
    /// <returns> new FloorType</returns>
    public FloorType NewFloor()
    {
      return (FloorType)NewObject(_listElementInfo.ElementName);
    }

  }

  /// <summary>
  /// Id, Name, BuildingIdRef and DisplayId are required, and BackgroundImageFilename is optional.
  /// BackgroundImageVisible is the only attribute in this file with non-empty default text.
  /// </summary>
  public class FloorTypeAttributeList : AttributeList
  {
    private XmlAttribId _attrId;
    private XmlAttribString _attrName;
    private XmlAttribRefId _attrBuildingIdRef;
    private XmlAttribInteger _attrDisplayId;
    private XmlAttribString _attrBackgroundImageFilename;
    private XmlAttribBoolean _attrBackgroundImageVisible;

    public FloorTypeAttributeList(ElementBase parent)
     :base(parent)
    {
      _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
      _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
      // An IDREF attribute, so its text names the xs:ID of another element rather than holding
      // data itself.
      _attrBuildingIdRef = new XmlAttribRefId(parent, "BuildingIdRef", "", XmlElementUsage.xuRequired, "IDREF");
      _attrDisplayId = new XmlAttribInteger(parent, "DisplayId", "", XmlElementUsage.xuRequired, "xs:int");
      _attrBackgroundImageFilename = new XmlAttribString(parent, "BackgroundImageFilename", "", XmlElementUsage.xuOptional, "xs:string");
      // Default text "false" with usage defaulted, so a floor without this attribute still carries
      // a defined value.
      _attrBackgroundImageVisible = new XmlAttribBoolean(parent, "BackgroundImageVisible", "false", XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");
      ListOfAttributes = new List<XmlAttribBase>(6);
      ListOfAttributes.Add(_attrId);
      ListOfAttributes.Add(_attrName);
      ListOfAttributes.Add(_attrBuildingIdRef);
      ListOfAttributes.Add(_attrDisplayId);
      ListOfAttributes.Add(_attrBackgroundImageFilename);
      ListOfAttributes.Add(_attrBackgroundImageVisible);
    }

    /// <summary>Id [xs:ID] 
    /// </summary>
    public XmlAttribId Id
    {
      get 
      { 
        return this._attrId;
      }
      
      set
      { 
        this._attrId = value;
      }
    }    

    /// <summary>Name [xs:string] 
    /// </summary>
    public XmlAttribString Name
    {
      get 
      { 
        return this._attrName;
      }
      
      set
      { 
        this._attrName = value;
      }
    }    

    /// <summary>BuildingIdRef [IDREF] 
    /// </summary>
    public XmlAttribRefId BuildingIdRef
    {
      get 
      { 
        return this._attrBuildingIdRef;
      }
      
      set
      { 
        this._attrBuildingIdRef = value;
      }
    }    

    /// <summary>DisplayId [xs:int] 
    /// </summary>
    public XmlAttribInteger DisplayId
    {
      get 
      { 
        return this._attrDisplayId;
      }
      
      set
      { 
        this._attrDisplayId = value;
      }
    }    

    /// <summary>BackgroundImageFilename [xs:string] optional 
    /// </summary>
    public XmlAttribString BackgroundImageFilename
    {
      get 
      { 
        return this._attrBackgroundImageFilename;
      }
      
      set
      { 
        this._attrBackgroundImageFilename = value;
      }
    }    

    /// <summary>BackgroundImageVisible [xs:boolean] "false" default 
    /// </summary>
    public XmlAttribBoolean BackgroundImageVisible
    {
      get 
      { 
        return this._attrBackgroundImageVisible;
      }
      
      set
      { 
        this._attrBackgroundImageVisible = value;
      }
    }

  }

  /// <summary>
  /// Floor element with one child list of Rectangle1Type items under the element name Rectangle,
  /// marked required with the base bounds 1 and 1.
  /// </summary>
  public class FloorType: CustomElementBase
  {
    protected Rectangle1TypeList _listRectangle1Type;

    // *** methods
    public FloorType()
     :base( "", "Floor", "", ClassNameEnumeration.FloorType)
    {
      // The attribute list is created before the child list that takes this element as parent.
      _attributeList = new FloorTypeAttributeList(this);
      _listRectangle1Type = new Rectangle1TypeList("", "Rectangle", "", 
        "", XmlElementUsage.xuRequired, this, 1, 1);
      // _alElementList holds only the rectangle list. Both constructors repeat this setup, so a
      // change to the child lists must be made in both.
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listRectangle1Type);
    }

    public FloorType(ListElementInfos elementInfos)
     :base(elementInfos, ClassNameEnumeration.FloorType)
    {
      _attributeList = new FloorTypeAttributeList(this);
      // Only this constructor assigns _value; the parameterless form leaves it untouched.
      _value = new XmlAttribString(this, "value", 
            elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");        	     
      _listRectangle1Type = new Rectangle1TypeList("", "Rectangle", "", 
        "", XmlElementUsage.xuRequired, this, 1, 1);
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listRectangle1Type);
    }

    /// <summary>
    /// Add new Rectangle1Type
    ///</summary>
    ///<returns> The new Rectangle1Type </returns>
    public Rectangle1Type AddNewRectangle() 
    {
      // Forwards to the rectangle list wrapper and returns the new item unchanged.
      return _listRectangle1Type.AddNewRectangle();
    }

    /// <summary>
    /// Access to  the list     
    /// </summary>
    public Rectangle1TypeList Rectangle
    {
      // Returns the same wrapper object that _alElementList holds.
      get { return _listRectangle1Type;  }
    }


    /// <summary>Value [string] 
    /// </summary>
    public XmlAttribString Value
    {
      get 
      { 
        return (XmlAttribString)_value;
      }
    }

    public FloorTypeAttributeList Attributes
    {
      get
      {
        // Both constructors and the setter store a FloorTypeAttributeList, so values set through
        // them cast back.
        return (FloorTypeAttributeList)_attributeList;
      }
      set
      {
        _attributeList = value;
      }
    }

  }

  /// <summary>
  /// Typed wrapper for FunctionConnection1Type children. As with the device lists, the element info
  /// is registered with the bounds 0 and int.MaxValue.
  /// </summary>
  public class FunctionConnection1TypeList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;

    public FunctionConnection1TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, 
       XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
      :base( parent, minOccurs, maxOccurs)
    {
      // FunctionConnection1Type is the class created for each new item under the given element
      // name.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionConnection1Type, sPrefix, sElementName, sNamespaceURI, typeof(FunctionConnection1Type),
          sDefaultValue, elementUsage, 0, int.MaxValue);
      this.AddElementInfo(_listElementInfo);
    }

    /// <summary>
    /// First FunctionConnection1Type
    /// </summary>
    public FunctionConnection1Type First
    {
      get {
        // Reads position 0 without a count check; an empty list must not be read through First.
        return (FunctionConnection1Type)_list[0];
      }
    }

    /// <summary>
    /// Return the i-th FunctionConnection1Type
    ///</summary>
    ///<param name="i"> the number of the FunctionConnection1Type</param>
    ///<returns> the FunctionConnection1Type </returns>
    public  FunctionConnection1Type this[int i]
    {
      get {
        return (FunctionConnection1Type)_list[i];
      }
    }

    /// <summary>
    /// Add new FunctionConnection1Type
    /// </summary>
    /// <returns></returns>
    public FunctionConnection1Type AddNewFunctionConnection()
    {
      
      // Creates through the base using the registered element name and casts the result to
      // FunctionConnection1Type.
      return (FunctionConnection1Type)AddNewObject(_listElementInfo.ElementName);
    }
    /// <summary>
    /// New FunctionConnection1Type
    /// </summary>
    /// <returns> new FunctionConnection1Type</returns>
    public FunctionConnection1Type NewFunctionConnection()
    {
      // Same name lookup and cast as AddNewFunctionConnection, but through NewObject instead of
      // AddNewObject.
      return (FunctionConnection1Type)NewObject(_listElementInfo.ElementName);
    }

  }

}
