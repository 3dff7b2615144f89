/*
 * Lists the class tags that element constructors pass to their base, such as
 * TestDeviceType1001Type, and the internal ballast device kinds.
 */
namespace XMLSolrodorConfig
{
	public enum ClassNameEnumeration 
    { SolrodorConfig
      , DevicesType
      , PortType
      , BallastType
      , DeviceTypeGenericType
      , DeviceType0Type
      , DeviceType7Type
      , TestDeviceType1000Type
      , TestDeviceType1001Type
      , CouplerDeviceType
      , CouplerType
      , GroupType
      , DeviceType
      , SceneType
      , Ballast1Type
      , FunctionType
      , Group1Type
      , Coupler1Type
      , ActionType
      , ActionItemType
    }
	
    /// <summary>
    /// Backed by int, with members numbered 0 to 4 in declared order.
    /// </summary>
    internal enum SolrodorBallastType :int 
    {
      BallastGenericDeviceType
      , BallastDeviceType0
      , BallastDeviceType7
      , BallastDeviceType1000
      , BallastDeviceType1001
    }
}
