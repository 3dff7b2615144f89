/*
 * Capacity rule of a stub, named by class in the mapping file: how many more devices of a template
 * the stub can take.
 */
using DaliControl.Core.Expressions;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.VirtualDevices
{
    public interface IAddVirtualDevicePossible : IExpressionBase
    {
        int GetMaxAddableDevices(IVirtualDeviceStub stub, IVirtualDeviceTemplate deviceToAdd);
    }
}
