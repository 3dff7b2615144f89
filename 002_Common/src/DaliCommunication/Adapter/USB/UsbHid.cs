/*
 * Finds HID interfaces whose vendor and product IDs match the values given at construction, opens
 * one of them through three handles, and moves reports between it and the caller. When no device
 * is passed, OpenDevice picks one with ScanDevices and FindDeviceFromGuid, reads the report sizes
 * from GetDeviceCapabilities, then starts two worker threads. ThreadIn reads reports and queues
 * them in inBuffer, and ThreadDelegate takes them off under inBufferLocker and raises
 * OnReceiveReport. Write sends output reports with report ID 0 in front. Plug and unplug notices
 * reach OnDeviceChange or DeviceChanged, which compare the reported name with devicePathName and
 * then reopen or close the device; closing must stop the threads before the handles are closed.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common;
using System.Collections;
using System.Security.Principal;

namespace DaliCommunication.Adapter.USB
{
    /// <summary>
    /// Implements a class to communicate with a USB HID.
    ///
    /// </summary>
    public class UsbHid
    {
        /// <summary>
        /// Compared with the HID attributes of every interface in ScanDevices; only interfaces
        /// matching both IDs are listed or opened.
        /// </summary>
        private Int16 vendorId;
        private Int16 productId;

        /// <summary>
        /// Path of the device last opened; both DeviceNameMatch overloads compare against it, and
        /// closing leaves it set so a later arrival of the same path can reopen the device.
        /// </summary>
        private String devicePathName;
        /// <summary>
        /// Opened with no access rights and used only to query capabilities and set the input
        /// buffer count; the read and write handles carry the data.
        /// </summary>
        private SafeFileHandle connectHandle = null;
        private SafeFileHandle readHandle = null;
        private SafeFileHandle writeHandle = null;

        /// <summary>
        /// Filled from the chosen UsbDevice on a successful open; CloseDevice() clears them, but
        /// CloseDevice(bool) on its own does not.
        /// </summary>
        public String manufacturer = "";
        public String serial = "";
        public String product = "";

        /// <summary>
        /// Runs ThreadIn; StopThreadReceive sets it to null.
        /// </summary>
        private ThreadEx threadIn;
        /// <summary>
        /// Byte 1 of the last queued report; it starts at -1, which no byte value equals, so the
        /// first report is always queued.
        /// </summary>
        private int lastInNumber = -1;

        /// <summary>
        /// Non-generic queue of received byte[] reports: ThreadIn enqueues and ThreadDelegate
        /// dequeues. StartThreadReceive recreates it and StopThreadReceive sets it to null.
        /// </summary>
        private Queue inBuffer;
        /// <summary>
        /// Lock and Monitor object for inBuffer; ThreadIn pulses it after each enqueue, and
        /// ThreadDelegate waits on it while the queue is empty.
        /// </summary>
        private Object inBufferLocker = new Object();
        private ThreadEx threadDelegate;

        /// <summary>
        /// Registration returned by RegisterDeviceNotification; zero when none is active, and reset
        /// to zero whenever it is unregistered.
        /// </summary>
        private IntPtr deviceNotificationHandle = IntPtr.Zero;
        /// <summary>
        /// Window that receives device-change messages; when zero, OpenDevice never registers.
        /// </summary>
        private IntPtr formHandle = IntPtr.Zero;

        /// <summary>
        /// Set true only at the end of a successful OpenDevice, after both threads have started,
        /// and false by a close or a failed open.
        /// </summary>
        private bool isOpen;
        /// <summary>
        /// Report lengths without the leading report-ID byte, so the read and write buffers are one
        /// byte longer; both are zeroed on close.
        /// </summary>
        private Int16 inputReportByteLength;
        private Int16 outputReportByteLength;


        /// <summary>
        /// true, if handle is valid
        /// </summary>
        public bool IsOpen
        {
            get { return isOpen; }
        }
        /// <summary>
        /// length of input report
        /// </summary>
        public Int16 InputReportByteLength
        {
            get { return inputReportByteLength; }
        }
        /// <summary>
        /// length of output report
        /// </summary>
        public Int16 OutputReportByteLength
        {
            get { return outputReportByteLength; }
        }
        
        /// <summary>
        /// When true, ThreadIn drops a report whose byte 1 equals that of the previous queued
        /// report: reports with byte 1 of 5, 5, 6 queue only the first and the third.
        /// </summary>
        private bool checkNumber = true;     
        /// <summary>
        /// Check number of report.
        /// </summary>
        public bool CheckNumber
        {
            get { return checkNumber; }
            set { checkNumber = value; }
        }

        /// <summary>Initializes the object.</summary>
        ///
        /// <param name="vendorId">USB Device Vendor ID.</param>
        /// <param name="productId">USB Device Product ID.</param>
        /// <param name="formHandle">USB Device Windows Message handle for device notification.</param>

        public UsbHid(Int16 vendorId, Int16 productId, IntPtr formHandle)
        {
            // Save these values for use later.

            this.vendorId = vendorId;
            this.productId = productId;
            this.formHandle = formHandle;

            serial = "";
        }

        /// <summary>
        /// The serial is only stored here; ScanDevices does not filter on it, and a successful
        /// OpenDevice replaces it with the serial of the device actually opened.
        /// </summary>
        public UsbHid(String serial, Int16 vendorId, Int16 productId, IntPtr formHandle)
        {
            // Save these values for use later.

            this.vendorId = vendorId;
            this.productId = productId;
            this.formHandle = formHandle;

            this.serial = serial;
        }

        /// <summary>Initializes the object.</summary>
        ///
        /// <param name="vendorId">USB Device Vendor ID.</param>
        /// <param name="productId">USB Device Product ID.</param>

        public UsbHid(Int16 vendorId, Int16 productId)
        {
            // Save these values for use later.

            this.vendorId = vendorId;
            this.productId = productId;

            // With a zero window handle, OpenDevice skips registration for device-change messages.
            formHandle = IntPtr.Zero;
            serial = "";
        }

        /// <summary>
        /// Raised on the calling thread with Open and Close from the open and close paths, and with
        /// Insert and Remove from OnDeviceChange.
        /// </summary>
        private event UsbChangeEventHandler m_OnUsbChange;
        /// <summary>
        /// support for usb plug and play
        /// </summary>
        public event UsbChangeEventHandler OnUsbChange
        {
            add
            {
                m_OnUsbChange += value;
            }
            remove
            {
                m_OnUsbChange -= value;
            }
        }

        /// <summary>
        /// Raised from ThreadDelegate with each queued report array; exceptions thrown by handlers
        /// are caught and dropped there.
        /// </summary>
        private event ReceiveReportEventHandler m_OnReceiveReport;
        /// <summary>
        /// call thread, if new report from device.
        /// </summary>
        public event ReceiveReportEventHandler OnReceiveReport
        {
            add
            {
                m_OnReceiveReport += value;
            }
            remove
            {
                m_OnReceiveReport -= value;
            }
        }

        /// <summary>
        /// Start communication device.
        /// </summary>
        /// <param name="parDevice">device to open, null opens the first device found</param>
        /// <returns>true if device connected</returns>

        public bool OpenDevice(UsbDevice parDevice)
        {
            // Any earlier registration is released first, so the open below, which registers
            // again, does not leave a second handle behind; unregister errors are ignored and the
            // handle is cleared either way.
            if (deviceNotificationHandle != IntPtr.Zero)
            {
                try
                {
                    DeviceManagementApi.UnregisterDeviceNotification(deviceNotificationHandle);
                }
                catch
                {
                }
                deviceNotificationHandle = IntPtr.Zero;
            }
      
            return OpenDevice(true, parDevice);
        }

        /// <summary>
        /// Start communication device.
        /// </summary>
        /// <param name="changeNotification">true, use change notification</param>
        /// <param name="parDevice">device to open, null opens the first device found</param>
        /// <returns>true, if device connected</returns>
        public bool OpenDevice(bool changeNotification, UsbDevice parDevice)
        {
            List<UsbDevice> deviceList = null;

            // Use a series of API calls to find a HID with a specified Vendor IF and Product ID.
            if(isOpen)
            {
                // Reopening always closes the current device first, which stops the threads,
                // unregisters notifications and raises Close.
                CloseDevice();
            }
            // With no device given, the first match from ScanDevices is used; if none is found,
            // parDevice stays null and the method returns false without raising any event.
            if (parDevice == null)
            {
                deviceList = ScanDevices();
                if (deviceList.Count > 0)
                {
                    parDevice = deviceList[0];
                }
            }
            if (parDevice != null)
            {
                // Open device
                try
                {
                    // open to get device info
                    connectHandle = FileIO.CreateFile(parDevice.devicePathName,
                        0,
                        FileIO.FILE_SHARE_READ | FileIO.FILE_SHARE_WRITE,
                        IntPtr.Zero,
                        FileIO.OPEN_EXISTING,
                        0,
                        0);

                    // If this no-access open fails, the method returns false without throwing and
                    // without opening the read or write handle.
                    if (!connectHandle.IsInvalid)
                    {
                        manufacturer = parDevice.manufacturer;
                        serial = parDevice.serial;
                        product = parDevice.product;
                        devicePathName = parDevice.devicePathName;

                        // Registration needs both a window handle and the flag; the reopen paths
                        // in DeviceChanged and OnDeviceChange pass false, so the existing
                        // registration is kept.
                        if (formHandle != IntPtr.Zero)
                        {
                            if (changeNotification)
                            {
                                // Register to receive notifications if the device is plugged or unplugged.
                                RegisterForDeviceNotifications(formHandle, parDevice.classGuid);
                            }
                        }

                        // Get HID Capabilities
                        Hid.HIDP_CAPS capabilities = GetDeviceCapabilities(connectHandle);

                        // Set buffers for receiving and sending reports
                        // max 512
                        SetNumInputBuffers(connectHandle, 512);

                        // Get the lengths for sending and receiving reports

                        inputReportByteLength = (byte)(capabilities.InputReportByteLength - 1);
                        // HID report lengths include the report-ID byte, which is subtracted here:
                        // a device reporting 65 bytes gives 64, and GetInReport and Write then use
                        // 65-byte buffers with the ID in byte 0.
                        outputReportByteLength = (byte)(capabilities.OutputReportByteLength - 1);

                        // The read handle shares read and write access, so the connect and write
                        // handles can stay open alongside it.
                        readHandle = FileIO.CreateFile(parDevice.devicePathName,
                            (FileIO.GENERIC_READ),
                            FileIO.FILE_SHARE_READ | FileIO.FILE_SHARE_WRITE,
                            IntPtr.Zero,
                            FileIO.OPEN_EXISTING,
                            0,
                            0);

                        if (readHandle.IsInvalid)
                        {
                            throw new Exception();
                        }

                        // The write handle is opened only after the read handle; a failure of
                        // either throws into the catch, which closes all three handles.
                        writeHandle = FileIO.CreateFile(parDevice.devicePathName,
                            (FileIO.GENERIC_WRITE),
                            FileIO.FILE_SHARE_READ,
                            IntPtr.Zero,
                            FileIO.OPEN_EXISTING,
                            0,
                            0);
                        if (writeHandle.IsInvalid)
                        {
                            throw new Exception();
                        }

                        // The threads start before isOpen is set, and Write checks isOpen, so
                        // nothing can be written until the open has completed.
                        StartThreadReceive();
                        isOpen = true;
                        if (m_OnUsbChange != null)
                        {
                            m_OnUsbChange(TypUsbChangeEvent.Open);
                        }
                    }
                }
                catch (Exception)
                {
                    // Every non-null handle is closed to undo a partial open; the fields are not
                    // reset to null, so a later close sees handles that are already closed.
                    if (connectHandle != null)
                    {
                        connectHandle.Close();
                    }
                    if (readHandle != null)
                    {
                        readHandle.Close();
                    }
                    if (writeHandle != null)
                    {
                        writeHandle.Close();
                    }
                    isOpen = false;
                }
            }
            return isOpen;
        }

        /// <summary>
        /// Close device.
        /// </summary>
        public void CloseDevice()
        {
            // The identity strings are cleared only here; the unplug paths call CloseDevice(bool)
            // directly and keep them.
            manufacturer = "";
            serial = "";
            product = "";
            CloseDevice(true);
        }

        /// <summary>
        /// Returns every present HID interface with the configured vendor and product ID, filled
        /// with the product, manufacturer and serial strings the device supplies. Any exception
        /// empties the list, so callers get either all matches or none.
        /// </summary>
        public List<UsbDevice> ScanDevices()
        {
            List<UsbDevice> deviceList = new List<UsbDevice>();
            // FindDeviceFromGuid writes paths into this fixed 128-slot array from index 0; slots
            // it does not fill stay null.
            String[] devicePathName = new String[128];
            SafeFileHandle hidHandle = null;
            Hid.HIDD_ATTRIBUTES attributes;
            Guid hidGuid = Guid.Empty;

            try
            {
                // check devices
                attributes = new Hid.HIDD_ATTRIBUTES();
                // HidD_GetHidGuid supplies the HID interface class GUID, which is also stored on
                // each UsbDevice for later notification registration.
                Hid.HidD_GetHidGuid(ref hidGuid);

                // Get the device path names.
                FindDeviceFromGuid(hidGuid, ref devicePathName);

                foreach (string path in devicePathName)
                {
                    // Each path is opened with no access rights, which is enough for
                    // HidD_GetAttributes and the string queries.
                    hidHandle = FileIO.CreateFile(path,
                        0,
                        FileIO.FILE_SHARE_READ | FileIO.FILE_SHARE_WRITE,
                        IntPtr.Zero,
                        FileIO.OPEN_EXISTING,
                        0,
                        0);
                    if (!hidHandle.IsInvalid)
                    {
                        // The returned handle is valid,
                        // fill attributes with the attributes of the device.
                        attributes.Size = Marshal.SizeOf(attributes);
                        // attributes.Size must hold the structure size before HidD_GetAttributes
                        // fills the structure.
                        if (Hid.HidD_GetAttributes(hidHandle, ref attributes))
                        {
                            if (attributes.VendorID == vendorId & attributes.ProductID == productId)
                            {
                                // info found

                                UsbDevice device = new UsbDevice();
                                device.devicePathName = path;
                                device.productId = productId;
                                device.vendorId = vendorId;
                                device.classGuid = hidGuid;

                                // try to get info from device
                                IntPtr buffer = Marshal.AllocHGlobal(126);

                                // The 126-byte buffer holds up to 63 two-byte characters and is
                                // reused for all three strings; a string the device does not
                                // supply leaves that field at its default.
                                if (Hid.HidD_GetProductString(hidHandle, buffer, 126))
                                {
                                    device.product = Marshal.PtrToStringAuto(buffer);
                                }
                                if (Hid.HidD_GetManufacturerString(hidHandle, buffer, 126))
                                {
                                    device.manufacturer = Marshal.PtrToStringAuto(buffer);
                                }
                                if (Hid.HidD_GetSerialNumberString(hidHandle, buffer, 126))
                                {
                                    device.serial = Marshal.PtrToStringAuto(buffer);
                                }
                                deviceList.Add(device);
                                Marshal.FreeHGlobal(buffer);
                            }
                        }
                    }
                    // The handle is closed on every pass, matched or not; the finally block covers
                    // a handle still open when an exception leaves the loop.
                    hidHandle.Close();
                }
            }
            catch (Exception)
            {
                deviceList.Clear();
            }
            finally
            {
                if (hidHandle != null)
                {
                    if (!hidHandle.IsInvalid)
                    {
                        hidHandle.Close();
                    }
                }
            }
            return deviceList;
        }


        /// <summary>
        /// Close device.
        /// </summary>
        public void CloseDevice(bool changeNotification)
        {
            try
            {
                // The threads are stopped first because StopThreadReceive sends a wake-up report,
                // which needs the write handle and isOpen still intact.
                StopThreadReceive();
                if (!readHandle.IsInvalid)
                {
                    if (!readHandle.IsClosed)
                    {
                        // CancelIo releases any ReadFile still pending on this handle before the
                        // handle is closed.
                        FileIO.CancelIo(readHandle);
                    }
                    readHandle.Close();
                }
                if (!connectHandle.IsInvalid)
                {
                    connectHandle.Close();
                }
                if (!writeHandle.IsInvalid)
                {
                    writeHandle.Close();
                }
                isOpen = false;
                // Close is raised only after the handles are closed and isOpen is false.
                if (m_OnUsbChange != null)
                {
                    m_OnUsbChange(TypUsbChangeEvent.Close);
                }
                inputReportByteLength = 0;
                outputReportByteLength = 0;

                // The unplug paths pass false, so the window stays registered and a later arrival
                // of the same device still produces a message.
                if (changeNotification)
                {
                    if (deviceNotificationHandle != IntPtr.Zero)
                    {
                        try
                        {
                            DeviceManagementApi.UnregisterDeviceNotification(deviceNotificationHandle);
                        }
                        catch
                        {
                        }
                        deviceNotificationHandle = IntPtr.Zero;
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Creates an auto-reset, initially unsignaled event, following the argument order of Win32
        /// CreateEvent, and binds it to the overlapped structure with a zero file offset;
        /// GetInReport calls this before every read and closes the event when the read is done.
        /// </summary>
        internal void PrepareForOverlappedTransfer(ref System.Threading.NativeOverlapped hidOverlapped, ref IntPtr eventObject)
        {
            try
            {
                // Create an event object for the overlapped structure.
                eventObject = FileIO.CreateEvent(IntPtr.Zero, false, false, "");
                hidOverlapped.OffsetLow = 0;
                hidOverlapped.OffsetHigh = 0;
                hidOverlapped.EventHandle = eventObject;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Closes the three given handles, cancelling any pending read on the read handle before
        /// closing it; exceptions pass on to the caller.
        /// </summary>
        internal void CancelTransfer(SafeFileHandle connectHandle, SafeFileHandle readHandle, SafeFileHandle writeHandle)
        {
            try
            {
                if (!connectHandle.IsInvalid)
                {
                    connectHandle.Close();
                }
                if (!readHandle.IsInvalid)
                {
                    if (!readHandle.IsClosed)
                    {
                        FileIO.CancelIo(readHandle);
                    }
                    readHandle.Close();
                }
                if (!writeHandle.IsInvalid)
                {
                    writeHandle.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }



        /// <summary>
        /// Handles a device-change notice given as a name string instead of a window message. A
        /// matching removal closes the device but stays registered; a matching insert opens the
        /// first scanned device if none is open. Returns None when the name does not match.
        /// </summary>
        public TypUsbChangeEvent DeviceChanged(String parDevice, bool parRemove)
        {
            TypUsbChangeEvent changed = TypUsbChangeEvent.None;

            if (DeviceNameMatch(parDevice))
            {
                if (parRemove)
                {
                    changed = TypUsbChangeEvent.Remove;
                    CloseDevice(false);
                }
                else
                {
                    // insert is called, at start application to test connected device
                    changed = TypUsbChangeEvent.Insert;
                    if (!isOpen)
                    {
                        OpenDevice(false, null);
                    }
                }
            }
            return changed;
        }


        /// <summary>
        /// Monitor Windows Messages for Device Change messages generated by USB device arrivals and removals
        ///
        /// If a device is attached or removed, the device path name is compared
        /// to the device information retrieved earlier.
        ///
        /// When a WM_DEVICECHANGE message is received, if the device is attached,
        /// the application attempts to call OpenDevice() to open the device
        /// handles. If the open device is removed, it is closed.
        ///
        /// </summary>
        /// <param name="m">A Windows Message</param>

        internal void OnDeviceChange(ref Message m)
        {
            try
            {
                IntPtr parameterPointer;

                parameterPointer = m.WParam;

                // WParam carries the device event type; only arrival and remove-complete are
                // handled, and all other types are ignored.
                switch (parameterPointer.ToInt32())
                {
                    case DeviceManagementApi.DBT_DEVICEARRIVAL:

                        // if the device's name matches the name retrieved earlier,
                        // this is the device to open.

                        if (DeviceNameMatch(m))
                        {
                            // Insert is raised before the open, so listeners see Insert and then
                            // Open.
                            if (m_OnUsbChange != null)
                            {
                                m_OnUsbChange(TypUsbChangeEvent.Insert);
                            }
                            // On arrival, a fresh scan's first match is opened, not necessarily
                            // the device named in the message; if a device is already open,
                            // nothing more happens.
                            if (!isOpen)
                            {
                                OpenDevice(false, null);
                            }
                        }
                        break;

                    case DeviceManagementApi.DBT_DEVICEREMOVECOMPLETE:

                        // If the device is open, check to see if the device being removed
                        // is the device that is open.

                        if (isOpen)
                        {
                            // Remove is raised before CloseDevice raises Close.
                            if (DeviceNameMatch(m))
                            {
                                if (m_OnUsbChange != null)
                                {
                                    m_OnUsbChange(TypUsbChangeEvent.Remove);
                                }

                                // close device because device is not valid
                                CloseDevice(false);
                            }
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Write data to device.
        /// </summary>
        /// <param name="buffer">buffer with data to send</param>
        /// <returns>true, if sent</returns>

        public bool Write(byte[] buffer)
        {
            // Returns false while closed, so a write made before OpenDevice or after an unplug is
            // dropped.
            if(!isOpen)
            {
                return false;
            }

            // copy out buffer to report buffer
            // calculate length of data
            byte length = (byte)(buffer.Length > outputReportByteLength ?
                outputReportByteLength : buffer.Length);

            // Longer data is cut off and shorter data is zero-padded: with an output length of 64,
            // a 10-byte buffer fills bytes 1 to 10 of a 65-byte report, and a 100-byte buffer
            // sends only its first 64 bytes.
            byte[] outBuffer = new byte[outputReportByteLength + 1];
            int i;
            for (i = 0; i < length; i++)
            {
                outBuffer[i + 1] = buffer[i];
            }
            // on report 0
            outBuffer[0] = 0;

            Int32 bytesWritten = 0;

            if (writeHandle.IsInvalid || writeHandle.IsClosed)
            {
                return false;
            }


                // WriteFile gets no overlapped structure, so the call returns after the write
                // finishes, and its result is the method's result.
                return FileIO.WriteFile(writeHandle,
                    outBuffer,
                    outBuffer.Length,
                    ref bytesWritten,
                    IntPtr.Zero);
        }

        /// <summary>Reads an input report and returns the report contents.</summary>
        ///
        /// <returns>Contents of the received input report.</returns>

        public byte[] GetInReport()
        {

            // The buffer includes the report-ID byte in byte 0, so byte 1 is the first data byte;
            // ThreadIn compares that byte when CheckNumber is set.
            byte[] inputReport = new byte[inputReportByteLength + 1];
            Int32 bytesRead = 0;
            IntPtr eventObject = IntPtr.Zero;
            System.Threading.NativeOverlapped hidOverlapped = new System.Threading.NativeOverlapped();
            IntPtr unmanagedInputBuffer = IntPtr.Zero;
            IntPtr unmanagedInputOverlapped = IntPtr.Zero;

            // If you don't prepare the hidOverlapped structure,
            // ReadFile returns immediately, 
            // with IsSucceeded = False and error 998 - invalid access to memory location.
            try
            {
                PrepareForOverlappedTransfer(ref hidOverlapped, ref eventObject);

                // Allocate memory for the buffer that receives the input report.

                unmanagedInputBuffer = Marshal.AllocHGlobal(inputReport.Length);

                // Allocate memory for the unmanaged hidOverlapped structure.

                unmanagedInputOverlapped = Marshal.AllocHGlobal(Marshal.SizeOf(hidOverlapped));

                // Copy the hidOverlapped structure from managed memory to unmanaged memory.

                Marshal.StructureToPtr((object)hidOverlapped, unmanagedInputOverlapped, false);

                // The read handle was opened without overlapped flags, so ReadFile waits until a
                // report arrives or the read is cancelled. That is why GetInReportBlock just calls
                // this method, and why StopThreadReceive writes a report before stopping the
                // reader.
                bool bl = FileIO.ReadFile(readHandle,
                    unmanagedInputBuffer,
                    inputReport.Length,
                    ref bytesRead,
                    unmanagedInputOverlapped);

                // On success, only bytesRead bytes are copied; otherwise the method returns null,
                // which ThreadIn skips.
                if (bl == true)
                {
                    // Copy the returned unmanaged buffer to the managed byte array.
                    Marshal.Copy(unmanagedInputBuffer, inputReport, 0, bytesRead);
                    return inputReport;
                }
            
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Both unmanaged blocks and the read's event are freed on every path, including
                // the early return of a successful read.
                Marshal.FreeHGlobal(unmanagedInputBuffer);
                Marshal.FreeHGlobal(unmanagedInputOverlapped);
                if (eventObject != IntPtr.Zero) FileIO.CloseHandle(eventObject);
            }
            return null;
        }

        /// <summary>
        /// Read report and wait for data.
        /// </summary>
        /// <returns>Report data</returns>
        public byte[] GetInReportBlock()
        {
            return GetInReport();
        }

        /// <summary>
        /// Start thread after scanning device.
        /// </summary>

        public void StartThreadReceive()
        {
            // Each start creates a fresh queue, dropping anything left from an earlier session;
            // the consumer thread starts before the reader, so it is already waiting when the
            // first report is queued.
            inBuffer = new Queue();
            threadDelegate = new ThreadEx(ThreadDelegate);
            threadDelegate.DoSleep = false;
            threadDelegate.Start();

            threadIn = new ThreadEx(ThreadIn);
            threadIn.DoSleep = false;
            threadIn.Start();
        }

        /// <summary>
        /// Stop thread after scanning device.
        /// </summary>
        public void StopThreadReceive()
        {
            // Terminate is set before the wake-up write, so the reader is already marked to stop
            // when its waiting ReadFile returns.
            if (threadIn != null)
            {
                // set flag to terminate thread
                threadIn.Terminate = true;
                // send a report to trigger reading
                // on report 0
                byte[] outBuffer = new byte[1];
                // Write turns this one-byte payload of 255 into a full report with ID 0; it is
                // sent only while isOpen is still true, which CloseDevice ensures by calling this
                // method before it clears isOpen.
                outBuffer[0] = 255;
                Write(outBuffer);
                // wait for terminating thread
                ThreadExUtil.Stop(threadIn, 200);
            }
            threadIn = null;

            if (threadDelegate != null)
            {
                ThreadEx.StopThread(ref threadDelegate, inBufferLocker);
            }
            threadDelegate = null;
            // With inBuffer null, GetInData returns null until the next StartThreadReceive.
            inBuffer = null;
        }

        /// <summary>
        /// Reads one report per call; a failed read or an exception queues nothing. With
        /// CheckNumber on, a report whose byte 1 repeats that of the previous queued report is
        /// dropped.
        /// </summary>
        public void ThreadIn(object sender)
        {
            try
            {
                byte[] buffer;

                buffer = this.GetInReportBlock();
                if (buffer != null)
                {
                    if (this.lastInNumber != buffer[1] || !checkNumber)
                    {
                        // save last report number
                        this.lastInNumber = buffer[1];

                        // PulseAll wakes ThreadDelegate, which waits on the same lock object.
                        lock (this.inBufferLocker)
                        {
                            this.inBuffer.Enqueue(buffer);
                            Monitor.PulseAll(this.inBufferLocker);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes one report per call: it waits under inBufferLocker until the queue has an item or
        /// the thread is told to stop, then raises OnReceiveReport outside the lock, so a slow
        /// handler does not hold up ThreadIn.
        /// </summary>
        public void ThreadDelegate(object sender)
        {
            try
            {
                ThreadEx mySender = (ThreadEx)sender;
                byte[] data = null;

                // get element
                lock (this.inBufferLocker)
                {
                    while (this.inBuffer.Count == 0 && !mySender.Terminate)
                    {
                        Monitor.Wait(this.inBufferLocker);
                    }
                    if (this.inBuffer.Count > 0)
                    {
                        data = (byte[])this.inBuffer.Dequeue();
                    }
                }

                // A report dequeued after Terminate is set is discarded without raising the event.
                if ((data != null) && (!mySender.Terminate))
                {
                    if (this.m_OnReceiveReport != null)
                    {
                        try
                        {
                            this.m_OnReceiveReport(data);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Takes the oldest queued item without waiting; returns null when the threads are stopped
        /// (queue null) or nothing is queued.
        /// </summary>
        public UsbInItem GetInData()
        {
            // is data received
            if (inBuffer != null)
            {
                if (inBuffer.Count > 0)
                {
                    // set element for central
                    return (UsbInItem)inBuffer.Dequeue();
                }
            }
            return null;
        }

        /// <summary>Gets the device path names of the present devices of a device interface class.</summary>
        ///
        /// <param name="guid">Device interface GUID.</param>
        /// <param name="devicePathName">Receives the device path names.</param>
        ///
        /// <returns>Number of devices found, -1 on error</returns>

        internal int FindDeviceFromGuid(Guid guid, ref String[] devicePathName)
        {
            // Walks the present interfaces of the class, storing each path at its enumeration
            // index; returns the count when enumeration ends, or -1 on an exception.
            IntPtr hDevInfo;
            DeviceManagementApi.SP_DEVICE_INTERFACE_DETAIL_DATA deviceInfoData = new DeviceManagementApi.SP_DEVICE_INTERFACE_DETAIL_DATA();
            DeviceManagementApi.SP_DEVICE_INTERFACE_DATA deviceInterfaceData = new DeviceManagementApi.SP_DEVICE_INTERFACE_DATA();
            Int32 index = 0;
            Int32 memberIndex = 0;
            Int32 requiredSize = 0;

             try
            {
                // Get the device information set.

                hDevInfo = DeviceManagementApi.SetupDiGetClassDevs(ref guid,
                    null,
                    0,
                    DeviceManagementApi.DIGCF_PRESENT | DeviceManagementApi.DIGCF_DEVICEINTERFACE);

                // Loop through the array of devices.
                while (true)
                {
                    // cbSize must be set before each enumeration call.
                    deviceInterfaceData.cbSize = Marshal.SizeOf(deviceInterfaceData);
                    index = DeviceManagementApi.SetupDiEnumDeviceInterfaces(hDevInfo,
                        0,
                        ref guid,
                        memberIndex,
                        ref deviceInterfaceData);

                    // A zero result ends the enumeration, so memberIndex equals the number of
                    // paths stored.
                    if (index == 0)
                    {
                        return memberIndex;
                    }

                    // This first detail call, with no buffer, only reports requiredSize for the
                    // allocation below.
                    DeviceManagementApi.SetupDiGetDeviceInterfaceDetail(hDevInfo,
                        ref deviceInterfaceData,
                        IntPtr.Zero,
                        0,
                        ref requiredSize,
                        IntPtr.Zero);

                    deviceInfoData.cbSize = Marshal.SizeOf(deviceInfoData);
                    IntPtr unmanagedResult = Marshal.AllocHGlobal(requiredSize);
                    // The detail structure's cbSize is written by hand: 4 plus the character size
                    // on 32-bit (6 with two-byte characters) and 8 on 64-bit, matching the native
                    // structure layouts.
                    Marshal.WriteInt32(unmanagedResult, (IntPtr.Size == 4) ? 4 + Marshal.SystemDefaultCharSize : 8);

                    DeviceManagementApi.SetupDiGetDeviceInterfaceDetail(hDevInfo,
                        ref deviceInterfaceData,
                        unmanagedResult,
                        requiredSize,
                        ref requiredSize,
                        IntPtr.Zero);

                    // The path string starts right after the 4-byte cbSize field.
                    IntPtr pDevicePathName = new IntPtr(unmanagedResult.ToInt64() + 4);
                    String path = Marshal.PtrToStringAuto(pDevicePathName);

                    // Paths fill the caller's array in order; the array is never resized.
                    devicePathName[memberIndex] = path;
                    memberIndex = memberIndex + 1;
                    Marshal.FreeHGlobal(unmanagedResult);
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// register the device.
        /// </summary>
        internal bool RegisterForDeviceNotifications(IntPtr formHandle, Guid classGuid)
        {
            DeviceManagementApi.DEV_BROADCAST_DEVICEINTERFACE deviceNotificationFilter = new DeviceManagementApi.DEV_BROADCAST_DEVICEINTERFACE();
            IntPtr deviceNotificationFilterPointer;
            int deviceNotificationFilterSize;

            try
            {
                // The filter asks for notices about device interfaces of classGuid; it is copied
                // to unmanaged memory because RegisterDeviceNotification takes a pointer.
                deviceNotificationFilterSize = Marshal.SizeOf(deviceNotificationFilter);
                deviceNotificationFilter.dbcc_size = deviceNotificationFilterSize;
                deviceNotificationFilter.dbcc_devicetype = DeviceManagementApi.DBT_DEVTYP_DEVICEINTERFACE;
                deviceNotificationFilter.dbcc_reserved = 0;
                deviceNotificationFilter.dbcc_classguid = classGuid;
                deviceNotificationFilterPointer = Marshal.AllocHGlobal(deviceNotificationFilterSize);
                Marshal.StructureToPtr(deviceNotificationFilter, deviceNotificationFilterPointer, true);

                // The handle is kept in the field so that CloseDevice(true) or the next
                // OpenDevice(UsbDevice) can unregister it.
                deviceNotificationHandle =
                    DeviceManagementApi.RegisterDeviceNotification(formHandle,
                    deviceNotificationFilterPointer,
                    DeviceManagementApi.DEVICE_NOTIFY_WINDOW_HANDLE);

                Marshal.PtrToStructure(deviceNotificationFilterPointer, deviceNotificationFilter);
                Marshal.FreeHGlobal(deviceNotificationFilterPointer);

                // Returns false only when registration returned zero; an exception still yields
                // true.
                if (deviceNotificationHandle.ToInt32() == IntPtr.Zero.ToInt32())
                {
                    return false;
                }
            }
            catch
            {
            }
            return true;
        }
        /// <summary>
        /// Set the number of input buffers.
        /// </summary>
        internal bool SetNumInputBuffers(SafeFileHandle handle, Int32 numBuffers)
        {
            // Sets how many input reports the HID driver buffers for this handle; OpenDevice asks
            // for 512 and ignores the result.
            return Hid.HidD_SetNumInputBuffers(handle, numBuffers);
        }


        /// <summary>
        /// Compare the device path name of a device recognized by Windows to the device path name of the device retrieved after calling SetupDiGetDeviceInterfaceDetail.
        /// </summary>
        /// <param name="m">device change message</param>
        /// <returns>true, if the names match</returns>
        internal bool DeviceNameMatch(Message m)
        {
            try
            {
                Int32 deviceNameLength;

                DeviceManagementApi.DEV_BROADCAST_DEVICEINTERFACE_1 deviceNameStruct = new DeviceManagementApi.DEV_BROADCAST_DEVICEINTERFACE_1();

                // We could just convert the m.LParam pointer using something like:
                // DeviceBroadcastDeviceInterface structure = (DeviceBroadcastDeviceInterface) m.GetLParam(typeof (DeviceBroadcastDeviceInterface));
                // But this requires that the length of the device name buffer is exact.
                // Instead we'll copy the LPARAM buffer to a buffer with the exact size of the device name.

                DeviceManagementApi.DEV_BROADCAST_HDR devBroadcastHeader = new DeviceManagementApi.DEV_BROADCAST_HDR();
                // Only the header is read at first, to learn the broadcast type and total size
                // before the name is copied.
                Marshal.PtrToStructure(m.LParam, devBroadcastHeader);

                // Only compare devices of the same type.
                if (devBroadcastHeader.dbch_devicetype == DeviceManagementApi.DBT_DEVTYP_DEVICEINTERFACE)
                {
                    // The name length is the size of the whole structure including the name less the size of the dbcc_name character.
                    // This will work for ANSI and UniCode but if UniCode the number of characters will be 1/2 the dbcc_size
                    deviceNameLength = Convert.ToInt32((devBroadcastHeader.dbch_size - 32) / 2);

                    // For example, a dbch_size of 132 gives (132 - 32) / 2 = 50 name characters,
                    // and the array gets one extra slot.
                    deviceNameStruct.dbcc_name = new Char[deviceNameLength + 1];
                    Marshal.PtrToStructure(m.LParam, deviceNameStruct);

                    // Get the device name
                    String deviceName = new String(deviceNameStruct.dbcc_name, 0, deviceNameLength);

                    // Characters beyond devicePathName's length are cut off before the
                    // case-insensitive compare, so a name matches when it starts with the open
                    // path. With no path set, the exception is caught and the result is false.
                    if (deviceName.Length > devicePathName.Length)
                    {
                        deviceName = deviceName.Remove(devicePathName.Length);
                    }

                    if (String.Compare(deviceName, devicePathName, true) == 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Compare a device name reported by Windows to the device path name of the open device.
        /// </summary>
        /// <param name="parName">device name to compare</param>
        /// <returns>true, if the names match</returns>
        internal bool DeviceNameMatch(String parName)
        {
            // Matches when the cleaned-up argument occurs anywhere in the cleaned-up
            // devicePathName; with no devicePathName the result is always false.
            String par1 = parName.ToLower();
            int pos = -1;

            if (devicePathName != null)
            {
                String par2 = devicePathName.ToLower();

                String strDevice = "deviceid";
                pos = par1.IndexOf(strDevice);
                // Text up to and including "deviceid" is dropped only when it is found after index
                // 0; at index 0 the whole string is kept.
                if (pos > 0)
                {
                    pos += strDevice.Length;
                    par1 = par1.Substring(pos, par1.Length - pos);
                }

                // format string
                par1 = par1.Replace("\\", "");
                // Both strings lose backslashes, quotes, question marks, hash signs and equals
                // signs, so separator differences between name formats do not matter: x
                // deviceid="a#b" cleans to ab, which is found in a path \\?\a#b#c that cleans to
                // abc.
                par1 = par1.Replace("\"", "");
                par1 = par1.Replace("?", "");
                par1 = par1.Replace("#", "");
                par1 = par1.Replace("=", "");

                par2 = par2.Replace("\\", "");
                par2 = par2.Replace("\"", "");
                par2 = par2.Replace("?", "");
                par2 = par2.Replace("#", "");
                par2 = par2.Replace("=", "");

                // An argument that cleans to an empty string matches any path, because IndexOf of
                // an empty string returns 0.
                pos = par2.IndexOf(par1);
            }
            if (pos != -1)
            {
                return true;
            }
            return false;
        }
        /// <summary>Gets information about a device's capabilities.</summary>
        /// <param name="handle">Handle of the device.</param>
        internal Hid.HIDP_CAPS GetDeviceCapabilities(SafeFileHandle handle)
        {
            IntPtr pointerToPreparsedData = new IntPtr();
            Hid.HIDP_CAPS capabilities = new Hid.HIDP_CAPS();

            try
            {
                // Get the Preparsed Data block. This buffer contains the HID report descriptor, among
                // other things, it describes the device's capabilities.
                // The Preparsed Data block is freed in the call to HidD_FreePreparsedData.

                Hid.HidD_GetPreparsedData(handle, ref pointerToPreparsedData);

                // Use HidP_GetCaps to get report byte lengths.

                int result = Hid.HidP_GetCaps(pointerToPreparsedData, ref capabilities);

                // Free the memory allocated to hold the Preparsed Data.

                if (result != 0)
                {
                    // The preparsed data is freed only when HidP_GetCaps returned nonzero;
                    // exceptions are swallowed and leave the capabilities at their defaults.
                    Hid.HidD_FreePreparsedData(pointerToPreparsedData);
                }
            }
            catch
            {
            }
            return capabilities;
        }




    }
}
