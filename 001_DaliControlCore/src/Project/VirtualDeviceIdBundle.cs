/*
 * Holds a virtual device read from the project file together with the id of its parent stub, so
 * the device can be hung into that stub once all devices are read.
 */
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Project
{
    public class VirtualDeviceIdBundle
    {
        public VirtualDeviceIdBundle(string parent, IVirtualDevice virtualDevice)
        {
            Parent = parent;
            VirtualDevice = virtualDevice;
        }

        public string Parent { get; set; }

        public IVirtualDevice VirtualDevice { get; set; }
    }
}
