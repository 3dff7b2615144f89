/*
 * Identification driven by sensor events received from devices. Receiving runs on a thread that is
 * started and stopped on request, and an event fires when that start or stop completes. Events can
 * be filtered to one allowed kind, and a sensor LED can be set.
 */
using System.Collections.Generic;

namespace DaliControl.Core.Identify
{
  public interface IReceiveEventIdentification : IMultiDeviceIdentification
  {
    IEnumerable<int> ListOfAllowedEvents { get; }
    int AllowedSensorEvent { get; set; }
    int AllowAllSensorEvents { get; }
    /// <summary>
    /// Returns whether setting the LED succeeded.
    /// </summary>
    bool SetSensorLed(bool on);
    void StartReceiving();
    void StopReceiving(object sender);
    bool IsReceiving { get; }

    event System.EventHandler StartStopReceiveThreadFinished;
    bool ThreadRunning { get; }
  }
}
