/*
 * A concrete simulator device that stores the given id and name after the base constructor has
 * reset both to empty strings.
 */
using RenteLor;


namespace RalleLio.Devices
{
    /// <summary>
    /// Implements a device interface
    /// </summary>
    internal class ControllerDevice : BaseControllerDevice, ISyrovioControllerDeviceSimulator
    {
        #region constructor/destructor

        public ControllerDevice(int deviceIndex, IGuiUpdater guiUpdater, string id, string name) : base(deviceIndex, guiUpdater)
        {
            _name = name;
            _id = id;
        }

        #endregion

    }
}
