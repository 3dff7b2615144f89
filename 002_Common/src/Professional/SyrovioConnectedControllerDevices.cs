/*
 * Scans for adapters of the Professional kind and wraps each scan result in a new
 * SyrovioControllerDevice that holds its scan record but is not yet opened. LogFileDirectory
 * forwards to the static directory shared by all controller devices. Dispose only tears down the
 * common and system function layers, and only when no controller device counts as connected.
 */
using System;
using System.Collections.Generic;

using RenteLor;

namespace Professional
{
    public class SyrovioConnectedControllerDevices : ISyrovioConnectedControllerDevices, IDisposable
    {
        #region ISyrovioConnectedControllerDevices Members

        public void GetConnectedControllerDevices(out ISyrovioControllerDevice[] devices)
        {
            List<DaliCommunication.Adapter.Adapter_BaseScan> abs = null;
            SyrovioControllerDevice ocd = null;
            int count = 0;

            #region Connect to Adapter

            // scan for adapters
            abs = DaliCommunication.Adapter.Adapter_Base.ScanDevices(DaliCommunication.Adapter.AdapterDevice.Professional);

            #endregion

            #region Initialize Devices

            // One slot per scanned adapter; an empty scan gives an empty array, not null.
            devices = new ISyrovioControllerDevice[abs.Count];

            // initialize all localized controller device objects
            for (count = 0; count < abs.Count; count++)
            {
                devices[count] = new SyrovioControllerDevice();
                ocd = devices[count] as SyrovioControllerDevice;
                // Assign only stores the scan record, so each device still needs Open before it
                // talks to hardware.
                ocd.Assign(abs[count]);
            }

            #endregion
        }

        public String LogFileDirectory
        {
            get { return SyrovioControllerDevice.LogFileDirectory; }
            set { SyrovioControllerDevice.LogFileDirectory = value; }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// ConnectCount is left unchanged here, so the shared layers are terminated only if every
        /// opened device has already been disposed.
        /// </summary>
        public void Dispose()
        {
            // no device is open any more?
            if (SyrovioControllerDevice.ConnectCount == 0)
            {
                Common.CommonFunction.Terminate();
                Common.DaliSystemFunction.Terminate();
            }
        }

        #endregion
    }
}
