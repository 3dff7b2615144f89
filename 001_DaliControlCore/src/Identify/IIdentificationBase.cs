/*
 * Common base for all identification modes. It holds the controller device it talks through, the
 * selected device, counts of identified and unidentified devices, and the usable ports. It raises
 * UI events for list, selection, name, tree and abort changes, and runs between Start and Stop.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Devices;
using RenteLor;

namespace DaliControl.Core.Identify
{
  public interface IIdentificationBase
  {
    IDevice SelectedDevice { get; }

    ISyrovioControllerDevice SyrovioControllerDevice { get; set; }

    int IdentifiedDevices { get; }

    int UnIdentifiedDevices { get; }

    IEnumerable<int> PortList { get; }

    event EventHandler DeviceListChangedEvent;
    event EventHandler SelectedChangedEvent;
    event EventHandler DisplayNameChangedEvent;
    event EventHandler AbortErrorEvent;
    event EventHandler RefreshTreeEvent;

    /// <summary>
    /// Lets callers raise DeviceListChangedEvent from outside, for example after changing the
    /// device list themselves.
    /// </summary>
    void RaiseDeviceListChangedEvent();

    void Start();

    void Stop();

    bool IsStarted { get; }
  }
}
