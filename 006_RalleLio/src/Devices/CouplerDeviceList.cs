/*
 * Keeps the coupler devices on one DevicePort in a dictionary keyed by device Id. Each operation
 * is passed on to every entry under the controller's shared lock. Grid filling and marking devices
 * not found visit every entry, while coupler lookup stops at the first hit.
 */
using System;
using System.Collections.Generic;

namespace RalleLio.Devices
{
    /// <summary>
    /// Generic list of CouplerDevice objects.
    /// </summary>
    class CouplerDeviceList : Dictionary<String, CouplerDevice>
    {
        private DevicePort _devicePort;

        public CouplerDeviceList(DevicePort devicePort)
        {
            _devicePort = devicePort;
        }

        /// <summary>
        /// Return the referencr to the sync object.
        /// </summary>
        public Object LockObj { get { return _devicePort.LockObj; } }

        public void FillGridViewDeviceList(GridViewDeviceList devList, int device, int port)
        {
            lock(LockObj)
            {
                foreach(KeyValuePair<String, CouplerDevice> pair in this)
                {
                    pair.Value.FillGridViewDeviceList(devList, device, port);
                }
            }
        }

        /// <summary>
        /// Searches the devices in dictionary enumeration order and returns the first coupler whose
        /// Id matches. Null entries are skipped. Returns null if nothing matches, which includes an
        /// empty list.
        /// </summary>
        public Coupler FindCoupler(String id)
        {
            lock(LockObj)
            {
                foreach(KeyValuePair<String, CouplerDevice> pair in this)
                {
                    if (!Object.ReferenceEquals(pair.Value, null))
                    {
                        Coupler theCoupler = pair.Value.FindCoupler(id);
                        if (theCoupler != null)
                        {
                            return theCoupler;
                        }
                    }
                }
            }
            return null;
        }

        public void SetAllDevicesNotFound()
        {
            lock(LockObj)
            {
                foreach(KeyValuePair<String, CouplerDevice> pair in this)
                {
                    pair.Value.SetAllDevicesNotFound();
                }
            }
        }
    }
}
