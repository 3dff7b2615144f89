/*
 * Defines USB change events with their callback, and a received report held as report ID plus
 * payload bytes.
 */
namespace DaliCommunication.Adapter.USB
{
  using Common;

  public delegate void UsbChangeEventHandler(TypUsbChangeEvent usbChangeEvent);

  public enum TypUsbChangeEvent
  {
    None
  , Open
  , Remove
  , Insert
  , Close
  };

  public struct TypReceiveFormat
  {
    public byte   ReportID;
    public byte[] data;
  }

}
