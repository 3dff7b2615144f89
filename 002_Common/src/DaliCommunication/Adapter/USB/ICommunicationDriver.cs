/*
 * Declares the callback that hands each received report to listeners as raw bytes.
 */
namespace DaliCommunication.Adapter.USB
{
  using Common;

  public delegate void ReceiveReportEventHandler(byte[] data);

}
