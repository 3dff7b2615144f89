/*
 * A physical bus device found on (or read from) the controller, and the stubs that hold its sub
 * devices: device, stub and device alternate in the device tree.
 */
using System.Collections.Generic;
using DaliControl.Core.Attributes;
using DaliControl.Core.Collections;
using DaliControl.Core.Common;
using DaliControl.Core.Interfaces;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Devices
{
    public interface IDevice : ICommon, IAttributed
    {
        string IndividualAddress { get; }
        IVirtualDevice VirtualDevice { get; set; }
        string SortText { get; set; }
        IVirtualDeviceTemplate VirtualDeviceTemplate { get; }
        IDeviceStub Parent { get; set; }
        ListWithEvents<IDeviceStub> Stubs { get; }
        IDevice GetParentDevice();
        IDeviceStub AddDevice(IDevice device);
        DeviceClass DeviceClass { get; }
        bool Disabled { get; set; }
        bool Identified { get; set; }
        DeviceState GetDeviceState();
        DeviceState GetDrawDeviceState();
        bool DeviceFound { get; set; }
        bool DisabledOrNotFound { get; }
        IEnumerable<IDevice> GetDeviceGroup(TraverseGroupTreeDirection direction);
    }

    public interface IDeviceStub : IId
    {
        IDevice Parent { get; set; }
        ListWithEvents<IDevice> Children { get; }
        IVirtualDeviceTemplateStubType VirtualDeviceStubTemplate { get; }
    }
}
