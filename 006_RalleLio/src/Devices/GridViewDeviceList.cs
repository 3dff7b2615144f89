/*
 * Binding list of grid rows for one controller. Each DevicePort in the array adds rows for its
 * coupler devices and ballasts, tagged with the controller's DeviceIndex and the port's position
 * in the array. The list is filled at construction and can be rebuilt with Fill. Both run under
 * the controller's lock, so the port collections cannot change mid-fill.
 */
using System;
using System.ComponentModel;
using RenteLor;

namespace RalleLio.Devices
{
    /// <summary>
    /// Durch diese Klasse sind alle geladenen System Devices im Simulator und alle Devices
    /// an einem systemdevice oder simulator device (ballast oder coupler) im bindingspaur an das GridView
    /// weiterzugeben.
    /// </summary>
    class GridViewDeviceList : BindingList<GridViewDevice>
    {
        private BaseControllerDevice _device;

        public GridViewDeviceList(BaseControllerDevice device, DevicePort [] ports)
        {
            _device = device;
            
            Clear();

            if (!Object.ReferenceEquals(_device, null) && !Object.ReferenceEquals(ports, null))
            {
                lock(_device.LockObj)
                {
                    for (int i = 0; i < ports.Length; i++)
                    {
                        DevicePort port = ports[i];
                        // The array position i, not DevicePort.PortNumber, becomes the row's Port
                        // value: with ports {A, B}, B's devices show Port 1.
                        if (port != null)
                            port.FillGridViewDeviceList(this, device.DeviceIndex, i);
                    }
                }
            }
        }

        public void Fill(BaseControllerDevice device, DevicePort [] ports)
        {
            // Fill locks on the controller given to the constructor. It does nothing if that
            // controller was null or ports is null.
            if (_device != null && ports != null)
            {
                lock (_device.LockObj)
                {
                    // Rows are rebuilt from scratch each time, so devices no longer on a port
                    // disappear from the grid.
                    Clear();

                    for(int i = 0; i < ports.Length; i++)
                    {
                        DevicePort port = ports[i];
                        // Null entries are skipped but still use up an index, so later ports keep
                        // their positions.
                        if (port != null)
                            port.FillGridViewDeviceList(this, device.DeviceIndex, i);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the System device object that was passed in the constructor of GridViewDeviceList.
        /// </summary>
        /// <returns>base device</returns>
        public BaseControllerDevice Controller()
        {
            return _device;
        }
    }
}
