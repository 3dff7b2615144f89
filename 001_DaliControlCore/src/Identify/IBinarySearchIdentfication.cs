/*
 * Multi-device identification where the user answers IsOn or IsOff, with an event raised when an
 * on/off step finishes.
 */
using System;

namespace DaliControl.Core.Identify
{
  public interface IBinarySearchIdentfication : IMultiDeviceIdentification, IIdentificationBase
  {
    void IsOn();

    void IsOff();

    event EventHandler OnOffFinishedEvent;
  }
}
