/*
 * Enumeration-typed attribute that stores a fixture kind as an enum and converts to and from its
 * text through one string array indexed by the enum's integer value.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class XmlAttribLightFixtureTypeEnum : XmlAttribBase
  {
    public enum LightFixtureTypeEnumeration
    {
        Other, LightPoint, BrightnessSensor, EVG, DALI, DALI_Driver, Strip, ExtruderStrip, LightSensor, MovementSensor, LIGHT_FIXTURE_TYPE_ARROW,
    }

    private LightFixtureTypeEnumeration _eLightFixtureType;
    private readonly LightFixtureTypeEnumeration _eLightFixtureTypeDefault;
    /// <summary>
    /// Must stay in the same order as LightFixtureTypeEnumeration, because ConvertToString uses the
    /// enum value as the index: LightPoint is 1 and maps to "LightPoint".
    /// </summary>
    private readonly string[] LightFixtureTypeString = { "Other", "LightPoint", "BrightnessSensor", "EVG", "DALI", "DALI_Driver", "Strip", "ExtruderStrip", "LightSensor", "MovementSensor", "LIGHT_FIXTURE_TYPE_ARROW", };
    public override string[] GetEnumeration(){return LightFixtureTypeString;} 
    private string ConvertToString(LightFixtureTypeEnumeration e){
      return LightFixtureTypeString[(int)e];
    }
    /// <summary>
    /// Uses an exact, case-sensitive match; any unknown text, including null, falls back to Other,
    /// so "lightpoint" gives Other.
    /// </summary>
    private LightFixtureTypeEnumeration ConvertToEnum(string s){
      for(int  i =0;i < LightFixtureTypeString.GetLength(0);i++){
        if(s == LightFixtureTypeString[i]){
          return (LightFixtureTypeEnumeration)i;
        }
      }
      return (LightFixtureTypeEnumeration)0;
    }

    public XmlAttribLightFixtureTypeEnum(ElementBase parent,string sName,string sDefaultValue,XmlElementUsage tUsage,string sSchemaTypeString) : base(parent,sName,sDefaultValue,XmlType.xtEnumeration,tUsage,sSchemaTypeString)
    {
      // With an empty default, both fields keep the enum's zero value, Other.
      if(sDefaultValue != ""){
        _eLightFixtureTypeDefault = ConvertToEnum(sDefaultValue);
        _eLightFixtureType = _eLightFixtureTypeDefault; 
      }
      SetIsEnum ();
    }

    protected override void ConvertToValue(string value){
      _eLightFixtureType = ConvertToEnum(value);
    }

    protected override string ConvertValueToString(){
      return ConvertToString(_eLightFixtureType);
    }

    /// <summary>
    /// Reports the constructor's default, which is Other when no default text was given.
    /// </summary>
    protected override string ConvertDefaultValueToString(){
      return ConvertToString(_eLightFixtureTypeDefault);
    }

    public LightFixtureTypeEnumeration Value{
      get{ return _eLightFixtureType;}
      set{ ValueGetsValue();_eLightFixtureType = value;}
    }

    public LightFixtureTypeEnumeration DefaultValue{ get{ return _eLightFixtureTypeDefault;} }
  } // end of class XmlAttribLightFixtureTypeEnum
} // end of namespace XmlLibraryMappingFunctions
