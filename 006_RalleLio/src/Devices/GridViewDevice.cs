/*
 * One row of the device grid. It pairs the controller index, port index and device type with an
 * IGridViewDeviceData that supplies the device's own text and status. Data binding shows the
 * public properties as columns. ViewDevice and DeviceType are methods, so they give access to the
 * underlying objects without appearing as columns.
 */
using System;
using RenteLor;

namespace RalleLio.Devices
{
    class GridViewDevice
    {
        readonly int                        _controllerIndex;
        readonly int                        _controllerPort;
        readonly SyrovioDeviceType            _deviceType;
        readonly IGridViewDeviceData        _viewDevice;

        public GridViewDevice()
        {
        }

        public GridViewDevice(int controllerIndex, int controllerPort, eDeviceType deviceType, IGridViewDeviceData viewDevice)
        {
            _controllerIndex    = controllerIndex;
            _controllerPort     = controllerPort;
            // The enum is wrapped so that Devicetype can return the localized name of the type.
            _deviceType         = new SyrovioDeviceType(deviceType);
            _viewDevice         = viewDevice;
        }

        public int Controller
        {
            get { return _controllerIndex; }
        }

        public int Port
        {
            get { return _controllerPort; }
        }

        public String Devicetype
        {
            get { return _deviceType.DeviceText; }
        }

        public String Device
        {
            get { return _viewDevice.Device; }
        }

        public String Id
        {
            get { return _viewDevice.Id; }
        }

        public String Name
        {
            get { return _viewDevice.Name; }
        }

        public int Status
        {
            get { return _viewDevice.Status; }
        }

        public Boolean Error
        {
            get { return _viewDevice.Error; }
        }

        public IGridViewDeviceData ViewDevice()
        {
            return _viewDevice;
        }

        public eDeviceType DeviceType()
        {
            return _deviceType.DeviceType;
        }
    }
}
