/*
 * Holds a device together with a string naming its parent; the constructor sets both, and the
 * public setters can replace either later.
 */
using DaliControl.Core.Devices;

namespace DaliControl.Core.Project
{
    /// <summary>
    /// Datenhaltender Container für ein Teilgeräteobjekt und die Id des Teilgräteobjektes.
    /// </summary>
    public class DeviceStubIdBoundle
    {
        public DeviceStubIdBoundle(string parent, IDevice device)
        {
            Parent = parent;
            Device = device;
        }

        public string Parent { get; set; }

        public IDevice Device { get; set; }
    }
}
