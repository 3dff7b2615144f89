/*
 * Identification over many devices at once, which can limit itself to unidentified devices and to
 * one port.
 */
namespace DaliControl.Core.Identify
{
  public interface IMultiDeviceIdentification : IIdentificationBase
  {
    bool OnlyUnIdentifed { get; set; }

    int SearchOnPort { get; set; } 

    int SearchOnAllPorts { get; }
  }
}
