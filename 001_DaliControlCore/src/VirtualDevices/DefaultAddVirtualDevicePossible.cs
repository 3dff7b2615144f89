/*
 * Limits how many devices a stub can still take: the stub class maximum minus the DALI device
 * count already used by all stubs of that class on the same parent.
 */
using XmlLibraryMappingFunctions;
using DaliControl.Core.Expressions;

namespace DaliControl.Core.VirtualDevices
{
    public class DefaultAddVirtualDevicePossible : ExpressionBase, IAddVirtualDevicePossible
    {
        /// <summary>
        /// The template to add is ignored. For example, MaxStubCount 64 with children worth 1 and 4
        /// gives 59; the result can go below zero.
        /// </summary>
        int IAddVirtualDevicePossible.GetMaxAddableDevices(IVirtualDeviceStub stub, IVirtualDeviceTemplate deviveToAdd)
        {
            int maxVal = stub.StubTypeTemplate.StubClass.MaxStubCount;
            return maxVal - StubClassChildrenCount(stub);
        }

        /// <summary>
        /// Counts DALI devices, not children, and adds them up across every sibling stub of the
        /// same class.
        /// </summary>
        protected int StubClassChildrenCount(IVirtualDeviceStub stub)
        {
            int sum = 0;
            foreach (var laststub in stub.Parent.Stubs)
            {
                if (laststub.StubTypeTemplate.StubClass.Id == stub.StubTypeTemplate.StubClass.Id)
                {
                    foreach (var child in laststub.Children)
                    {
                        sum += child.VirtualDeviceTemplate.DaliDeviceCount;
                    }
                }
            }
            return sum;
        }
    }
}
