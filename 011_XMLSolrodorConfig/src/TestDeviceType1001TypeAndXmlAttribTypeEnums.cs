/*
 * Defines typed XML element and attribute classes for a lighting configuration, built on XmlLib
 * base classes. TestDeviceType1001Type is an element that carries one string attribute named
 * value. The three enum attribute classes follow one pattern. Text read from XML passes through
 * ConvertToValue into a private enum field by matching a fixed string table. The base class gets
 * text back through ConvertValueToString and ConvertDefaultValueToString. Each enum's member order
 * must match its string table, because conversion in both directions relies on the member's
 * integer position.
 */
using XmlLib;

namespace XMLSolrodorConfig
{
  public class TestDeviceType1001Type : CustomElementBase
  {
    /// <summary>
    /// Passes TestDeviceType1001 as the element name with empty strings for the other text
    /// arguments, and unlike the other constructor it creates no value attribute here.
    /// </summary>
    public TestDeviceType1001Type()
      : base("", "TestDeviceType1001", "", ClassNameEnumeration.TestDeviceType1001Type)
    {
    }
    /// <summary>
    /// Builds the value attribute from the list entry's default text and usage, and hands the same
    /// entry to the base along with this class's tag.
    /// </summary>
    public TestDeviceType1001Type(ListElementInfos elementInfos)
      : base(elementInfos, ClassNameEnumeration.TestDeviceType1001Type)
    {
      this._value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
    }
    /// <summary>
    /// Returns whatever is stored in _value, cast to XmlAttribString.
    /// </summary>
    public XmlAttribString Value { get { return (XmlAttribString)this._value; } }
  }
  /// <summary>
  /// Holds a light action, such as going to a scene or setting a level, converted to and from its
  /// XML text.
  /// </summary>
  public class XmlAttribType1Enum : XmlAttribBase
  {

    public override string[] GetEnumeration()
    {
      return this.TypeString;
    }

    public enum TypeEnumeration
    { 
      GotoScene, 
      GotoLastLevel, 
      SetLightLevel, 
      Regulation, 
      Scene, 
      LightLevel, 
      LastLevel, 
      Ballast, 
      BallastReferenceSensorReference, 
      Reference, 
      ShortPress, 
      On, 
      ShortPressRelative, 
      ShortPressMinMax, 
      ShortPressAbsolute, 
    }
    readonly string[] TypeString = new string[] 
    { 
      "GotoScene", 
      "GotoLastLevel", 
      "SetLightLevel", 
      "Regulation", 
      "Scene", 
      "LightLevel", 
      "LastLevel", 
      "Ballast", 
      "BallastReferenceSensorReference", 
      "Reference", 
      "ShortPress", 
      "On", 
      "ShortPressRelative", 
      "ShortPressMinMax", 
      "ShortPressAbsolute", 
    };

    private string ConvertToString(TypeEnumeration e)
    {
      // Indexes the table by the enum's integer value, e.g. SetLightLevel is 2 and maps to
      // "SetLightLevel"; a value cast from outside the table would throw IndexOutOfRangeException.
      return this.TypeString[(int)e];
    }
    /// <summary>
    /// Uses exact, case-sensitive comparison, and any unmatched or empty text falls back to
    /// GotoScene, so "gotoscene" and "Dim" both give GotoScene rather than an error.
    /// </summary>
    private TypeEnumeration ConvertToEnum(string s)
    {
      for (int i = 0; i < this.TypeString.Length; i++)
      {
        if (s == this.TypeString[i]) {return (TypeEnumeration)i;}
      }
      return TypeEnumeration.GotoScene;
    }

    private TypeEnumeration _eType;
    /// <summary>
    /// Readonly, so it is fixed at construction; with an empty default text it keeps the zero
    /// value, GotoScene, which ConvertDefaultValueToString then returns.
    /// </summary>
    private readonly TypeEnumeration _eTypeDefault;

    public XmlAttribType1Enum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
      : base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
    {
      // With an empty default both fields keep their zero value, the first member, and no lookup
      // is done.
      if (sDefaultValue != "") { this._eTypeDefault = ConvertToEnum(sDefaultValue); this._eType = this._eTypeDefault; }	  
	    this.SetIsEnum();		
    }
    protected override void ConvertToValue(string value)
    {
      this._eType = ConvertToEnum(value);
    }
    protected override string ConvertValueToString()
    {
      return ConvertToString(this._eType);
    }
    protected override string ConvertDefaultValueToString()
    {
      return ConvertToString(this._eTypeDefault);
    }
    public TypeEnumeration Value 
    {
      get { return this._eType; } 
      // The base hook ValueGetsValue runs before the field changes; text parsed through
      // ConvertToValue does not call it.
      set { base.ValueGetsValue(); this._eType = value; } 
    }           
    public TypeEnumeration DefaultValue { get { return this._eTypeDefault; } }
  }
  /// <summary>
  /// Holds a press kind; parsing, fallback and defaults work as in XmlAttribType1Enum.
  /// </summary>
  public class XmlAttribType2Enum : XmlAttribBase
  {

