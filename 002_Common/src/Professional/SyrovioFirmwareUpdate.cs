/*
 * Runs a firmware update on an opened controller through its parent device. ReadFirmwareFile loads
 * a file for the unit's product and hardware ids and validates it, FirmwareFileInfo reports the
 * loaded file's data, and ReadDeviceFirmwareInfo reports what the unit itself holds.
 * DownloadFirmware starts the update and blocks on an auto-reset wait handle. The adapter's
 * UpdateWrite callback stores counts and messages in DelegationInfo, raises FirmwareProgressInfo
 * and sets the handle on Finished or Error, storing any error for DownloadFirmware to rethrow.
 * Every public method throws not connected until Initialize has given a parent whose unit is
 * online.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using RenteLor;
using DaliCommunication.Adapter;
using Hardware = DaliCommunication.Adapter.Firmware.Hardware;
using Product = DaliCommunication.Adapter.Firmware.Product;

namespace Professional
{
    public class SyrovioFirmwareUpdate : ISyrovioFirmwareUpdate
    {
        #region attributes

        /// <summary>
        /// Set by Initialize when the parent device opens; while null, every public method throws
        /// not connected.
        /// </summary>
        private SyrovioControllerDevice parent = null;
        private String firmwareFilePath = string.Empty;

        /// <summary>
        /// Passes an error from the callback to the waiting DownloadFirmware; cleared at the start
        /// of each download.
        /// </summary>
        private AlnoRa exception = null;
        // holds all values about the delegation calls
        private DelegationInfo delegationInfo = new DelegationInfo();
        /// <summary>
        /// Auto-reset and initially unsignalled: one Set releases one WaitOne and the handle then
        /// resets itself.
        /// </summary>
        private EventWaitHandle  synchronization = new EventWaitHandle(false, EventResetMode.AutoReset);

        #endregion

        public void Initialize(SyrovioControllerDevice parent)
        {
            this.parent = parent;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases a DownloadFirmware that is still waiting; since no error is stored, that call
        /// returns as if the update had finished.
        /// </summary>
        public void Dispose()
        {
            synchronization.Set();
        }

        #endregion
        #region ISyrovioFirmwareUpdate Members

        public event ProgressInfoDelegate FirmwareProgressInfo;

        /// <summary>
        /// calls the Adapter_Base to write the firmware to the device
        /// </summary>
        public void DownloadFirmware()
        {
            if (parent != null && parent.DaliUnit.IsOnline())
            {
                try
                {
                    exception = null;

                    // starts the synchronization
                    synchronization.Reset();

                    // start the update process and wait until ready or an error occur
                    parent.DaliUnit.adapter.FirmwareUpdateStart(UpdateWrite);

                    synchronization.WaitOne();

                    // An error captured by the callback is rethrown here, on the thread that
                    // started the download.
                    if (exception != null)
                        throw exception;
                }
                catch (AlnoRa exec)
                {
                    throw exec;
                }
                catch (Exception exec)
                {
                    throw exec;
                }
            }
            else
            {
                throw new AlnoRa("Firmware: No DALI-Professional connected!", Common.Resource.GetString("Notconnected"), "Notconnected");
            }
        }

        /// <summary>
        /// logically unplugs the device from the controller
        /// </summary>
        private void LogicalUnplug()
        {
            if (parent != null && parent.DaliUnit.IsOnline())
            {
                // turn of the monitoring
                if (parent.DaliUnit.daliUnitProperties != null) parent.DaliUnit.daliUnitProperties.SpyOff();
                // close the device
                parent.DaliUnit.adapter.AdapterTerminate();
                parent.DaliUnit.adapter = null;

                parent.DaliUnit.Close();
                DaliCommunication.DaliUnitCenter.RemoveDaliUnit(parent.DaliUnit);
            }
        }

        /// <summary>
        /// the delegation function to write firmware progress
        /// </summary>
        /// <param name="parUpdateStep">the update action</param>
        /// <param name="parData">max. number if parUpdateStep=UpdateStep.Reset or UpdateStep.Send</param>
        /// <param name="parTxt">error text if parUpdateStep=UpdateStep.Error</param>
        private void UpdateWrite(Adapter_Base.UpdateStep parUpdateStep, Int32 parData, string parTxt)
        {
            switch (parUpdateStep)
            {
                // maximum for reset
                case Adapter_Base.UpdateStep.ResetCount:
                    {
                        delegationInfo.message = Common.Resource.GetString("ResetDevice");
                        delegationInfo.maximum = parData;
                    }
                    break;
                // maximum for send
                case Adapter_Base.UpdateStep.SendCount:
                    {
                        delegationInfo.message = Common.Resource.GetString("SendFirmwareToDevice");
                        delegationInfo.maximum = parData;
                    }
                    break;
                // actual reset step
                case Adapter_Base.UpdateStep.ResetStep:
                    {
                        // After ResetCount with 10, ResetStep with 4 reports value 4 of maximum 10
                        // with the reset message.
                        delegationInfo.value = parData;

                        if(FirmwareProgressInfo!=null)
                            FirmwareProgressInfo(SyrovioProgressBarStyle.Marquee, delegationInfo.value, delegationInfo.maximum, delegationInfo.message, false);
                    }
                    break;
                // actual send step
                case Adapter_Base.UpdateStep.SendStep:
                    {
                        // After SendCount with 200, SendStep with 50 reports value 50 of maximum
                        // 200 with the send message.
                        delegationInfo.value = parData;

                        if (FirmwareProgressInfo != null)
                            FirmwareProgressInfo(SyrovioProgressBarStyle.Marquee, delegationInfo.value, delegationInfo.maximum, delegationInfo.message, false);
                    }
                    break;
                // error occur
                case Adapter_Base.UpdateStep.Error:
                    {
                        // The same text goes into both the short and the detailed message, with
                        // "Error" as the code.
                        exception = new AlnoRa(Common.Resource.GetString("Error") +": "+ parTxt, Common.Resource.GetString("Error") + ": "+parTxt,"Error");

                        // Set runs before the throw so the waiting DownloadFirmware wakes even
                        // though the exception also propagates into the adapter's calling code.
                        synchronization.Set();
                        throw exception;
                    }
                // compare checksum
                case Adapter_Base.UpdateStep.Checksum:
                    {
                        // Keeps the last value and maximum; only the message shown changes.
                        delegationInfo.message = Common.Resource.GetString("CompareChecksum");

                        if (FirmwareProgressInfo != null)
                            FirmwareProgressInfo(SyrovioProgressBarStyle.Marquee, delegationInfo.value, delegationInfo.maximum, delegationInfo.message, false);
                    }
                    break;
                // checksum ok all firmware was written
                case Adapter_Base.UpdateStep.ChecksumOK:
                    {
                        // Raises three events in a row, each with the same value and maximum but a
                        // new message.
                        delegationInfo.message = Common.Resource.GetString("ChecksumOk");

                        if (FirmwareProgressInfo != null)
                            FirmwareProgressInfo(SyrovioProgressBarStyle.Marquee, delegationInfo.value, delegationInfo.maximum, delegationInfo.message, false);

                        delegationInfo.message = Common.Resource.GetString("StartUpdate");

                        if (FirmwareProgressInfo != null)
                            FirmwareProgressInfo(SyrovioProgressBarStyle.Marquee, delegationInfo.value, delegationInfo.maximum, delegationInfo.message, false);

                        delegationInfo.message = Common.Resource.GetString("DoNotUnplug");

                        if (FirmwareProgressInfo != null)
                            FirmwareProgressInfo(SyrovioProgressBarStyle.Marquee, delegationInfo.value, delegationInfo.maximum, delegationInfo.message, false);
                    }
                    break;
                // firmware updated
                case Adapter_Base.UpdateStep.Finished:
                    {
                        delegationInfo.message = Common.Resource.GetString("FirmwareUpdateFinished");

                        if (FirmwareProgressInfo != null)
                            FirmwareProgressInfo(SyrovioProgressBarStyle.Marquee, delegationInfo.value, delegationInfo.maximum, delegationInfo.message, false);

                        delegationInfo.message = Common.Resource.GetString("SwitchOffDevice");

                        if (FirmwareProgressInfo != null)
                            FirmwareProgressInfo(SyrovioProgressBarStyle.Marquee, delegationInfo.value, delegationInfo.maximum, delegationInfo.message, false);

                        // signal end of the thread
                        synchronization.Set();
                    }
                    break;
                // Ignored; no event is raised and the wait handle is not touched.
                case Adapter_Base.UpdateStep.Disconnect:// Not support on firmwareUpdate
                    break;
            }
        }

        /// <summary>
        /// get infos from the currently loaded file
        /// </summary>
        public void FirmwareFileInfo(out ISyrovioFirmwareInfo firmwareInfo)
        {
            FirmwareInfo info = new FirmwareInfo();

            // get the parameter from file
            if (parent != null && parent.DaliUnit.IsOnline())
            {
                info.FirmwareUpdateVersion = parent.DaliUnit.adapter.FirmwareUpdateVersion;
                info.FirmwareUpdateSize = parent.DaliUnit.adapter.FirmwareUpdateSize;

                info.FirmwareUpdateDate = Convert.ToDateTime(parent.DaliUnit.adapter.FirmwareUpdateDate);

                switch (parent.DaliUnit.adapter.FirmwareUpdateHW)
                {
                    // Both four-port memory variants map to the same Professional_4_Ports hardware value.
                    case Hardware.Magic: info.Hardware = RenteLor.Hardware.Magic; break;
                    case Hardware.Professional_4_Ports_256MB: info.Hardware = RenteLor.Hardware.Professional_4_Ports; break;
                    case Hardware.Professional_4_Ports_512MB: info.Hardware = RenteLor.Hardware.Professional_4_Ports; break;
                    default: info.Hardware = RenteLor.Hardware.None; break;
                }
                switch (parent.DaliUnit.adapter.FirmwareUpdateProduct)
                {
                    case Product.Magic: info.Product = RenteLor.Product.Magic; break;
                    case Product.Professional: info.Product = RenteLor.Product.Professional; break;
                    default: info.Product = RenteLor.Product.None; break;
                }

                firmwareInfo = info;
            }
            else
            {
                // The caller's variable gets an empty info object even though the method then
                // throws.
                firmwareInfo = info;
                throw new AlnoRa("Firmware: No DALI-Professional connected!", Common.Resource.GetString("Notconnected"), "Notconnected");
            }
        }

        /// <summary>
        /// reads a firmware file
        /// </summary>
        public void ReadFirmwareFile(String sFilePath)
        {
            firmwareFilePath = sFilePath;

            if (parent != null && parent.DaliUnit.IsOnline())
            {
                // read the file
                Product product = (Product)parent.DaliUnit.daliUnitProperties.productId.Wert;
                Hardware hardware = (Hardware)parent.DaliUnit.daliUnitProperties.hardwareId.Wert;

                if (!parent.DaliUnit.adapter.FirmwareUpdateFileRead(sFilePath, product, hardware))
                {
                    throw new AlnoRa(String.Format("Firmware file {0} could not be read", sFilePath), Common.Resource.GetString("E_FileNotExist"), "E_FileNotExist");
                }

                if (!parent.DaliUnit.adapter.FirmwareUpdateFileIsValid())
                {
                    throw new AlnoRa(String.Format("Invalid firmware file {0}", sFilePath), Common.Resource.GetString("E_NotValidUpdateFile"), "E_NotValidUpdateFile");
                }
            }
            else
            {
                throw new AlnoRa("Firmware: No DALI-Professional connected!", Common.Resource.GetString("Notconnected"), "Notconnected");
            }
        }

        /// <summary>
        /// Read from device firmware
        /// </summary>
        public void ReadDeviceFirmwareInfo(out ISyrovioFirmwareInfo firmwareInfo)
        {
            FirmwareInfo info = new FirmwareInfo();

            // get the parameter from device
            if (parent != null && parent.DaliUnit.IsOnline())
            {
                info.FirmwareUpdateVersion = parent.DaliUnit.daliUnitProperties.version;

                switch (parent.DaliUnit.daliUnitProperties.hardwareId.Wert)
                {
                    // Enum values are cast to UInt16 so they can be compared with the unit's
                    // numeric id.
                    case (UInt16)Hardware.Magic: info.Hardware = RenteLor.Hardware.Magic; break;
                    case (UInt16)Hardware.Professional_4_Ports_256MB: info.Hardware = RenteLor.Hardware.Professional_4_Ports; break;
                    case (UInt16)Hardware.Professional_4_Ports_512MB: info.Hardware = RenteLor.Hardware.Professional_4_Ports; break;
                    default: info.Hardware = RenteLor.Hardware.None; break;
                }
                switch (parent.DaliUnit.daliUnitProperties.productId.Wert)
                {
                    case (UInt16)Product.Magic: info.Product = RenteLor.Product.Magic; break;
                    case (UInt16)Product.Professional: info.Product = RenteLor.Product.Professional; break;
                    default: info.Product = RenteLor.Product.None; break;
                }

                firmwareInfo = info;
            }
            else
            {
                firmwareInfo = info;
                throw new AlnoRa("Firmware: No DALI-Professional connected!", Common.Resource.GetString("Notconnected"), "Notconnected");
            }
        }

        #endregion

        #region helper

        /// <summary>
        /// Mutable state shared between the count callbacks and the step callbacks that follow
        /// them.
        /// </summary>
        private class DelegationInfo
        {
            public String message;
            public Int32 maximum;
            public Int32 value;
        }

        #endregion
    }
}
