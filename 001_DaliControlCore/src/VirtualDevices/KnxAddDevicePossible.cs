/*
 * Limits how many devices a stub can still take by counting children instead of DALI devices. For
 * example, MaxStubCount 10 with three and two children on stubs of the same class gives 5.
 */
using XmlLibraryMappingFunctions;
using DaliControl.Core.Expressions;

namespace DaliControl.Core.VirtualDevices
{
    public class KnxAddDevicePossible : ExpressionBase, IAddVirtualDevicePossible
    {
        int IAddVirtualDevicePossible.GetMaxAddableDevices(IVirtualDeviceStub stub, IVirtualDeviceTemplate deviveToAdd)
        {
            int maxVal = stub.StubTypeTemplate.StubClass.MaxStubCount;
            return maxVal - StubClassChildrenCount(stub);
        }

        protected int StubClassChildrenCount(IVirtualDeviceStub stub)
        {
            int sum = 0;
            foreach (var laststub in stub.Parent.Stubs)
            {
                if (laststub.StubTypeTemplate.StubClass.Id == stub.StubTypeTemplate.StubClass.Id)
                {
                    // Each child counts once, whatever its template is.
                    sum += laststub.Children.Count;
                }
            }
            return sum;
        }
    }
}