    public override string[] GetEnumeration()
    {
      return this.TypeString;
    }

    public enum TypeEnumeration
    { 
      ShortPress, 
      LongPress, 
      DoublePress, 
      Movement, 
      ShortPressAction, 
      LongPressAction, 
      DoublePressAction, 
      MovementAction, 
    }
    readonly string[] TypeString = new string[] 
    { 
      "ShortPress", 
      "LongPress", 
      "DoublePress", 
      "Movement", 
      "ShortPressAction", 
      "LongPressAction", 
      "DoublePressAction", 
      "MovementAction", 
    };

    private string ConvertToString(TypeEnumeration e)
    {
      return this.TypeString[(int)e];
    }
    /// <summary>
    /// Unmatched text yields ShortPress, so a misspelt "Longpress" reads as ShortPress.
    /// </summary>
    private TypeEnumeration ConvertToEnum(string s)
    {
      for (int i = 0; i < this.TypeString.Length; i++)
      {
        if (s == this.TypeString[i]) {return (TypeEnumeration)i;}
      }
      return TypeEnumeration.ShortPress;
    }

    private TypeEnumeration _eType;
    private readonly TypeEnumeration _eTypeDefault;

    public XmlAttribType2Enum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
      : base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
    {
      if (sDefaultValue != "") { this._eTypeDefault = ConvertToEnum(sDefaultValue); this._eType = this._eTypeDefault; }	  
	    this.SetIsEnum();		
    }
    protected override void ConvertToValue(string value)
    {
      this._eType = ConvertToEnum(value);
    }
    protected override string ConvertValueToString()
    {
      return ConvertToString(this._eType);
    }
    protected override string ConvertDefaultValueToString()
    {
      return ConvertToString(this._eTypeDefault);
    }
    public TypeEnumeration Value 
    {
      get { return this._eType; } 
      set { base.ValueGetsValue(); this._eType = value; } 
    }           
    public TypeEnumeration DefaultValue { get { return this._eTypeDefault; } }
  }
  /// <summary>
  /// Holds an input device kind, with the same string-table conversion as the other two enum
  /// attributes.
  /// </summary>
  public class XmlAttribTypeEnum : XmlAttribBase
  {

    public override string[] GetEnumeration()
    {
      return this.TypeString;
    }

    public enum TypeEnumeration
    { 
      PushButton, 
      PirSensor, 
      BrightnessSensor, 
    }
    readonly string[] TypeString = new string[] 
    { 
      "PushButton", 
      "PirSensor", 
      "BrightnessSensor", 
    };

    private string ConvertToString(TypeEnumeration e)
    {
      return this.TypeString[(int)e];
    }
    /// <summary>
    /// Unmatched text, for example lower-case "pirsensor", yields PushButton, the same result as a
    /// real "PushButton".
    /// </summary>
    private TypeEnumeration ConvertToEnum(string s)
    {
      for (int i = 0; i < this.TypeString.Length; i++)
      {
        if (s == this.TypeString[i]) {return (TypeEnumeration)i;}
      }
      return TypeEnumeration.PushButton;
    }

    private TypeEnumeration _eType;
    private readonly TypeEnumeration _eTypeDefault;

    public XmlAttribTypeEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
      : base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
    {
      if (sDefaultValue != "") { this._eTypeDefault = ConvertToEnum(sDefaultValue); this._eType = this._eTypeDefault; }	  
	    this.SetIsEnum();		
    }
    protected override void ConvertToValue(string value)
    {
      this._eType = ConvertToEnum(value);
    }
    protected override string ConvertValueToString()
    {
      return ConvertToString(this._eType);
    }
    protected override string ConvertDefaultValueToString()
    {
      return ConvertToString(this._eTypeDefault);
    }
    public TypeEnumeration Value 
    {
      get { return this._eType; } 
      set { base.ValueGetsValue(); this._eType = value; } 
    }           
    public TypeEnumeration DefaultValue { get { return this._eTypeDefault; } }
  }
}
