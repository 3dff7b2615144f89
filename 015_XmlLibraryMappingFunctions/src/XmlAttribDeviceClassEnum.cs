/*
 * Enumerated attribute that stores a device class as a DeviceClassEnumeration and converts it to
 * and from text through DeviceClassString, whose entries are the enum names in the same order.
 * Text read in goes through ConvertToValue to ConvertToEnum. Text written out comes from
 * ConvertToString, applied to either the current value or the default value.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
   public class XmlAttribDeviceClassEnum :  XmlAttribBase 
   {

      private  DeviceClassEnumeration _eDeviceClass;
      /// <summary>
      /// The numeric values run from 0 and are used as indexes into DeviceClassString, so a
      /// new member must be added at the same position in both.
      /// </summary>
      public enum DeviceClassEnumeration 
      { 
         Other= 0,
         BallastGenericType,
         BallastType0,
         BallastType7,
         ButtonChannel,
         ButtonCoupler,
         SensorCoupler,
         BrightnessSensorChannel,
         PirSensorChannel,
         DaliProfessionalController,
         LightPoint,
         BallastTestType1000,
         BallastTestType1001,
         BallastTestType1002,
         DaliNDevice,
         Ballast,
         LedIntern,
         Ballast7,
         Coupler,
         Coupler16Ch,
         Sensor,
         Push,
         Switch,
         ButtonInterface,
         DummySensor,
         DummyActor,
         DaliBusController,
         simpleCommand,
         DSDt2,
         ssLoop,
         ssDali,
         card,
         ssCard,
         DataSource,
         PIR,
         Kdrive,
         FireAlarmAddressableUnit,
         ControlGear,
         VirtualFunctionNoFunction,
         None,
         DeviceproxyNoTree,
         LightingActuator,
         RGBActuator,
         RGBWActuator,
         RelayActuator,
         DimColorActuator,
         BlindActuator,
         ColorTempActuator,
         BallastActuator
      } 

      private  readonly DeviceClassEnumeration _eDeviceClassDefault;      
      

      public override string[] GetEnumeration()
      {
         return DeviceClassString;
      }

      private string ConvertToString(DeviceClassEnumeration e)
      {
         return DeviceClassString[(int)e];
      }

      /// <summary>
      /// Linear, case-sensitive search of the table. For example, "BallastType7" matches index 3
      /// and returns BallastType7, while any text not in the table returns Other.
      /// </summary>
      private DeviceClassEnumeration ConvertToEnum(string s)
      {
         for (int i=0; i<DeviceClassString.GetLength(0); i++)
         {
            if (s==DeviceClassString[i])
            {
               return (DeviceClassEnumeration)i;
            }
         }
         return DeviceClassEnumeration.Other;
      }

      private  readonly string[] DeviceClassString =   
      { 
         "Other" ,
         "BallastGenericType" ,
         "BallastType0" ,
         "BallastType7" ,
         "ButtonChannel" ,
         "ButtonCoupler" ,
         "SensorCoupler" ,
         "BrightnessSensorChannel" ,
         "PirSensorChannel" ,
         "DaliProfessionalController" ,
         "LightPoint" ,
         "BallastTestType1000" ,
         "BallastTestType1001" ,
         "BallastTestType1002" ,
         "DaliNDevice" ,
         "Ballast" ,
         "LedIntern" ,
         "Ballast7" ,
         "Coupler" ,
         "Coupler16Ch" ,
         "Sensor" ,
         "Push" ,
         "Switch" ,
         "ButtonInterface" ,
         "DummySensor" ,
         "DummyActor" ,
         "DaliBusController" ,
         "simpleCommand" ,
         "DSDt2" ,
         "ssLoop" ,
         "ssDali" ,
         "card" ,
         "ssCard" ,
         "DataSource" ,
         "PIR" ,
         "Kdrive" ,
         "FireAlarmAddressableUnit" ,
         "ControlGear" ,
         "VirtualFunctionNoFunction" ,
         "None" ,
         "DeviceproxyNoTree" ,
         "LightingActuator" ,
         "RGBActuator" ,
         "RGBWActuator" ,
         "RelayActuator" ,
         "DimColorActuator" ,
         "BlindActuator" ,
         "ColorTempActuator" ,
         "BallastActuator" 
      } ;


      public XmlAttribDeviceClassEnum(ElementBase parent, string  sName, string sDefaultValue, 
                            XmlElementUsage tUsage, string sSchemaTypeString) : 
                                      base(parent, sName,  sDefaultValue , XmlType.xtEnumeration, tUsage, sSchemaTypeString)
      {
         // With an empty default, both the default and the current value keep their zero value,
         // Other; otherwise both start from the converted default.
         if (sDefaultValue!="")
         {
            _eDeviceClassDefault = ConvertToEnum(sDefaultValue);
            _eDeviceClass = _eDeviceClassDefault;
         }
         SetIsEnum();               // internal attribute used by the class
      }

      protected override void ConvertToValue(string value)
      {
         _eDeviceClass =  ConvertToEnum(value);
      }

      protected override string ConvertValueToString()
      {
         return ConvertToString(_eDeviceClass);   
      }

      protected override string ConvertDefaultValueToString()
      {
         return ConvertToString(_eDeviceClassDefault);
      }

      public  DeviceClassEnumeration Value
      {
        get 
        {
            return _eDeviceClass;
        }
        set 
        { 
            ValueGetsValue();     // =  Internal indication that value is set outside the class   
            _eDeviceClass  = value ; 
        }
      }
      /// <summary>
      /// Set only in the constructor and readonly, so later writes to Value leave it unchanged.
      /// </summary>
      public  DeviceClassEnumeration DefaultValue
      {
        get 
        {
          return _eDeviceClassDefault ;
        }
      }

   }


}
