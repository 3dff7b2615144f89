using DaliControl.Core.Repository;

namespace DaliControl.Core.VirtualDevices
{
    /// <summary>
    /// Virtual Device repository
    /// </summary>
    class VirtualDeviceRepository : Repository<IVirtualDevice>
    {

    }
}
