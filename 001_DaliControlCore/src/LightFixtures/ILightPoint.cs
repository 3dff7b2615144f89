/*
 * One light point of a fixture. It can be bound to a virtual device and raises an event when that
 * binding changes.
 */
using System;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.LightFixtures
{
  public interface ILightPoint
  {
    ILightFixture LightFixture { get; }
    IVirtualDevice AssociatedEvg { get; set; }

    event EventHandler<AssociatedEvgChangedEventArgs> AssociatedEvgChanged;
  }
}
