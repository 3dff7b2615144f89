/*
 * Identification of one device by switching it on, off or blinking it at a set interval.
 */
namespace DaliControl.Core.Identify
{
  public interface IOnOffIdentfication : IIdentificationBase
  {
    void On();

    void Off();

    int BlinkInterval { get; set; }

    void StopBlink();

    void StartBlink();

    bool IsBlinking { get; }
  }
}
